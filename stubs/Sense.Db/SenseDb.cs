// Stand-in for the in-house Sense.Db framework (datasets bound to forms and text boxes on SQL
// Server CE). Written from its callers in src/; runs on the SqlServerCe stand-in (SQLite).
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Windows.Forms;
using Sense.Forms;

namespace Sense.Db
{
  /// <summary>The program's one open database connection; datasets use it at each call.</summary>
  public static class GlobalsDb
  {
    public static SqlCeConnection conn;
  }

  /// <summary>A column: its declaration, and a value (a number scaled by 10^After, or a text).</summary>
  public class ClassDbField
  {
    public const int BEHAVIOR_PrimKey = 1;
    public const int BEHAVIOR_AllowEmpty = 8;

    public string Name { get; set; }
    public ValidationType Type { get; set; }
    public int Before { get; set; }
    public int After { get; set; }
    public int Length { get; set; }
    public int Behavior { get; set; }
    private long? l;
    private string s;

    public ClassDbField(string name, ValidationType type, int before, int after, int behavior)
    {
      Name = name; Type = type; Before = before; After = after; Behavior = behavior;
      Length = before + after + (after > 0 ? 1 : 0);
    }
    public ClassDbField(string name, ValidationType type, int length, int behavior) : this(name, type, length, 0, behavior) { }
    public ClassDbField(string name, ValidationType type, int length, bool hasDecimals, int behavior) : this(name, type, length, 0, behavior) { }

    public bool IsNumeric => Type == ValidationType.Long;
    public bool IsEmpty => IsNumeric ? l == null : s == null;

    public long? lVal
    {
      get { return IsNumeric ? l : long.TryParse(s, out long v) ? v : (long?)null; }
      set { if (IsNumeric) l = value; else s = value?.ToString(); }
    }

    /// <summary>The text; "" for NULL, so it can be used without a check.</summary>
    public string strVal
    {
      get { return IsNumeric ? (l?.ToString() ?? "") : (s ?? ""); }
      set { if (IsNumeric) l = long.TryParse(value, out long v) ? v : (long?)null; else s = value; }
    }

    /// <summary>Numbers with their decimals ("1.250" for 1250 at After 3), texts as they are.</summary>
    public string GetFormatedValue()
    {
      if (!IsNumeric) return strVal;
      if (l == null) return "";
      if (After <= 0) return l.Value.ToString();
      return (l.Value / (decimal)Math.Pow(10, After)).ToString("F" + After, CultureInfo.InvariantCulture);
    }

    /// <summary>Takes typed text: "12.5" at After 1 is 125. Text that is the stored number as it
    /// stands (the callers write raw scaled values into boxes) leaves the value alone.</summary>
    public void SetText(string text)
    {
      if (!IsNumeric) { s = text.Length == 0 ? null : text; return; }
      if (l != null && text == l.Value.ToString()) return;
      text = text.Replace(',', '.');
      l = decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal d)
        ? (long)Math.Round(d * (decimal)Math.Pow(10, After)) : (long?)null;
    }

    internal object DbValue => IsNumeric ? (object)l : s;

    internal void SetDb(object v)
    {
      if (v == null || v is DBNull) { l = null; s = null; }
      else if (!IsNumeric) s = Convert.ToString(v, CultureInfo.InvariantCulture);
      else if (v is string str) l = long.TryParse(str, out long x) ? x : (long?)null;
      else l = (long)Math.Round(Convert.ToDecimal(v, CultureInfo.InvariantCulture));
    }

