/*
 * Tests the program's datasets against a fresh database that TestApp.Run provides. They cover how
 * the cursor moves on save and delete, how null and empty text differ, how a bound text box scales
 * decimals, and a right-join summary query. Rows are added through AddPos, and each test checks
 * RecordCount and loaded values after every step.
 */
using System.Data;
using System.Data.SqlServerCe;
using Sense.Db;
using Xunit;

namespace DorvoTec.Tests
{
  /// <summary>The rules of the data layer, through the program's own datasets on a fresh database.</summary>
  public class DataLayerTests
  {
    /// <summary>
    /// The placeholder takes the package number, and ordering by Nr fixes which row the cursor
    /// lands on after a query.
    /// </summary>
    const string PosOfPackage = "SELECT * FROM POS WHERE pk_IDFile = 1 AND pk_PaketNr = {0} ORDER BY Nr ASC";

    /// <summary>
    /// Moves to the last row and then one past it, so the cursor is at Eof and SaveDs appends. On
    /// an empty result the cursor is already at Eof, so the extra MoveNext is skipped. A null
    /// breite leaves Breite unset.
    /// </summary>
    static void AddPos(DatasetPOS ds, long paket, long nr, long? breite)
    {
      ds.MoveLast();
      if (!ds.Eof) ds.MoveNext();
      ds.ClearFields();
      ds.Field("pk_IDFile").lVal = 1;
      ds.Field("pk_PaketNr").lVal = paket;
      ds.Field("Nr").lVal = nr;
      ds.Field("Breite").lVal = breite;
      Assert.True(ds.SaveDs());
    }

    [Fact]
    public void SaveInsertsAtEofUpdatesTheReadRowAndFetchesAgain()
    {
      TestApp.Run(app =>
      {
        DatasetPOS ds = app.dsPOS;
        ds.ExecSql(string.Format(PosOfPackage, 1));
        Assert.True(ds.Eof && ds.Bof);
        for (int nr = 1; nr <= 3; nr++) AddPos(ds, 1, nr, 100);
        // The appended row is part of the result, and the cursor stands on it.
        Assert.Equal(3, ds.RecordCount);
        Assert.Equal(3, ds.Load("Nr").lVal);

        // FormKOPF's re-key loop has no MoveNext: each saved row leaves the query's result.
        ds.MoveFirst();
        // Read fills the cleared fields from the current row, so SaveDs rewrites that row with
        // only the package key changed.
        while (!ds.Eof) { ds.ClearFields(); ds.Read(); ds.Field("pk_PaketNr").lVal = 2; ds.SaveDs(); }
        Assert.Equal(0, ds.RecordCount);
        ds.ExecSql(string.Format(PosOfPackage, 2));
        Assert.Equal(3, ds.RecordCount);

        // After a delete the cursor is on the following row, at Eof after the last.
        ds.MoveNext();
        // The cursor is on Nr 2, so this delete leaves two rows with the cursor on Nr 3. The next
        // delete removes Nr 3 and leaves only Nr 1.
        ds.DeleteDs();
        Assert.Equal(new long?[] { 2, 3 }, new[] { ds.RecordCount, ds.Load("Nr").lVal });
        ds.DeleteDs();
        Assert.True(ds.Eof);
        Assert.Equal(1, ds.RecordCount);
      });
    }

