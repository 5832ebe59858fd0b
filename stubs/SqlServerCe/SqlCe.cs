// Stand-in for System.Data.SqlServerCe (SQL Server Compact on Windows CE). The database is a
// SQLite file; every call hands on to Mono.Data.Sqlite. Only the members the program uses.
using System;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
  /// <summary>A connection to the SQLite file named by "Data Source=&lt;path&gt;".</summary>
  public class SqlCeConnection : IDisposable
  {
    internal readonly SqliteConnection Inner;
    public SqlCeConnection(string connectionString)
    {
      // The native library opens the path itself, so Windows separators are turned here.
      if (Path.DirectorySeparatorChar == '/') connectionString = connectionString.Replace('\\', '/');
      Inner = new SqliteConnection(connectionString);
    }
    public string ConnectionString => Inner.ConnectionString;
    public ConnectionState State => Inner.State;
    public void Open() { Inner.Open(); }
    public void Close() { Inner.Close(); }
    public void Dispose() { Inner.Dispose(); }
  }

  public class SqlCeCommand : IDisposable
  {
    internal readonly SqliteCommand Inner;
    public SqlCeCommand(string commandText, SqlCeConnection connection)
    {
      Inner = new SqliteCommand(commandText, connection?.Inner);
      Parameters = new SqlCeParameterCollection(Inner);
    }
    public string CommandText { get => Inner.CommandText; set => Inner.CommandText = value; }
    public SqlCeParameterCollection Parameters { get; }
    /// <summary>Runs every statement of the text, so a whole schema script runs at once.</summary>
    public int ExecuteNonQuery() => Inner.ExecuteNonQuery();
    public object ExecuteScalar() => Inner.ExecuteScalar();
    public SqlCeDataReader ExecuteReader() => new SqlCeDataReader(Inner.ExecuteReader());
    public void Dispose() { Inner.Dispose(); }
  }

  public class SqlCeParameterCollection
  {
    readonly SqliteCommand cmd;
    internal SqlCeParameterCollection(SqliteCommand cmd) { this.cmd = cmd; }
    public void AddWithValue(string name, object value) { cmd.Parameters.AddWithValue(name, value ?? DBNull.Value); }
  }

  public class SqlCeDataReader : IDisposable
  {
    readonly IDataReader inner;
    internal SqlCeDataReader(IDataReader inner) { this.inner = inner; }
    public int FieldCount => inner.FieldCount;
    public bool Read() => inner.Read();
    public string GetName(int i) => inner.GetName(i);
    public object GetValue(int i) => inner.GetValue(i);
    public bool IsDBNull(int i) => inner.IsDBNull(i);
    public void Close() { inner.Close(); }
    public void Dispose() { inner.Dispose(); }
  }

  public class SqlCeDataAdapter
  {
    readonly SqlCeCommand cmd;
    public SqlCeDataAdapter(SqlCeCommand selectCommand) { cmd = selectCommand; }
    public int Fill(DataSet dataSet) { using (var a = new SqliteDataAdapter(cmd.Inner)) return a.Fill(dataSet); }
  }
}
