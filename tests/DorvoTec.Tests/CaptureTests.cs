using System;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sense.Db;
using Sense.Forms;
using Xunit;

namespace DorvoTec.Tests
{
  /// <summary>Capture (issue 6): heads, positions in each mode, repeat, quick switch, input after, correction, evaluation.</summary>
  public class CaptureTests
  {
    static SqlCeCommand Cmd(string sql, object[] values)
    {
      SqlCeCommand cmd = new SqlCeCommand(sql, GlobalsDb.conn);
      for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
      return cmd;
    }

    static void Sql(string sql, params object[] values) { using (SqlCeCommand c = Cmd(sql, values)) c.ExecuteNonQuery(); }

    static long Num(string sql, params object[] values)
    {
      using (SqlCeCommand c = Cmd(sql, values)) { object o = c.ExecuteScalar(); return o == null || o is DBNull ? -1 : Convert.ToInt64(o); }
    }

    /// <summary>The stored m3 and m2 (in millionths) of the positions of a package, by Nr.</summary>
    static string Sizes(long paket)
    {
      using (SqlCeCommand c = Cmd("SELECT m3, m2 FROM POS WHERE pk_PaketNr = @p0 ORDER BY Nr, pk_BlockNr", new object[] { paket }))
      using (var r = c.ExecuteReader())
      {
        string s = "";
        while (r.Read()) s += (s.Length > 0 ? " " : "") + r.GetValue(0) + "/" + r.GetValue(1);
        return s;
      }
    }

    /// <summary>
    /// Master data, and one measurement (AUFMASS, its PARAMETER copied from the template row 0 with
    /// the given settings, an empty VORBELEGUNG_KOPF row); then Aufmass-Übersicht › Bearb.
    /// </summary>
    static FormAUSWAHLERFASSUNG Open(myAppClass app, params string[] settings)
    {
      // Silences the demo notice only; the check itself still runs.
      myGlobals.Configuration.Write(myConfiguration._ALLGEMEIN, myConfiguration.Lizenznummer, "47380");
      foreach (string t in new[] { "HOLZART FI KI", "HOLZSORTE SL BR", "QUALITAET A B", "ZUSATZ TR NA" })
      {
        string[] w = t.Split(' ');
        string id = "tk_" + w[0].Substring(0, 1) + w[0].Substring(1).ToLower() + "ID";
        Sql("INSERT INTO " + w[0] + " (" + id + ", Kuerzel, Bezeichnung) VALUES (1, @p0, 'eins'), (2, @p1, 'zwei')", w[1], w[2]);
        ((ClassDbDataset)typeof(myAppClass).GetField("ds" + w[0]).GetValue(app)).ExecSql("SELECT * FROM " + w[0] + " ORDER BY " + id + " ASC");
      }
      Sql("INSERT INTO EINZELQUALITAET (tk_EinzelqualitaetID, Bezeichnung) VALUES (1, 'I'), (2, 'II')");
      app.dsEINZELQUALITAET.ExecSql("SELECT * FROM EINZELQUALITAET ORDER BY tk_EinzelqualitaetID ASC");
      Sql("INSERT INTO AUFMASS (pk_IDFile, AufmassNr, KundenKuerzel, Datum, Datum2, Due) VALUES (1, 7, 'MUELLER', '01.02.2026', '2026.02.01', 0)");
      Sql("INSERT INTO PARAMETER (pk_IDFile, Nennstaerke, BreiteDezimal, BreiteLaenge, QualitaetEinzel, QualitaetUmbenennen, StaerkeLaenge, StaerkeEingabe, LaengeCursor, LaengeVorbelegung, BlockNrDruck, BlockDruck, PartieNr, LieferscheinNr)"
        + " SELECT 1, Nennstaerke, BreiteDezimal, BreiteLaenge, QualitaetEinzel, QualitaetUmbenennen, StaerkeLaenge, StaerkeEingabe, LaengeCursor, LaengeVorbelegung, BlockNrDruck, BlockDruck, PartieNr, LieferscheinNr FROM PARAMETER WHERE pk_IDFile = 0");
      // Thickness in mm (2 digits), width in whole cm (2 digits), then the test's own settings.
      Sql("UPDATE PARAMETER SET StaerkeEingabe = 'N', StaerkeLaenge = '2', BreiteLaenge = 'Z', BreiteDezimal = 'N' WHERE pk_IDFile = 1");
      foreach (string s in settings) Sql("UPDATE PARAMETER SET " + s.Split('=')[0] + " = @p0 WHERE pk_IDFile = 1", s.Split('=')[1]);
      Sql("INSERT INTO VORBELEGUNG_KOPF (pk_IDFile) VALUES (1)");
      TestApp.Tap(app.formMain, "btSchnittholz");
      TestApp.Tap(app.formAUFMASSSel, "btBearbeiten");
      Assert.Same(app.formAUSWAHLERFASSUNG, app.activeForm);
      return app.formAUSWAHLERFASSUNG;
    }