    [Fact]
    public void NullEmptyTextAndScaledDecimals()
    {
      TestApp.Run(app =>
      {
        DatasetPOS ds = app.dsPOS;
        ds.ExecSql(string.Format(PosOfPackage, 1));
        ds.ClearFields();
        ds.Field("pk_IDFile").lVal = 1;
        ds.Field("pk_PaketNr").lVal = 1;
        // Set to an empty string on purpose, so it can be compared with the null saved later.
        ds.Field("EinzelqualitaetBezeichnung").strVal = "";
        // Typed text reaches the bound field scaled by its decimals: Menge (2,3) "1.250" is 1250.
        TextBoxDb tb = new TextBoxDb();
        tb.SetProperties(ds.Field("Menge"), 1, null, null);
        tb.Text = "1.250";
        Assert.Equal(1250, ds.Field("Menge").lVal);
        Assert.True(ds.SaveDs());

        // 1250 with three decimals formats back to "1.250".
        Assert.Equal("1.250", ds.Load("Menge").GetFormatedValue());
        // pk_BlockNr was never assigned, so it loads as empty with a null value.
        Assert.True(ds.Load("pk_BlockNr").IsEmpty);
        Assert.Null(ds.Load("pk_BlockNr").lVal);
        Assert.False(ds.Load("EinzelqualitaetBezeichnung").IsEmpty);
        Assert.Equal("", ds.Load("EinzelqualitaetBezeichnung").strVal);
        // After null is saved, strVal still reads "", so only IsEmpty tells null apart from an
        // empty string.
        ds.Field("EinzelqualitaetBezeichnung").strVal = null;
        ds.SaveDs();
        Assert.True(ds.Load("EinzelqualitaetBezeichnung").IsEmpty);
        Assert.Equal("", ds.Load("EinzelqualitaetBezeichnung").strVal);
      });
    }

    [Fact]
    public void AliasesRightJoinFormKopfQueryClearTableAndDeletePosWithBreiteNull()
    {
      TestApp.Run(app =>
      {
        DatasetPOS ds = app.dsPOS;
        ds.ExecSql(string.Format(PosOfPackage, 1));
        // Breite values 0, null and 250 sum to 250, because SUM skips the null.
        AddPos(ds, 1, 1, 0);
        AddPos(ds, 1, 2, null);
        AddPos(ds, 1, 3, 250);
        DatasetAUSWERTUNG_KOPF k = app.dsAUSWERTUNG_KOPF;
        k.ClearTable();
        k.Reset();
        foreach (long paket in new long[] { 1, 7 })
        {
          k.ClearFields();
          k.Field("pk_IDFile").lVal = 1;
          k.Field("pk_PaketNr").lVal = paket;
          k.SaveDs();
          // Stepping past the saved row reaches Eof, so the next SaveDs inserts a new row instead
          // of updating this one.
          k.MoveNext();
        }

        // FormPRINT's summary: a package without positions gives an empty SumNum1.
        DatasetAUSWERTUNG_KOPF_POS sum = app.dsAUSWERTUNG_KOPF_POS;
        // The RIGHT JOIN keeps package 7, which has no positions, and its SUM is NULL. The IS NULL
        // branch matches rows whose pk_BlockNr is null on both sides, which plain equality would
        // never match.
        sum.ExecSql("SELECT k.pk_PaketNr, SUM(p.Breite) AS [SumNum1] FROM POS AS p RIGHT JOIN AUSWERTUNG_KOPF AS k ON k.pk_IDFile = p.pk_IDFile AND k.pk_PaketNr = p.pk_PaketNr AND ((k.pk_BlockNr IS NULL AND p.pk_BlockNr IS NULL) OR (k.pk_BlockNr = p.pk_BlockNr)) GROUP BY k.pk_IDFile, k.pk_PaketNr ORDER BY k.pk_IDFile, k.pk_PaketNr ASC");
        Assert.Equal(2, sum.RecordCount);
        Assert.Equal(250, sum.Load("SumNum1").lVal);
        sum.MoveNext();
        Assert.Equal(7, sum.Load("pk_PaketNr").lVal);
        Assert.True(sum.Load("SumNum1").IsEmpty);

        // FormKOPF's direct query on the shared connection.
        DataSet set = new DataSet();
        // The query goes straight to the KOPF table on the shared connection, where no rows were
        // added.
        new SqlCeDataAdapter(new SqlCeCommand("SELECT * FROM KOPF WHERE pk_IDFile = 1 AND pk_PaketNr = 1", GlobalsDb.conn)).Fill(set);
        Assert.Equal(0, set.Tables[0].Rows.Count);

        k.ClearTable();
        k.Reset();
        Assert.Equal(0, k.RecordCount);

        app.DeletePOSWithBreiteNull();
        ds.ExecSql(string.Format(PosOfPackage, 1));
        // Of the three rows added to package 1, two remain.
        Assert.Equal(2, ds.RecordCount);
        Assert.True(ds.Load("Breite").IsEmpty);
      });
    }
  }
}
