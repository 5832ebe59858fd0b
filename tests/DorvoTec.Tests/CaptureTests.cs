/*
 * Tests for package capture, from the selection form through the head form and the position form.
 * Open seeds lookup tables, one measurement with parameters copied from template row 0, and a
 * preset row, then navigates to the capture selection. Head and HeadFields fill and confirm a
 * head, which leads to the position form. Enter and Put type values, and Pump lets the
 * timer-driven save run. Sizes and Num then read back what was stored through parameterised
 * commands. The m3 and m2 checks follow the stored unit of millionths of a cubic or square metre.
 */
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
      // Values are bound by position as @p0, @p1 and so on. The parameter collection turns null
      // into DBNull.
      SqlCeCommand cmd = new SqlCeCommand(sql, GlobalsDb.conn);
      for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
      return cmd;
    }

    static void Sql(string sql, params object[] values) { using (SqlCeCommand c = Cmd(sql, values)) c.ExecuteNonQuery(); }

    static long Num(string sql, params object[] values)
    {
      // Both a missing row and a NULL value give -1, so they cannot be mistaken for a count or a
      // value of 0.
      using (SqlCeCommand c = Cmd(sql, values)) { object o = c.ExecuteScalar(); return o == null || o is DBNull ? -1 : Convert.ToInt64(o); }
    }

    /// <summary>The stored m3 and m2 (in millionths) of the positions of a package, by Nr.</summary>
    static string Sizes(long paket)
    {
      // Positions are read by Nr, then block. For 27 mm × 400 cm × 25 cm, 0.027 × 4 × 0.25 = 0.027
      // m3 is stored as 27000, and 4 × 0.25 = 1 m2 is stored as 1000000.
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
      // Each entry holds a table name and two Kürzel, inserted as IDs 1 and 2.
      foreach (string t in new[] { "HOLZART FI KI", "HOLZSORTE SL BR", "QUALITAET A B", "ZUSATZ TR NA" })
      {
        string[] w = t.Split(' ');
        // The ID column name is built from the table name. "HOLZART" gives "tk_" + "H" + "olzart"
        // + "ID" = "tk_HolzartID".
        string id = "tk_" + w[0].Substring(0, 1) + w[0].Substring(1).ToLower() + "ID";
        Sql("INSERT INTO " + w[0] + " (" + id + ", Kuerzel, Bezeichnung) VALUES (1, @p0, 'eins'), (2, @p1, 'zwei')", w[1], w[2]);
        ((ClassDbDataset)typeof(myAppClass).GetField("ds" + w[0]).GetValue(app)).ExecSql("SELECT * FROM " + w[0] + " ORDER BY " + id + " ASC");
      }
      // This table has no Kürzel column, so it is seeded separately.
      Sql("INSERT INTO EINZELQUALITAET (tk_EinzelqualitaetID, Bezeichnung) VALUES (1, 'I'), (2, 'II')");
      app.dsEINZELQUALITAET.ExecSql("SELECT * FROM EINZELQUALITAET ORDER BY tk_EinzelqualitaetID ASC");
      // Measurement 1 has number 7, the number that appears later in the evaluation and in the
      // export file names.
      Sql("INSERT INTO AUFMASS (pk_IDFile, AufmassNr, KundenKuerzel, Datum, Datum2, Due) VALUES (1, 7, 'MUELLER', '01.02.2026', '2026.02.01', 0)");
      Sql("INSERT INTO PARAMETER (pk_IDFile, Nennstaerke, BreiteDezimal, BreiteLaenge, QualitaetEinzel, QualitaetUmbenennen, StaerkeLaenge, StaerkeEingabe, LaengeCursor, LaengeVorbelegung, BlockNrDruck, BlockDruck, PartieNr, LieferscheinNr)"
        + " SELECT 1, Nennstaerke, BreiteDezimal, BreiteLaenge, QualitaetEinzel, QualitaetUmbenennen, StaerkeLaenge, StaerkeEingabe, LaengeCursor, LaengeVorbelegung, BlockNrDruck, BlockDruck, PartieNr, LieferscheinNr FROM PARAMETER WHERE pk_IDFile = 0");
      // Thickness in mm (2 digits), width in whole cm (2 digits), then the test's own settings.
      Sql("UPDATE PARAMETER SET StaerkeEingabe = 'N', StaerkeLaenge = '2', BreiteLaenge = 'Z', BreiteDezimal = 'N' WHERE pk_IDFile = 1");
      // Each setting is written as Column=Value and split at '=', so a value must not itself
      // contain '='.
      foreach (string s in settings) Sql("UPDATE PARAMETER SET " + s.Split('=')[0] + " = @p0 WHERE pk_IDFile = 1", s.Split('=')[1]);
      // Every measurement opened for capture here has one preset row, which the head form then
      // fills.
      Sql("INSERT INTO VORBELEGUNG_KOPF (pk_IDFile) VALUES (1)");
      TestApp.Tap(app.formMain, "btSchnittholz");
      // Bearbeiten opens the selection for the first measurement in the list, the only one seeded.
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
        // Tab is pressed before every value except the first, so the values land in consecutive
        // fields.
        if (i > 0) TestApp.Tap(f, "btTab");
        TestApp.Type(f, values[i]);
      }
    }

    /// <summary>A finger on the box, its text selected, then the keys.</summary>
    static void Put(FormKeyb f, string box, string text)
    {
      TextBox tb = TestApp.Control<TextBox>(f, box);
      tb.Focus();
      // Selecting the text makes the typed keys replace it instead of appending to it.
      tb.SelectAll();
      TestApp.Type(f, text);
    }

    /// <summary>Lets timers run (the automatic save after a full width).</summary>
    static void Pump(int ms = 300)
    {
      Stopwatch w = Stopwatch.StartNew();
      // DoEvents lets the form's timer tick, so a save that the timer starts happens before the
      // next assertion.
      while (w.ElapsedMilliseconds < ms) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
    }

    /// <summary>New head in a mode (tab Neu), then its fields.</summary>
    static void Head(myAppClass app, string mode, params string[] more)
    {
      // The keys that start a new head in each mode are on the first tab.
      Tab(app.formAUSWAHLERFASSUNG, 0);
      TestApp.Tap(app.formAUSWAHLERFASSUNG, mode);
      HeadFields(app, more);
    }

    /// <summary>Holzart, Sorte, Zusatz from the first picker cell, Qualität from the second, the given boxes, then Enter.</summary>
    static void HeadFields(myAppClass app, params string[] more)
    {
      FormKOPF k = app.formKOPF;
      Assert.Same(k, app.activeForm);
      foreach (string box in new[] { "tbHolzartKuerzel", "tbHolzsorteKuerzel", "tbQualitaetKuerzel", "tbZusatzKuerzel" })
        if (TestApp.Control<TextBox>(k, box).Visible)
        {
          TestApp.Control<TextBox>(k, box).Focus();
          // Cell 1 gives the second quality Kürzel and cell 0 the first Kürzel of the other
          // tables, so heads get FI and B.
          Pick(k, box == "tbQualitaetKuerzel" ? 1 : 0);
        }
      // Extra entries are written as box=value and typed after the picks.
      foreach (string v in more) Put(k, v.Split('=')[0], v.Split('=')[1]);
      TestApp.Tap(k, "btEnter");
    }

    /// <summary>The lines of the evaluation shown.</summary>
    static string Evaluation(myAppClass app)
    {
      Assert.Same(app.formAUSWERTUNG, app.activeForm);
      // Empty lines are dropped and commas become points, so the text does not depend on the
      // decimal separator in use.
      return string.Join("|", TestApp.Control<ListView>(app.formAUSWERTUNG, "lvAuswertung").Items.Cast<ListViewItem>()
        .Select(i => (i.Text + " " + i.SubItems[1].Text).Trim()).Where(t => t.Length > 0)).Replace(',', '.');
    }

    static void Tab(FormAUSWAHLERFASSUNG f, int i) { TestApp.Control<TabControl>(f, "tabControl1").SelectedIndex = i; }

    /// <summary>Chooses a row of the package list (tab Paket/Block) and taps the key.</summary>
    static void OnRow(FormAUSWAHLERFASSUNG f, int row, string key)
    {
      ListView lv = TestApp.Control<ListView>(f, "listView");
      // The row is both selected and focused, because the keys act on the list's chosen row.
      lv.Items[row].Selected = true;
      lv.Items[row].Focused = true;
      // The package keys sit on the second tab.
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
        // A PAK head has no block and Erfassungsart 1, and it takes the picked Kürzel.
        Assert.Equal(1, Num("SELECT COUNT(*) FROM KOPF WHERE pk_PaketNr = 1 AND pk_BlockNr IS NULL AND Erfassungsart = 1 AND HolzartKuerzel = 'FI' AND QualitaetKuerzel = 'B'"));
        // The picked values are also stored as presets for the next head.
        Assert.Equal("FI", (string)Cmd("SELECT HolzartKuerzel FROM VORBELEGUNG_KOPF WHERE pk_IDFile = 1", new object[0]).ExecuteScalar());
        // 27 mm, 400 cm, 25 cm: the full width saves by itself.
        Enter(p, "27", "400", "25");
        Pump();
        Assert.Equal("27000/1000000", Sizes(1));
        // Thickness and length carry over; the cursor waits on the width.
        Assert.Equal("27", Text(p, "tbStaerke"));
        Assert.Equal("400", Text(p, "tbLaenge"));
        // A width of 30 saves 0.027 × 4 × 0.3 = 0.0324 m3 (32400) and 1.2 m2 (1200000); the repeat
        // key then copies that row.
        TestApp.Type(p, "30");
        Pump();
        TestApp.Tap(p, "btWiederholung");
        Pump();
        Assert.Equal("27000/1000000 32400/1200000 32400/1200000", Sizes(1));
        // Row 1 of the preview is the newest record, Nr 3 with width 30. Row 3 is the oldest, with
        // width 25.
        Assert.Equal("3", Text(p, "lbPrev1_1"));
        Assert.Equal("30", Text(p, "lbPrev1_4"));
        Assert.Equal("25", Text(p, "lbPrev3_4"));
        // Menu: Anfang shows row 1, Ende a new row; back one row and delete it.
        TestApp.Tap(p, "btMenu");
        TestApp.Tap(p, "btAnfang");
        Assert.Equal("1", Text(p, "tbNr"));
        Assert.Equal("25", Text(p, "tbBreite"));
        TestApp.Tap(p, "btMenu");
        TestApp.Tap(p, "btMNext");
        Assert.Equal("2", Text(p, "tbNr"));
        TestApp.Tap(p, "btMenu");
        TestApp.Tap(p, "btEnde");
        // End goes past the last record, Nr 3, to a new record numbered 4.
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
        // Deleting record 3 leaves the first two rows.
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
        // 0.1 × 0.05 × 3 × 4 = 0.06 m3, stored as 60000.
        Enter(app.formPOS, "100", "50", "300", "4");
        TestApp.Tap(app.formPOS, "btEnter");
        TestApp.Tap(app.formPOS, "btClose");
        // m23: 1.234 m3 typed into the first row, which starts at Menge; the head needs a width.
        Head(app, "btM23", "tbBreite=12");
        Assert.Same(app.formPOS, app.activeForm);
        // An M23 record stores the typed volume directly and no area, which gives 1234000/0.
        TestApp.Type(app.formPOS, "1.234");
        TestApp.Tap(app.formPOS, "btEnter");
        TestApp.Tap(app.formPOS, "btClose");
        // PLA: 20 mm, 2.50 m, 1.25 m, 2 pieces; the first row starts at Staerke.
        Head(app, "btPLA");
        // 0.02 × 2.5 × 1.25 × 2 = 0.125 m3 (125000), and 2.5 × 1.25 × 2 = 6.25 m2 (6250000).
        Enter(app.formPOS, "20", "2.50", "1.25", "2");
        TestApp.Tap(app.formPOS, "btEnter");
        Assert.Equal("60000/600000", Sizes(1));
        Assert.Equal("1234000/0", Sizes(2));
        Assert.Equal("125000/6250000", Sizes(3));
        Assert.Equal("1.25", Text(app.formPOS, "lbPrev1_4").Replace(',', '.'));
        // The m3 key evaluates the current package and returns to the row being typed.
        TestApp.Type(app.formPOS, "1");
        TestApp.Tap(app.formPOS, "btm3");
        Assert.Contains("|Pak:      3  FI B|2 Stück|0.125 m3|6.25 m2", Evaluation(app));
        // The totals are 4 + 1 + 2 = 7 pieces, 0.060 + 1.234 + 0.125 = 1.419 m3 and 0.60 + 0 +
        // 6.25 = 6.85 m2, so the M23 record counts as one piece.
        Assert.StartsWith("Auf: MUELLER|Nr: 7|Pakete: 3|7 Stück|1.419 m3|6.85 m2", Evaluation(app));
        TestApp.Tap(app.formAUSWERTUNG, "btClose");
        Assert.Same(app.formPOS, app.activeForm);
        // The thickness typed before the evaluation is still there afterwards.
        Assert.Equal("1", Text(app.formPOS, "tbStaerke"));
        // Ausw. on a row of the list evaluates that package and returns to the list.
        TestApp.Tap(app.formPOS, "btClose");
        OnRow(f, 0, "btAuswertung");
        Assert.EndsWith("|Pak:      1  FI B|4 Stück|0.060 m3|0.60 m2", Evaluation(app));
        TestApp.Tap(app.formAUSWERTUNG, "btClose");
        Assert.Same(f, app.activeForm);
        // The sent XML and the printout carry the same m3 and m2.
        string dir = TestApp.Dir + "Datenaustausch/", rtf = TestApp.Dir + "My Documents/MUELLER_7.rtf";
        if (System.IO.Directory.Exists(dir)) System.IO.Directory.Delete(dir, true);
        // Old exports and printouts are removed so the checks read only this run's files.
        System.IO.File.Delete(rtf);
        TestApp.Tap(f, "btClose");
        FormAUFMASSSel sel = app.formAUFMASSSel;
        TestApp.Control<ListBox>(sel, "listBox1").SelectedIndex = 0;
        TestApp.Control<TabControl>(sel, "tabControl1").SelectedIndex = 2;
        using (new MessageBoxes("Yes")) TestApp.Tap(sel, "btDueMarkieren");
        using (new MessageBoxes("OK", "Yes")) TestApp.Tap(sel, "btDueSenden");
        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        doc.Load(dir + "MUELLER_7.xml");
        // The export writes m3 with three decimals and m2 with two, in the order the positions
        // were stored.
        Assert.Equal("0.060/0.60 1.234/0.00 0.125/6.25", string.Join(" ", doc.SelectNodes("//Pos").Cast<System.Xml.XmlNode>().Select(n => n["m3"].InnerText + "/" + n["m2"].InnerText)));
        TestApp.Control<TabControl>(sel, "tabControl1").SelectedIndex = 1;
        using (new MessageBoxes("OK")) TestApp.Tap(sel, "btDrucken");
        using (new MessageBoxes()) TestApp.Tap(app.formPRINT, "btDrucken");
        string print = System.IO.File.ReadAllText(rtf);
        // The printout shows the QUE cross-section as 100/ 50 and the length in metres (3.00).
        Assert.Matches(@"100/ 50 +3\.00 +4 +0\.60 +0\.060", print);
        Assert.Matches(@" 1 +1\.234\\par", print);
        Assert.Matches(@"20 +2\.5 +1\.25 +2 +6\.25 +0\.125", print);
        Assert.Matches(@"Gesamt: +1\.419", print);
      });
    }

    [Fact]
    public void EntryChecksRefuseIncompleteInput()
    {
      TestApp.Run(app =>
      {
        // Nennstärke, single qualities and PartieNr are switched on for this test.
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
        // The head stores Nennstärke 27 and PartieNr 55, and its QualitaetKuerzel stays NULL.
        Assert.Equal(1, Num("SELECT COUNT(*) FROM KOPF WHERE Nennstaerke = 27 AND PartieNr = 55 AND QualitaetKuerzel IS NULL"));
        // Positions: an unknown single quality and a missing width are refused.
        FormPOS p = app.formPOS;
        Put(p, "tbStaerke", "27");
        Enter(p, "", "400", "");
        TestApp.Tap(p, "bt123");
        // 9 is not one of the seeded single qualities (1 and 2), so the full width does not save.
        Enter(p, "9", "25");
        Pump();
        Assert.Equal(0, Num("SELECT COUNT(*) FROM POS"));
        Assert.True(TestApp.Control<TextBox>(p, "tbtk_QualitaetID").Focused);
        Pick(p, 1);
        Assert.Equal("2", Text(p, "tbtk_QualitaetID"));
        TestApp.Tap(p, "btEnter");
        // The stored row keeps both the chosen ID and its name.
        Assert.Equal("II", (string)Cmd("SELECT EinzelqualitaetBezeichnung FROM POS WHERE Nr = 1 AND tk_EinzelqualitaetID = 2", new object[0]).ExecuteScalar());
        Assert.Equal("2", Text(p, "tbtk_QualitaetID"));
        // With the width empty, a second Enter stores nothing more and moves the cursor back to
        // the width.
        TestApp.Tap(p, "btEnter");
        Assert.Equal(1, Num("SELECT COUNT(*) FROM POS"));
        Assert.True(TestApp.Control<TextBox>(p, "tbBreite").Focused);
        TestApp.Tap(p, "btClose");
        // A package number in use is refused; a m23 head needs its width.
        using (MessageBoxes boxes = new MessageBoxes())
        {
          // Package 1 already exists, so the head is refused with a message.
          Head(app, "btPAK", "tbNennstaerke=27", "tbpk_PaketNr=1");
          Assert.Equal(new[] { "Paket bereits vorhanden!" }, boxes.Texts);
        }
        TestApp.Tap(k, "btClose");
        Head(app, "btM23", "tbNennstaerke=27");
        Assert.Same(k, app.activeForm);
        // The M23 head without a width stays open, and only the first head exists.
        Assert.Equal(1, Num("SELECT COUNT(*) FROM KOPF"));
      });
    }

    [Fact]
    public void HeadRefusesLettersAsPackageOrBlockNumber()
    {
      TestApp.Run(app =>
      {
        Open(app);
        Tab(app.formAUSWAHLERFASSUNG, 0);
        TestApp.Tap(app.formAUSWAHLERFASSUNG, "btBLO");
        FormKOPF k = app.formKOPF;
        // Letters from the alpha keyboard: Enter keeps the head open on the box; a number then saves.
        foreach (string box in new[] { "tbpk_PaketNr", "tbpk_BlockNr" })
        {
          // The box is emptied first, so the letter is its only content.
          Put(k, box, "");
          TestApp.Tap(k, "btkeyb_alpha");
          TestApp.Type(k, "a");
          TestApp.Tap(k, "btEnter");
          Assert.Same(k, app.activeForm);
          // A refused Enter leaves the cursor on the box that holds the letter.
          Assert.True(TestApp.Control<TextBox>(k, box).Focused);
          // The keyboard is switched back before the number is typed.
          TestApp.Tap(k, "bt123");
          Put(k, box, "1");
        }
        TestApp.Tap(k, "btEnter");
        Assert.Same(app.formPOS, app.activeForm);
        // Both numbers are stored once they are digits.
        Assert.Equal(1, Num("SELECT COUNT(*) FROM KOPF WHERE pk_PaketNr = 1 AND pk_BlockNr = 1"));
      });
    }

    [Fact]
    public void BlockListRenumberingMovesPositionsAndDeleteAsksTwice()
    {
      TestApp.Run(app =>
      {
        FormAUSWAHLERFASSUNG f = Open(app);
        Head(app, "btBLO");
        Enter(app.formPOS, "27", "400", "25");
        Pump();
        TestApp.Tap(app.formPOS, "btClose");
        // The next block of the last package is proposed with the head's defaults; an unused
        // package number starts at block 1.
        TestApp.Tap(f, "btBLO");
        // The proposal repeats the last head's wood and quality and takes the next block number,
        // 2.
        Assert.Equal("FI B 2", Text(app.formKOPF, "tbHolzartKuerzel") + " " + Text(app.formKOPF, "tbQualitaetKuerzel") + " " + Text(app.formKOPF, "tbpk_BlockNr"));
        HeadFields(app);
        TestApp.Tap(app.formPOS, "btClose");
        Head(app, "btBLO", "tbpk_PaketNr=5");
        TestApp.Tap(app.formPOS, "btClose");
        ListView lv = TestApp.Control<ListView>(f, "listView");
        // Each list line reads package, block, quality and mode.
        Assert.Equal("1 1 B BLO|1 2 B BLO|5 1 B BLO", string.Join("|", lv.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text)))));
        // Block 1 of package 1 becomes block 3: its position moves with it.
        OnRow(f, 0, "btKopfdaten");
        Assert.Equal("1", Text(app.formKOPF, "tbpk_BlockNr"));
        // Changing block 1 to 3 moves its single position along with it, as the next checks show.
        Put(app.formKOPF, "tbpk_BlockNr", "3");
        TestApp.Tap(app.formKOPF, "btEnter");
        Assert.Same(app.formPOS, app.activeForm);
        Assert.StartsWith("P:1|B:3|", Text(app.formPOS, "lbTitle2"));
        Assert.Equal("25", Text(app.formPOS, "lbPrev1_4"));
        Assert.Equal(1, Num("SELECT COUNT(*) FROM POS WHERE pk_PaketNr = 1 AND pk_BlockNr = 3"));
        Assert.Equal(0, Num("SELECT COUNT(*) FROM KOPF WHERE pk_BlockNr = 1 AND pk_PaketNr = 1"));
        TestApp.Tap(app.formPOS, "btClose");
        // A number in use is refused.
        OnRow(f, 1, "btKopfdaten");
        Put(app.formKOPF, "tbpk_BlockNr", "2");
        using (MessageBoxes boxes = new MessageBoxes())
        {
          TestApp.Tap(app.formKOPF, "btEnter");
          Assert.Equal(new[] { "Paket bereits vorhanden!" }, boxes.Texts);
        }
        TestApp.Tap(app.formKOPF, "btClose");
        // Deleting block 3 asks twice; No keeps it, Yes and Yes remove the block with its positions.
        using (MessageBoxes boxes = new MessageBoxes("Yes", "No"))
        {
          OnRow(f, 1, "btLoeschen");
          // Both questions are asked; the No answer keeps the block, as the count of three list
          // rows shows.
          Assert.Equal(new[] { "Paket: \"1\"mit Block: \"3\" löschen ?", "Sind Sie sicher ?" }, boxes.Texts);
        }
        Assert.Equal(3, lv.Items.Count);
        using (new MessageBoxes("Yes", "Yes"))
          OnRow(f, 1, "btLoeschen");
        // After the delete only blocks 1/2 and 5/1 remain. Those blocks have no positions, so POS
        // is empty.
        Assert.Equal("1 2|5 1", string.Join("|", lv.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text)));
        Assert.Equal(0, Num("SELECT COUNT(*) FROM POS"));
      });
    }

    [Fact]
    public void ParallelBlocksRotateAndDropEmptyWidthsOnLeaving()
    {
      TestApp.Run(app =>
      {
        FormAUSWAHLERFASSUNG f = Open(app);
        TestApp.Tap(f, "btPAR");
        FormINPUT inp = app.formINPUT;
        // 1 is out of range (2-9) and cleared; 2 blocks get a head each.
        TestApp.Type(inp, "1");
        TestApp.Tap(inp, "btEnter");
        Assert.Equal("", Text(inp, "tbTextBox1"));
        TestApp.Type(inp, "2");
        TestApp.Tap(inp, "btEnter");
        HeadFields(app);
        // The second head proposes block 2 on its own.
        Assert.Equal("2", Text(app.formKOPF, "tbpk_BlockNr"));
        HeadFields(app);
        Assert.Equal(2, Num("SELECT COUNT(*) FROM KOPF WHERE pk_PaketNr = 1 AND Erfassungsart = 2"));
        FormPOS p = app.formPOS;
        Assert.StartsWith("P:1|B:1|", Text(p, "lbTitle2"));
        // Round 1: block 1 gets a full width, block 2 none (stored as 0).
        Enter(p, "27", "400", "25");
        Pump();
        // After block 1 saves, capture moves to block 2, which starts with an empty thickness.
        Assert.StartsWith("P:1|B:2|", Text(p, "lbTitle2"));
        Assert.Equal("", Text(p, "tbStaerke"));
        Enter(p, "30", "300");
        TestApp.Tap(p, "btEnter");
        // Round 2 carries each block's own thickness and length.
        Assert.StartsWith("P:1|B:1|", Text(p, "lbTitle2"));
        // Each block keeps its own thickness and length for the next round.
        Assert.Equal("27", Text(p, "tbStaerke"));
        // Block 1 saves 0.027 × 4 × 0.2 = 0.0216 m3, which is 21600.
        TestApp.Type(p, "20");
        Pump();
        Assert.Equal("30", Text(p, "tbStaerke"));
        TestApp.Tap(p, "btEnter");
        // Records alternate as Nr/block in the order stored: 1/1, 1/2, 2/1, 2/2.
        Assert.Equal("1/1 1/2 2/1 2/2", string.Join(" ", Enumerable.Range(0, 4).Select(i => Num("SELECT Nr FROM POS ORDER BY identity_id LIMIT 1 OFFSET " + i) + "/" + Num("SELECT pk_BlockNr FROM POS ORDER BY identity_id LIMIT 1 OFFSET " + i))));
        using (MessageBoxes boxes = new MessageBoxes())
        {
          TestApp.Tap(p, "btWechselButton");
          Assert.Equal(new[] { "Kein Paketwechsel in Blockw. Parallel-Erfassung möglich." }, boxes.Texts);
        }
        using (MessageBoxes boxes = new MessageBoxes("Yes"))
        {
          TestApp.Tap(p, "btClose");
          Assert.Equal(new[] { "Blockw. Parallel-Erfassung beenden?" }, boxes.Texts);
        }
        Assert.Same(f, app.activeForm);
        // Leaving drops the width-0 records of block 2; only the two block 1 records remain.
        Assert.Equal("27000/1000000 21600/800000", Sizes(1));
      });
    }

    [Fact]
    public void EmptySingleQualityIsRefusedInEachMode()
    {
      TestApp.Run(app =>
      {
        FormAUSWAHLERFASSUNG f = Open(app, "QualitaetEinzel=J");
        // PAK: the full width saves by itself, but without a quality the record waits on it.
        Head(app, "btPAK");
        FormPOS p = app.formPOS;
        Put(p, "tbStaerke", "27");
        Enter(p, "", "400", "");
        TestApp.Tap(p, "bt123");
        // Leaving the quality empty is what is under test, so the first field is skipped.
        Enter(p, "", "25");
        Pump();
        Assert.Equal(0, Num("SELECT COUNT(*) FROM POS"));
        Assert.True(TestApp.Control<TextBox>(p, "tbtk_QualitaetID").Focused);
        Pick(p, 0);
        TestApp.Tap(p, "btEnter");
        // Picking cell 0 gives single quality 1, and Enter then saves.
        Assert.Equal(1, Num("SELECT COUNT(*) FROM POS WHERE tk_EinzelqualitaetID = 1"));
        TestApp.Tap(p, "btClose");
        // QUE, PLA and parallel blocks save with Enter: refused the same way.
        foreach (string[] v in new[] { new[] { "btQUE", "tbQuerschnitt1=100", "tbQuerschnitt2=50", "tbLaenge=300", "tbStueck=4" }, new[] { "btPLA", "tbStaerke=20", "tbLaenge=2.50", "tbBreite=1.25", "tbStueck=2" } })
        {
          Head(app, v[0]);
          foreach (string b in v.Skip(1)) Put(p, b.Split('=')[0], b.Split('=')[1]);
          // In these modes Enter saves, and without a quality it is refused: POS still holds only
          // the PAK row.
          TestApp.Tap(p, "btEnter");
          Assert.Equal(1, Num("SELECT COUNT(*) FROM POS"));
          Assert.True(TestApp.Control<TextBox>(p, "tbtk_QualitaetID").Focused);
          TestApp.Tap(p, "btClose");
        }
        TestApp.Tap(f, "btPAR");
        TestApp.Type(app.formINPUT, "2");
        TestApp.Tap(app.formINPUT, "btEnter");
        HeadFields(app);
        HeadFields(app);
        // Block 1 of the parallel capture is also refused without a quality.
        Enter(p, "27", "400");
        TestApp.Tap(p, "btEnter");
        Assert.Equal(1, Num("SELECT COUNT(*) FROM POS"));
        Assert.True(TestApp.Control<TextBox>(p, "tbtk_QualitaetID").Focused);
      });
    }

    [Fact]
    public void LengthPresetComesFromThePackagesFirstRecord()
    {
      TestApp.Run(app =>
      {
        FormAUSWAHLERFASSUNG f = Open(app, "LaengeVorbelegung=J");
        Head(app, "btPAK");
        Enter(app.formPOS, "27", "400", "25");
        Pump();
        TestApp.Tap(app.formPOS, "btClose");
        Head(app, "btPAK");
        // Package 2's first record has length 300, and that length is preset for its next record.
        Enter(app.formPOS, "27", "300", "25");
        Pump();
        Assert.Equal("300", Text(app.formPOS, "tbLaenge"));
        TestApp.Tap(app.formPOS, "btClose");
        // Package 1 opened again presets its own first length.
        OnRow(f, 0, "btOeffnen");
        Assert.StartsWith("P:1|", Text(app.formPOS, "lbTitle2"));
        // Reopening package 1 presets 400, the length of its own first record.
        Assert.Equal("400", Text(app.formPOS, "tbLaenge"));
      });
    }

    [Fact]
    public void ParallelStartAndEndKeysFollowTheirPair()
    {
      TestApp.Run(app =>
      {
        FormAUSWAHLERFASSUNG f = Open(app);
        TestApp.Tap(f, "btPAR");
        TestApp.Type(app.formINPUT, "2");
        TestApp.Tap(app.formINPUT, "btEnter");
        HeadFields(app);
        HeadFields(app);
        FormPOS p = app.formPOS;
        // Block 1, block 2, block 1: the next record is block 2 of round 2.
        Enter(p, "27", "400", "25");
        Pump();
        Enter(p, "30", "300");
        TestApp.Tap(p, "btEnter");
        // The third record is block 1 of round 2, so capture then waits on block 2.
        TestApp.Type(p, "20");
        Pump();
        Assert.StartsWith("P:1|B:2|", Text(p, "lbTitle2"));
        TestApp.Tap(p, "btMenu");
        TestApp.Tap(p, "btAnfang");
        // Start shows the first record, in block 1, with width 25.
        Assert.StartsWith("P:1|B:1|", Text(p, "lbTitle2"));
        Assert.Equal("25", Text(p, "tbBreite"));
        TestApp.Tap(p, "btMenu");
        TestApp.Tap(p, "btEnde");
        Assert.StartsWith("P:1|B:2|", Text(p, "lbTitle2"));
        // End returns to the pending record: block 2, Nr 2, with its thickness of 30.
        Assert.Equal("2", Text(p, "tbNr"));
        Assert.Equal("30", Text(p, "tbStaerke"));
        TestApp.Tap(p, "btEnter");
        // Enter stores the pending record in its place in the order.
        Assert.Equal("1/1 1/2 2/1 2/2", string.Join(" ", Enumerable.Range(0, 4).Select(i => Num("SELECT Nr FROM POS ORDER BY identity_id LIMIT 1 OFFSET " + i) + "/" + Num("SELECT pk_BlockNr FROM POS ORDER BY identity_id LIMIT 1 OFFSET " + i))));
      });
    }

    [Fact]
    public void QuickSwitchJumpsToPresetPackages()
    {
      TestApp.Run(app =>
      {
        FormAUSWAHLERFASSUNG f = Open(app);
        Head(app, "btPAK");
        TestApp.Tap(app.formPOS, "btClose");
        Head(app, "btQUE");
        FormPOS p = app.formPOS;
        TestApp.Tap(p, "btWechselButton");
        TestApp.Tap(p, "btWechsel");
        FormJUMP j = app.formJUMP;
        Assert.Same(j, app.activeForm);
        ComboBox cb = TestApp.Control<ComboBox>(j, "cbWechsel1");
        // With two packages present, the combo box lists three entries.
        Assert.Equal(3, cb.Items.Count);
        cb.SelectedIndex = 1;
        TestApp.Tap(j, "btEnter");
        Assert.Same(p, app.activeForm);
        TestApp.Tap(p, "btWechselButton");
        // The chosen entry's text becomes the label of the third key on the switch keyboard.
        Assert.Equal(((cbData)cb.Items[1]).TEXT, myKeyboards.keyb_POS_wechsel.keys[2].Text1);
        TestApp.Tap(p, "btWechsel1");
        Assert.StartsWith("P:1|", Text(p, "lbTitle2"));
        // Switching to package 1 also brings back its PAK column header.
        Assert.Equal("ST\nmm", Text(p, "lbCol2"));
        // Once the package is gone, its key refuses.
        TestApp.Tap(p, "btClose");
        // Package 1 is deleted with both questions answered Yes, so list row 0 becomes package 2.
        using (new MessageBoxes("Yes", "Yes"))
          OnRow(f, 0, "btLoeschen");
        OnRow(f, 0, "btOeffnen");
        TestApp.Tap(p, "btWechselButton");
        using (MessageBoxes boxes = new MessageBoxes())
        {
          TestApp.Tap(p, "btWechsel1");
          Assert.Equal(new[] { "Paket nicht mehr vorhanden!" }, boxes.Texts);
        }
        // The refused key leaves capture on package 2.
        Assert.StartsWith("P:2|", Text(p, "lbTitle2"));
      });
    }

    [Fact]
    public void InputAfterCaptureRenamesTheQuality()
    {
      TestApp.Run(app =>
      {
        FormAUSWAHLERFASSUNG f = Open(app, "QualitaetUmbenennen=J");
        Head(app, "btBLO");
        TestApp.Tap(app.formPOS, "btClose");
        FormINPUTAFTER a = app.formINPUTAFTER;
        Assert.Same(a, app.activeForm);
        // Leaving a BLO package with quality renaming switched on shows the head's quality B for
        // change.
        Assert.Equal("B", Text(a, "tbQualitaetKuerzel"));
        Pick(a, 0);
        TestApp.Tap(a, "btEnter");
        Assert.Same(f, app.activeForm);
        // Cell 0 renames the head's quality to A.
        Assert.Equal(1, Num("SELECT COUNT(*) FROM KOPF WHERE QualitaetKuerzel = 'A' AND pk_BlockNr = 1"));
      });
    }

    [Fact]
    public void InputAfterWithThicknessLeftEmptyStillRenamesTheQuality()
    {
      TestApp.Run(app =>
      {
        FormAUSWAHLERFASSUNG f = Open(app, "Nennstaerke=J", "QualitaetUmbenennen=J");
        Head(app, "btBLO", "tbNennstaerke=27");
        TestApp.Tap(app.formPOS, "btClose");
        FormINPUTAFTER a = app.formINPUTAFTER;
        Assert.Same(a, app.activeForm);
        Assert.Equal("27", Text(a, "tbNennstaerke"));
        Put(a, "tbNennstaerke", "");
        // The box is emptied with Del as well, so the thickness is stored as NULL.
        TestApp.Tap(a, "btDel");
        TestApp.Control<TextBox>(a, "tbQualitaetKuerzel").Focus();
        Pick(a, 0);
        TestApp.Tap(a, "btEnter");
        Assert.Same(f, app.activeForm);
        Assert.Equal(1, Num("SELECT COUNT(*) FROM KOPF WHERE QualitaetKuerzel = 'A' AND Nennstaerke IS NULL"));
      });
    }

    [Fact]
    public void CorrectionChangesThicknessAndLengthAndRecomputes()
    {
      TestApp.Run(app =>
      {
        FormAUSWAHLERFASSUNG f = Open(app);
        Head(app, "btPAK");
        // 1.03 m x 0.13 m x 0.030 m is 0.004017 m3 exactly.
        Enter(app.formPOS, "30", "103", "13");
        Pump();
        TestApp.Type(app.formPOS, "25");
        Pump();
        // The second row is 0.03 × 1.03 × 0.25 = 0.007725 m3 and 0.2575 m2.
        Assert.Equal("4017/133900 7725/257500", Sizes(1));
        TestApp.Tap(app.formPOS, "btClose");
        OnRow(f, 0, "btKorrektur");
        FormKORREKTUR k = app.formKORREKTUR;
        using (MessageBoxes boxes = new MessageBoxes())
        {
          TestApp.Tap(k, "btEnter");
          // With no box ticked, Enter reports the missing input.
          Assert.Equal(new[] { "Eingabe fehlt!" }, boxes.Texts);
        }
        foreach (string cb in new[] { "cbStaerke", "cbLaenge" })
          typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(TestApp.Control<CheckBox>(k, cb), new object[] { EventArgs.Empty });
        // A new length with a point is refused and nothing changes.
        Put(k, "tbStaerkeAlt", "30");
        Put(k, "tbStaerkeNeu", "25");
        Put(k, "tbLaengeAlt", "103");
        Put(k, "tbLaengeNeu", "1.5");
        using (MessageBoxes boxes = new MessageBoxes())
        {
          TestApp.Tap(k, "btEnter");
          Assert.Equal(new[] { "Eingabe fehlt!" }, boxes.Texts);
        }
        // The refused input has changed no row.
        Assert.Equal("4017/133900 7725/257500", Sizes(1));
        // Then the same values again: every row is changed once and the correction ends.
        foreach (string[] v in new[] { new[] { "30", "25", "103", "300" }, new[] { "25", "25", "300", "300" } })
        {
          Put(k, "tbStaerkeAlt", v[0]);
          Put(k, "tbStaerkeNeu", v[1]);
          Put(k, "tbLaengeAlt", v[2]);
          Put(k, "tbLaengeNeu", v[3]);
          using (MessageBoxes boxes = new MessageBoxes())
          {
            TestApp.Tap(k, "btEnter");
            Assert.Equal(new[] { "Änderungen abgeschlossen!" }, boxes.Texts);
          }
          // The new values give 0.025 × 3 × 0.13 = 0.00975 m3 and 0.39 m2 for row 1, and 0.01875
          // m3 and 0.75 m2 for row 2. The second round, run with the values already applied,
          // leaves the same figures.
          Assert.Equal("9750/390000 18750/750000", Sizes(1));
        }
        // Staerke is stored as 250 for 25 mm, and the _Temp columns hold the typed values.
        Assert.Equal(2, Num("SELECT COUNT(*) FROM POS WHERE Staerke = 250 AND Staerke_Temp = 25 AND Laenge = 300 AND Laenge_Temp = 300"));
        TestApp.Tap(k, "btClose");
        // Only PAK and BLO packages can be corrected.
        Head(app, "btQUE");
        TestApp.Tap(app.formPOS, "btClose");
        using (MessageBoxes boxes = new MessageBoxes())
        {
          OnRow(f, 1, "btKorrektur");
          Assert.Equal(new[] { "Korrektur nur in PAK- und BLO-Erfassung möglich!" }, boxes.Texts);
        }
      });
    }

    [Fact]
    public void AutomaticBackupAfterEvery50thNewRowAndOnLeaving()
    {
      string dir = TestApp.Dir + "capture_backup";
      if (System.IO.Directory.Exists(dir)) System.IO.Directory.Delete(dir, true);
      try
      {
        TestApp.Run(app =>
        {
          Open(app);
          // The backup path is set after Open, so navigation does not use it.
          myGlobals.Configuration.Write(myConfiguration._ALLGEMEIN, myConfiguration.Datensicherungspfad, dir);
          app.AUTOMATIC_DATABACKUP = true;
          Head(app, "btPAK");
          Enter(app.formPOS, "27", "400", "25");
          Pump();
          // Together with the first record, 48 repeats give 49 records, one short of a backup.
          for (int i = 2; i < 50; i++) TestApp.Tap(app.formPOS, "btWiederholung");
          Assert.False(System.IO.Directory.Exists(dir) && System.IO.Directory.GetFiles(dir, "*.sdf").Length > 0);
          TestApp.Tap(app.formPOS, "btWiederholung");
          Assert.Equal(50, Num("SELECT COUNT(*) FROM POS"));
          // The 50th record writes the first backup file.
          Assert.Equal(new[] { "0001_0001.sdf" }, System.IO.Directory.GetFiles(dir, "*.sdf").Select(System.IO.Path.GetFileName));
          TestApp.Tap(app.formPOS, "btClose");
          // Leaving capture writes a second backup.
          Assert.Equal(2, System.IO.Directory.GetFiles(dir, "*.sdf").Length);
        });
      }
      finally
      {
        // The backup folder is removed even when an assertion fails.
        if (System.IO.Directory.Exists(dir)) System.IO.Directory.Delete(dir, true);
      }
    }
  }
}