    /// <summary>Taps cell i of the picker shown (Holzart, Qualität, ...).</summary>
    static void Pick(FormKeyb f, int i) { TestApp.TapAt(f, 34 + (i % 3) * 68, 173 + (i / 3) * 49); }

    /// <summary>Types the values field by field (Tab between them); "" leaves a field as it is.</summary>
    static void Enter(FormKeyb f, params string[] values)
    {
      for (int i = 0; i < values.Length; i++)
      {
        if (i > 0) TestApp.Tap(f, "btTab");
        TestApp.Type(f, values[i]);
      }
    }

    /// <summary>A finger on the box, its text selected, then the keys.</summary>
    static void Put(FormKeyb f, string box, string text)
    {
      TextBox tb = TestApp.Control<TextBox>(f, box);
      tb.Focus();
      tb.SelectAll();
      TestApp.Type(f, text);
    }

    /// <summary>Lets timers run (the automatic save after a full width).</summary>
    static void Pump(int ms = 300)
    {
      Stopwatch w = Stopwatch.StartNew();
      while (w.ElapsedMilliseconds < ms) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
    }

    /// <summary>New head in a mode, Holzart/Sorte/Qualität/Zusatz from the first picker cells, then Enter.</summary>
    static void Head(myAppClass app, string mode, params string[] more)
    {
      FormAUSWAHLERFASSUNG f = app.formAUSWAHLERFASSUNG;
      Tab(f, 0);
      TestApp.Tap(f, mode);
      FormKOPF k = app.formKOPF;
      Assert.Same(k, app.activeForm);
      foreach (string box in new[] { "tbHolzartKuerzel", "tbHolzsorteKuerzel", "tbQualitaetKuerzel", "tbZusatzKuerzel" })
        if (TestApp.Control<TextBox>(k, box).Visible)
        {
          TestApp.Control<TextBox>(k, box).Focus();
          Pick(k, box == "tbQualitaetKuerzel" ? 1 : 0);
        }
      foreach (string v in more) Put(k, v.Split('=')[0], v.Split('=')[1]);
      TestApp.Tap(k, "btEnter");
    }

    static void Tab(FormAUSWAHLERFASSUNG f, int i) { TestApp.Control<TabControl>(f, "tabControl1").SelectedIndex = i; }

    /// <summary>Chooses a row of the package list (tab Paket/Block) and taps the key.</summary>
    static void OnRow(FormAUSWAHLERFASSUNG f, int row, string key)
    {
      ListView lv = TestApp.Control<ListView>(f, "listView");
      lv.Items[row].Selected = true;
      lv.Items[row].Focused = true;
      Tab(f, 1);
      TestApp.Tap(f, key);
    }

    static string Text(Form f, string name) { return TestApp.Control<Control>(f, name).Text; }

    [Fact]
    public void PakHeadAndPositionsWithRepeatNavigationAndDelete()
    {
      TestApp.Run(app =>
      {
        Open(app);
        Head(app, "btPAK");
        FormPOS p = app.formPOS;
        Assert.Same(p, app.activeForm);
        Assert.Equal(1, Num("SELECT COUNT(*) FROM KOPF WHERE pk_PaketNr = 1 AND pk_BlockNr IS NULL AND Erfassungsart = 1 AND HolzartKuerzel = 'FI' AND QualitaetKuerzel = 'B'"));
        Assert.Equal("FI", (string)Cmd("SELECT HolzartKuerzel FROM VORBELEGUNG_KOPF WHERE pk_IDFile = 1", new object[0]).ExecuteScalar());
        // 27 mm, 400 cm, 25 cm: the full width saves by itself.
        Enter(p, "27", "400", "25");
        Pump();
        Assert.Equal("27000/1000000", Sizes(1));
        // Thickness and length carry over; the cursor waits on the width.
        Assert.Equal("27", Text(p, "tbStaerke"));
        Assert.Equal("400", Text(p, "tbLaenge"));
        TestApp.Type(p, "30");
        Pump();
        TestApp.Tap(p, "btWiederholung");
        Pump();
        Assert.Equal("27000/1000000 32400/1200000 32400/1200000", Sizes(1));
        Assert.Equal("3", Text(p, "lbPrev1_1"));
        Assert.Equal("30", Text(p, "lbPrev1_4"));
        Assert.Equal("25", Text(p, "lbPrev3_4"));
        // Menu: Anfang shows row 1, Ende a new row; back one row and delete it.
        TestApp.Tap(p, "btMenu");
        TestApp.Tap(p, "btAnfang");
        Assert.Equal("1", Text(p, "tbNr"));
        Assert.Equal("25", Text(p, "tbBreite"));
        TestApp.Tap(p, "btEnde");
        Assert.Equal("4", Text(p, "tbNr"));
        TestApp.Tap(p, "btMenu");
        TestApp.Tap(p, "btMPrev");
        Assert.Equal("3", Text(p, "tbNr"));
        TestApp.Tap(p, "btMenu");
        using (MessageBoxes boxes = new MessageBoxes("Yes"))
        {
          TestApp.Tap(p, "btLoeschen");
          Assert.Equal(new[] { "Datensatz löschen?" }, boxes.Texts);
        }
        Assert.Equal("27000/1000000 32400/1200000", Sizes(1));
        TestApp.Tap(p, "btClose");
        TestApp.Tap(p, "btClose");
        Assert.Same(app.formAUSWAHLERFASSUNG, app.activeForm);
      });
    }