    internal ClassDbField Copy() => (ClassDbField)MemberwiseClone();
    internal void Clear() { l = null; s = null; }
  }

  /// <summary>The result of the last query with a cursor on it, and an edit buffer (Fields).</summary>
  public class ClassDbDataset
  {
    const string Identity = "identity_id";
    public string TableName { get; set; }
    public ClassDbField[] Fields { get; set; } = new ClassDbField[0];
    private List<object[]> rows = new List<object[]>();
    private string[] cols = new string[0];
    private int pos;
    private string lastSelect;

    public ClassDbDataset() { }

    public int RecordCount => rows.Count;
    public bool Eof => pos >= rows.Count;
    public bool Bof => rows.Count == 0 || pos <= 0;
    public void MoveFirst() { pos = 0; }
    public void MoveLast() { pos = Math.Max(rows.Count - 1, 0); }
    public void MoveNext() { pos = Math.Min(pos + 1, rows.Count); }
    public void MovePrev() { pos = Math.Max(pos - 1, -1); }

    /// <summary>A SELECT becomes the result, cursor on its first row; other statements just run.</summary>
    public void ExecSql(string sql)
    {
      if (sql.TrimStart().StartsWith("select", StringComparison.OrdinalIgnoreCase)) { lastSelect = sql; Fetch(); pos = 0; }
      else using (var cmd = new SqlCeCommand(sql, GlobalsDb.conn)) cmd.ExecuteNonQuery();
    }

    /// <summary>Queries the dataset's own table, optionally filtered by a WHERE clause.</summary>
    public void Reset(string where = null)
    {
      ExecSql("SELECT * FROM " + TableName + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where));
    }

    /// <summary>Deletes the rows of the table (or those matching the WHERE clause) and the result.</summary>
    public void ClearTable(string where = null)
    {
      ExecSql("DELETE FROM " + TableName + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where));
      rows.Clear(); pos = 0;
    }

    private void Fetch()
    {
      var list = new List<object[]>();
      using (var cmd = new SqlCeCommand(lastSelect, GlobalsDb.conn))
      using (var r = cmd.ExecuteReader())
      {
        var names = new string[r.FieldCount];
        for (int i = 0; i < names.Length; i++) names[i] = r.GetName(i);
        while (r.Read())
        {
          var row = new object[names.Length];
          for (int i = 0; i < row.Length; i++) row[i] = r.GetValue(i);
          list.Add(row);
        }
        cols = names;
      }
      rows = list;
    }

    private int Col(string name) => Array.FindIndex(cols, c => string.Equals(c, name, StringComparison.OrdinalIgnoreCase));

    /// <summary>The edit buffer's field; an unknown name throws.</summary>
    public ClassDbField Field(string name)
    {
      foreach (var f in Fields) if (string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)) return f;
      throw new ArgumentException("Field not found: " + name);
    }

    /// <summary>The named column of the current row, with the field's declaration.</summary>
    public ClassDbField Load(string name)
    {
      if (pos < 0 || Eof) throw new InvalidOperationException("No current record");
      var f = Field(name).Copy();
      int c = Col(f.Name);
      f.SetDb(c < 0 ? null : rows[pos][c]);
      return f;
    }

    /// <summary>Copies the current row into the edit buffer; nothing at Eof.</summary>
    public void Read()
    {
      if (pos < 0 || Eof) return;
      foreach (var f in Fields) { int c = Col(f.Name); if (c >= 0) f.SetDb(rows[pos][c]); }
    }

    public void ClearFields() { foreach (var f in Fields) f.Clear(); }

    private long? RowId() { int c = Col(Identity); return c < 0 || pos < 0 || Eof ? null : (long?)Convert.ToInt64(rows[pos][c]); }

    /// <summary>Inserts the buffer at Eof, else updates the row it was read from; then fetches the
    /// last query again (cursor on the inserted row, or on the same index after an update).</summary>
    public bool SaveDs()
    {
      try
      {
        long? id = null;
        bool insert = Eof || pos < 0;
        using (var cmd = new SqlCeCommand("", GlobalsDb.conn))
        {
          var names = new List<string>();
          var pars = new List<string>();
          var sets = new List<string>();
          for (int i = 0; i < Fields.Length; i++)
          {
            object v = Fields[i].DbValue;
            if (!insert || v != null) { cmd.Parameters.AddWithValue("@p" + i, v); names.Add(Fields[i].Name); pars.Add("@p" + i); sets.Add(Fields[i].Name + " = @p" + i); }
          }
          if (insert)
          {
            cmd.CommandText = names.Count == 0 ? "INSERT INTO " + TableName + " DEFAULT VALUES"
              : "INSERT INTO " + TableName + " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", pars) + ")";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "SELECT last_insert_rowid()";
            id = Convert.ToInt64(cmd.ExecuteScalar());
          }
          else
          {
            long? row = RowId();
            if (row == null) throw new InvalidOperationException("The current row has no " + Identity);
            cmd.Parameters.AddWithValue("@id", row);
            cmd.CommandText = "UPDATE " + TableName + " SET " + string.Join(", ", sets) + " WHERE " + Identity + " = @id";
            cmd.ExecuteNonQuery();
          }
        }
        Refetch(id);
        return true;
      }
      catch (Exception) { return false; }
    }

    /// <summary>Deletes the current row; the cursor then stands on the following one, or at Eof.</summary>
    public void DeleteDs()
    {
      long? id = RowId();
      if (id == null) return;
      using (var cmd = new SqlCeCommand("DELETE FROM " + TableName + " WHERE " + Identity + " = @id", GlobalsDb.conn))
      {
        cmd.Parameters.AddWithValue("@id", id);
        cmd.ExecuteNonQuery();
      }
      Refetch(null);
    }

    private void Refetch(long? insertedId)
    {
      if (lastSelect == null) { pos = rows.Count; return; }
      Fetch();
      int c = Col(Identity);
      int i = insertedId == null || c < 0 ? -1 : rows.FindIndex(r => !(r[c] is DBNull) && Convert.ToInt64(r[c]) == insertedId);
      // An inserted row stays appended at the end of the result, whatever the ORDER BY, so that
      // the callers' MoveNext after it reaches the blank entry.
      if (i >= 0) { object[] row = rows[i]; rows.RemoveAt(i); rows.Add(row); i = rows.Count - 1; }
      pos = insertedId == null ? Math.Min(pos, rows.Count) : i >= 0 ? i : rows.Count;
    }
  }

  /// <summary>A text box bound to a dataset field: typed text reaches the field.</summary>
  public class TextBoxDb : TextBox
  {
    private ClassDbField dbField;
    internal bool Quiet;
    public uint Page { get; set; }
    public ClassKeyboard Keyboard { get; set; }
    public Label Label { get; set; }
    public TextBoxDb AfterInputField { get; set; }
    public int Caret { get; set; }
    public int DecimalPlaces { get; set; }
    public int LengthFieldDecimals { get; set; }
    public ValidationType ValidateFor { get; set; }

    public ClassDbField DbField
    {
      get { return dbField; }
      set { dbField = value; if (value != null && value.Length > 0) MaxLength = value.Length; }
    }

    public void SetProperties(ClassDbField field, uint page, ClassKeyboard keyboard, Label label)
    {
      DbField = field; Page = page; Keyboard = keyboard; Label = label;
    }
    public void SetProperties(ClassDbField field, uint page, ClassKeyboard keyboard, Label label, TextBoxDb afterInputField)
    {
      SetProperties(field, page, keyboard, label); AfterInputField = afterInputField;
    }

    /// <summary>Focusing a box of another page shows that page first.</summary>
    public new bool Focus() { ShowOwnPage(); return base.Focus(); }

    private void ShowOwnPage()
    {
      if (FindForm() is FormDb f && Page != 0 && (Page & f.Page) == 0) { f.Page = Page & (~Page + 1); f.ShowPage(); }
    }

    /// <summary>Shows the box's page and switches to its keyboard.</summary>
    protected override void OnGotFocus(EventArgs e)
    {
      ShowOwnPage();
      if (Keyboard != null && FindForm() is FormDb f) f.SetKeyboard(Keyboard);
      base.OnGotFocus(e);
    }

    protected override void OnTextChanged(EventArgs e)
    {
      if (dbField != null && !Quiet)
      {
        dbField.SetText(Text);
        (FindForm() as FormDb)?.Calc(dbField.Name);
      }
      base.OnTextChanged(e);
    }

    protected override void OnLostFocus(EventArgs e)
    {
      base.OnLostFocus(e);
      if (dbField != null) (FindForm() as FormDb)?.FieldEntered(dbField.Name);
    }

    /// <summary>Shows the field's value without writing it back or calling Calc.</summary>
    internal void Show(string text) { Quiet = true; try { Text = text; } finally { Quiet = false; } }
  }

  /// <summary>A keyboard form on a dataset, with pages of bound text boxes.</summary>
  public class FormDb : FormKeyb
  {
    public ClassDbDataset Dataset { get; set; }
    public uint Page { get; set; } = 1;
    public TextBoxDb CentralField { get; set; }

    public FormDb() { }

    public ClassDbField Field(string name) => Dataset.Field(name);

    /// <summary>The form opens on its current page: the boxes of other pages are hidden.</summary>
    public override void InitDialog() { base.InitDialog(); ShowPage(); }

    private IEnumerable<TextBoxDb> Boxes(Control parent)
    {
      foreach (Control c in parent.Controls)
      {
        if (c is TextBoxDb tb) yield return tb;
        foreach (var inner in Boxes(c)) yield return inner;
      }
    }

    private void ShowFields()
    {
      foreach (var tb in Boxes(this)) if (tb.DbField != null) tb.Show(tb.DbField.GetFormatedValue());
    }

    /// <summary>Copies the current row into the fields and their boxes.</summary>
    public void Read() { Dataset.Read(); ShowFields(); }
    public void ClearFields() { Dataset.ClearFields(); ShowFields(); }
    public bool SaveDs() => Dataset.SaveDs();

    /// <summary>Shows the boxes (and their labels) whose page mask holds the form's page.</summary>
    public void ShowPage()
    {
      foreach (var tb in Boxes(this))
      {
        if (tb.Page == 0) continue;
        bool on = (tb.Page & Page) != 0;
        tb.Visible = on;
        if (tb.Label != null) tb.Label.Visible = on;
      }
    }

    /// <summary>Called with the field's name as the text of a bound box changes.</summary>
    public virtual void Calc(string lastfield) { }
    /// <summary>btTab goes on to the box's AfterInputField where it has one.</summary>
    protected override Control NextInput(Control c)
    {
      TextBoxDb t = c as TextBoxDb;
      return t != null && t.AfterInputField != null ? t.AfterInputField : base.NextInput(c);
    }
    /// <summary>Called with the field's name as the focus leaves a bound box.</summary>
    public virtual void FieldEntered(string lastfield) { }

    public virtual void MoveNext()
    {
      Dataset.MoveNext();
      ClearFields();
      if (!Dataset.Eof) Read();
    }

    public virtual void MovePrev()
    {
      if (Dataset.Bof) return;
      Dataset.MovePrev();
      ClearFields();
      Read();
    }
  }
}