    [Fact]
    public void EachModeStoresVolumeAndAreaOfItsDimensions()
    {
      TestApp.Run(app =>
      {
        FormAUSWAHLERFASSUNG f = Open(app);
        // QUE: 100 mm x 50 mm, 300 cm, 4 pieces.
        Head(app, "btQUE");
        Enter(app.formPOS, "100", "50", "300", "4");
        TestApp.Tap(app.formPOS, "btEnter");
        TestApp.Tap(app.formPOS, "btClose");
        // m23: 1.234 m3 entered; the head needs a width.
        Head(app, "btM23", "tbBreite=12");
        Assert.Same(app.formPOS, app.activeForm);
        Put(app.formPOS, "tbMenge", "1.234");
        TestApp.Tap(app.formPOS, "btEnter");
        TestApp.Tap(app.formPOS, "btClose");
        // PLA: 20 mm, 2.50 m, 1.25 m, 2 pieces.
        Head(app, "btPLA");
        Put(app.formPOS, "tbStaerke", "20");
        Enter(app.formPOS, "", "2.50", "1.25", "2");
        TestApp.Tap(app.formPOS, "btEnter");
        Assert.Equal("60000/600000", Sizes(1));
        Assert.Equal("1234000/0", Sizes(2));
        Assert.Equal("125000/6250000", Sizes(3));
        Assert.Equal("2.50", Text(app.formPOS, "lbPrev1_3").Replace(',', '.').PadRight(4, '0'));
        Assert.Equal("1.25", Text(app.formPOS, "lbPrev1_4").Replace(',', '.'));
      });
    }

    [Fact]
    public void EntryChecksRefuseIncompleteInput()
    {
      TestApp.Run(app =>
      {
        Open(app, "Nennstaerke=J", "QualitaetEinzel=J", "PartieNr=J");
        FormKOPF k = app.formKOPF;
        // The head needs its Nennstärke, then asks for the PartieNr on a page of its own.
        Head(app, "btPAK");
        Assert.Same(k, app.activeForm);
        Put(k, "tbNennstaerke", "27");
        TestApp.Tap(k, "btEnter");
        Assert.Same(k, app.activeForm);
        Assert.True(TestApp.Control<TextBox>(k, "tbPartieNr").Visible);
        Assert.False(TestApp.Control<TextBox>(k, "tbNennstaerke").Visible);
        TestApp.Type(k, "55");
        TestApp.Tap(k, "btEnter");
        Assert.Same(app.formPOS, app.activeForm);
        Assert.Equal(1, Num("SELECT COUNT(*) FROM KOPF WHERE Nennstaerke = 27 AND PartieNr = 55 AND QualitaetKuerzel IS NULL"));
        // Positions: an unknown single quality and a missing width are refused.
        FormPOS p = app.formPOS;
        Put(p, "tbStaerke", "27");
        Enter(p, "", "400", "");
        TestApp.Tap(p, "bt123");
        Enter(p, "9", "25");
        Pump();
        Assert.Equal(0, Num("SELECT COUNT(*) FROM POS"));
        Assert.True(TestApp.Control<TextBox>(p, "tbtk_QualitaetID").Focused);
        Pick(p, 1);
        Assert.Equal("2", Text(p, "tbtk_QualitaetID"));
        TestApp.Tap(p, "btEnter");
        Assert.Equal("II", (string)Cmd("SELECT EinzelqualitaetBezeichnung FROM POS WHERE Nr = 1 AND tk_EinzelqualitaetID = 2", new object[0]).ExecuteScalar());
        Assert.Equal("2", Text(p, "tbtk_QualitaetID"));
        TestApp.Tap(p, "btEnter");
        Assert.Equal(1, Num("SELECT COUNT(*) FROM POS"));
        Assert.True(TestApp.Control<TextBox>(p, "tbBreite").Focused);
        TestApp.Tap(p, "btClose");
        // A package number in use is refused; a m23 head needs its width.
        using (MessageBoxes boxes = new MessageBoxes())
        {
          Head(app, "btPAK", "tbNennstaerke=27", "tbpk_PaketNr=1");
          Assert.Equal(new[] { "Paket bereits vorhanden!" }, boxes.Texts);
        }
        TestApp.Tap(k, "btClose");
        Head(app, "btM23", "tbNennstaerke=27");
        Assert.Same(k, app.activeForm);
        Assert.Equal(1, Num("SELECT COUNT(*) FROM KOPF"));
      });
    }
  }
}
