/*
 * Tests for the measurement list and its follow-on forms. Each test runs inside TestApp.Run, seeds
 * AUFMASS, KOPF, POS and related rows with literal SQL on the app's shared connection, and then
 * drives the forms by tapping named buttons. It then checks three things: the list lines shown,
 * the rows stored in the database, and the files written. MessageBoxes scopes take the answers for
 * the dialogs a tap raises, and their Texts hold the dialog texts in the order the dialogs
 * appeared. The sort test starts the app twice, so the second start sees the order that the first
 * start left behind.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Sense.Db;
using Xunit;

namespace DorvoTec.Tests
{
  /// <summary>Measurements: list, head, delete, parameters, evaluation and data transfer (issue 5).</summary>
  public class AufmassTests
  {
    /// <summary>
    /// Uses GlobalsDb.conn, the connection the app itself works on, so seeded rows are visible to
    /// the forms without reopening anything.
    /// </summary>
    static void Sql(string sql)
    {
      new SqlCeCommand(sql, GlobalsDb.conn).ExecuteNonQuery();
    }

    /// <summary>
    /// Returns the first column of the first row. SQLite hands back COUNT(*) and other integers as
    /// Int64, which is why the assertions compare with 0L and 1L.
    /// </summary>
    static object Scalar(string sql)
    {
      return new SqlCeCommand(sql, GlobalsDb.conn).ExecuteScalar();
    }

    /// <summary>
    /// The date must be a zero-padded dd.MM.yyyy string of exactly ten characters. Datum2 is built
    /// from it as yyyy.MM.dd so that it sorts correctly as text. For example, "05.01.2011" gives
    /// "2011" from Substring(6,4), "01" from (3,2) and "05" from (0,2), so Datum2 is "2011.01.05".
    /// KundenNr is always 7 and AuftragsNr is "A" followed by the id.
    /// </summary>
    static void Aufmass(int id, string kuerzel, int nr, string datum, int due = 0)
    {
      Sql("INSERT INTO AUFMASS (pk_IDFile, AufmassNr, KundenKuerzel, KundenNr, Datum, Datum2, AuftragsNr, Due) VALUES (" + id + ", " + nr + ", '" + kuerzel + "', 7, '" + datum + "', '"
        + datum.Substring(6, 4) + "." + datum.Substring(3, 2) + "." + datum.Substring(0, 2) + "', 'A" + id + "', " + due + ")");
    }

    /// <summary>
    /// Writes one head with wood EI, quality A and Erfassungsart 1. Each pos string supplies
    /// Staerke, Laenge, Breite, Stueck, m3 and m2 in that order, and is spliced into the SQL text
    /// as it stands. A block of 0 stands for a package without a block.
    /// </summary>
    static void Package(int id, int paket, int block, params string[] pos)
    {
      // Block 0 becomes SQL NULL here and in every POS row, so the head and its positions carry
      // the same block key.
      Sql("INSERT INTO KOPF (pk_IDFile, pk_PaketNr, pk_BlockNr, HolzartKuerzel, QualitaetKuerzel, Erfassungsart) VALUES (" + id + ", " + paket + ", " + (block == 0 ? "NULL" : block.ToString()) + ", 'EI', 'A', 1)");
      // Positions are numbered from 1 in argument order, so the first string becomes Nr 1.
      for (int i = 0; i < pos.Length; i++)
        Sql("INSERT INTO POS (pk_IDFile, pk_PaketNr, pk_BlockNr, Nr, Staerke, Laenge, Breite, Stueck, m3, m2) VALUES (" + id + ", " + paket + ", " + (block == 0 ? "NULL" : block.ToString()) + ", " + (i + 1) + ", " + pos[i] + ")");
    }

    /// <summary>Main menu › Aufmass-Übersicht; answers the demo notice.</summary>
    static FormAUFMASSSel OpenList(myAppClass app)
    {
      using (new MessageBoxes("OK"))
        TestApp.Tap(app.formMain, "btSchnittholz");
      // Failing here shows at once that the main menu tap did not reach the list, before any line
      // is read.
      Assert.Same(app.formAUFMASSSel, app.activeForm);
      return app.formAUFMASSSel;
    }

    static string[] Lines(FormAUFMASSSel sel)
    {
      // Each item's text holds two lines separated by \n: the Kürzel, number, short date and
      // transfer mark on the first line, and AuftragsNr on the second.
      return TestApp.Control<ListBox>(sel, "listBox1").Items.Cast<object>().Select(o => o.ToString()).ToArray();
    }

    static void Select(FormAUFMASSSel sel, string kuerzel)
    {
      string[] lines = Lines(sel);
      // The trailing space stops a Kürzel from matching a longer one that starts the same way. If
      // nothing matches, FindIndex gives -1, which clears the selection.
      TestApp.Control<ListBox>(sel, "listBox1").SelectedIndex = Array.FindIndex(lines, l => l.StartsWith(kuerzel + " "));
    }

    static void Tab(Form form, int index)
    {
      // Sets the page index directly instead of tapping the tab header.
      TestApp.Control<TabControl>(form, "tabControl1").SelectedIndex = index;
    }

    /// <summary>A tap on the list's header at (x, y).</summary>
    static void TapHeader(FormAUFMASSSel sel, int x, int y)
    {
      Label caption = TestApp.Control<Label>(sel, "lbCaption");
      // The tap point is given in form coordinates and moved into the caption's own coordinates.
      // For a caption at Left 10, a tap at x 100 arrives at x 90.
      MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x - caption.Left, y - caption.Top, 0);
      // OnMouseUp is protected, so it is called through reflection. This runs the caption's
      // mouse-up handlers as a real tap would.
      typeof(Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(caption, new object[] { e });
    }

    static void Pump(int ms)
    {
      DateTime end = DateTime.Now.AddMilliseconds(ms);
      // Keeps the message loop turning for the given time so timers and posted messages can fire.
      // The short sleep stops the loop from spinning the CPU.
      while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
    }

    /// <summary>Adds a row through the dataset, as the master-data forms do.</summary>
    static void Insert(ClassDbDataset ds, params object[] nameValues)
    {
      ds.Reset(null);
      ds.MoveLast();
      // On an empty table Eof already holds, so the extra step is skipped.
      if (!ds.Eof) ds.MoveNext();
      ds.ClearFields();
      // The arguments are read as name/value pairs. Strings go to strVal and every other value is
      // converted to Int64 for lVal. An odd count of arguments throws at nameValues[i + 1].
      for (int i = 0; i < nameValues.Length; i += 2)
        if (nameValues[i + 1] is string) ds.Field((string)nameValues[i]).strVal = (string)nameValues[i + 1];
        else ds.Field((string)nameValues[i]).lVal = Convert.ToInt64(nameValues[i + 1]);
      // The test fails at once if the dataset refuses the row.
      Assert.True(ds.SaveDs());
    }

    static void Customers(myAppClass app)
    {
      // KundenNr 7 is the same number that Aufmass() writes, so seeded measurements belong to this
      // customer.
      Insert(app.dsKUNDE, "KundenNr", 7, "Kuerzel", "MUELLER", "Name1", "Holz Müller GmbH", "Strasse", "Waldweg 1", "Land", "DE", "PLZ", "79100", "Ort", "Freiburg", "UStNr", "DE123");
      Insert(app.dsKUNDE, "KundenNr", 8, "Kuerzel", "HUBER", "Name1", "Huber Säge");
      // One surveyor with ID 1, so the surveyor lookup has exactly one entry.
      Insert(app.dsVERMESSER, "tk_VermesserID", 1, "Name", "Meier");
    }

    static TextBox Box(Form f, string name)
    {
      return TestApp.Control<TextBox>(f, name);
    }

    /// <summary>Focuses the field as a tap on it would, and clears it with the Del key.</summary>
    static void Clear(FormAUFMASS f, string name)
    {
      Box(f, name).Focus();
      // The whole text must be selected, or the Del key removes only one character.
      Box(f, name).SelectAll();
      TestApp.Tap(f, "btDel");
    }

    /// <summary>Opens the lookup of the focused field and taps its entry in the list's row.</summary>
    static void Pick(FormAUFMASS f, int row)
    {
      TestApp.Tap(f, "btBOOK");
      // List rows sit 21 pixels apart, starting at y 159. Row 0 is tapped at (100, 159) and row 1
      // at (100, 180).
      TestApp.TapAt(f, 100, 159 + 21 * row);
    }

    static string Row(string sql)
    {
      using (SqlCeDataReader r = new SqlCeCommand(sql, GlobalsDb.conn).ExecuteReader())
      {
        // A query that returns no row fails the test here instead of returning an empty string.
        Assert.True(r.Read());
        // Columns are joined with "|". Convert.ToString turns DBNull into "", so a NULL column
        // shows up as an empty slot between two bars.
        return string.Join("|", Enumerable.Range(0, r.FieldCount).Select(i => Convert.ToString(r.GetValue(i))));
      }
    }

    [Fact]
    public void ListShowsMeasurementsAndHeaderTapSortsAndKeepsOrder()
    {
      TestApp.Run(app =>
      {
        Aufmass(1, "MUELLER", 3, "05.01.2011", 1);
        Aufmass(2, "ABT", 12, "20.12.2010", 2);
        Aufmass(3, "HUBER", 1, "01.02.2011");
        FormAUFMASSSel sel = OpenList(app);
        Assert.Equal(3, Lines(sel).Length);
        TapHeader(sel, 100, 22); // Auftr-Nr, so that another column starts ascending
        TapHeader(sel, 40, 5);   // Aufmass
        // After the Aufmass column is tapped, lines are in Kürzel order. The date is shortened to
        // dd.MM.yy, and Due 1 shows as m, Due 2 as ü and Due 0 as a blank.
        Assert.Equal(new[] { "ABT         12 20.12.10 ü\nA2", "HUBER        1 01.02.11  \nA3", "MUELLER      3 05.01.11 m\nA1" }, Lines(sel));
        TapHeader(sel, 110, 5);  // Nr, ascending
        Assert.Equal(new[] { "HUBER", "MUELLER", "ABT" }, Lines(sel).Select(l => l.Split(' ')[0]));
        // In the caption, ▼ stands before the column sorted ascending.
        Assert.StartsWith(" Aufmass  |▼Nr", TestApp.Control<Label>(sel, "lbCaption").Text);
        TapHeader(sel, 150, 5);  // Datum, by Datum2
        // Sorting by Datum2 gives ids 2 (2010.12.20), 1 (2011.01.05) and 3 (2011.02.01). Datum
        // alone would order the rows by day first.
        Assert.Equal(new[] { "ABT", "MUELLER", "HUBER" }, Lines(sel).Select(l => l.Split(' ')[0]));
        TapHeader(sel, 150, 5);  // again: descending
        Assert.Equal(new[] { "HUBER", "MUELLER", "ABT" }, Lines(sel).Select(l => l.Split(' ')[0]));
        TapHeader(sel, 100, 22); // second line: Auftr-Nr, ascending
        // AuftragsNr A1 < A2 < A3 gives ids 1, 2, 3 in that order.
        Assert.Equal(new[] { "MUELLER", "ABT", "HUBER" }, Lines(sel).Select(l => l.Split(' ')[0]));
        TapHeader(sel, 100, 22); // descending
      });
      // The next start reads the order kept in the registry.
      TestApp.Run(app =>
      {
        // The seed data is the same, but without Due marks; only the saved order is under test.
        Aufmass(1, "MUELLER", 3, "05.01.2011");
        Aufmass(2, "ABT", 12, "20.12.2010");
        Aufmass(3, "HUBER", 1, "01.02.2011");
        Assert.Equal(new[] { "HUBER", "ABT", "MUELLER" }, Lines(OpenList(app)).Select(l => l.Split(' ')[0]));
        Assert.EndsWith("Auftr-Nr", TestApp.Control<Label>(app.formAUFMASSSel, "lbCaption").Text);
        // After the descending Auftr-Nr tap, the caption carries ▲ at character 27.
        Assert.Equal('▲', TestApp.Control<Label>(app.formAUFMASSSel, "lbCaption").Text[27]);
      });
    }

    [Fact]
    public void NewMeasurementWithLookupsIsSavedWithParameterAndPresetRows()
    {
      TestApp.Run(app =>
      {
        Customers(app);
        // Preset remarks 1 and 3 are stored in the configuration. They should appear as defaults
        // on page 2 and in the saved row, while remark 2 stays empty.
        myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Bemerkungen1, "Bem eins");
        myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Bemerkungen3, "Bem drei");
        FormAUFMASSSel sel = OpenList(app);
        using (new MessageBoxes("OK"))
          TestApp.Tap(sel, "btNeuesAufmass");
        FormAUFMASS f = app.formAUFMASS;
        Assert.Same(f, app.activeForm);
        // A new head starts with today's date in dd.MM.yyyy.
        Assert.Equal(DateTime.Today.ToString("dd.MM.yyyy"), Box(f, "tbDatum").Text);
        Assert.False(Box(f, "tbBemerkung1").Visible); // page 2 stays hidden on page 1
        // The keys go to the focused field, which for a new head is the Kürzel box, as the next
        // assertions show.
        TestApp.Type(f, "MU");
        Pick(f, 0);            // the list holds the customers starting with MU
        Assert.Equal("MUELLER", Box(f, "tbKundenKuerzel").Text);
        Assert.Equal("7", Box(f, "tbKundenNr").Text);
        // The customer has no measurements yet, so number 1 is proposed.
        Assert.Equal("1", Box(f, "tbAufmassNummer").Text);
        Box(f, "tbVermesserName").Focus();
        Pick(f, 0);
        Assert.Equal("Meier", Box(f, "tbVermesserName").Text);
        Box(f, "tbAuftragsNr").Focus();
        TestApp.Type(f, "4711");
        // Enter on page 1 moves on to page 2 instead of saving.
        TestApp.Tap(f, "btEnter");
        Assert.True(Box(f, "tbBemerkung1").Visible);
        Assert.False(Box(f, "tbKundenKuerzel").Visible);
        Assert.Equal("Bem eins", Box(f, "tbBemerkung1").Text);
        TestApp.Tap(f, "btEnter");
        Assert.Same(sel, app.activeForm);
        string today = DateTime.Today.ToString("dd.MM.yyyy");
        // The last columns are Bemerkung1, an empty Bemerkung2, Bemerkung3 and Due 0, so a new
        // measurement starts unmarked.
        Assert.Equal("1|1|MUELLER|7|" + today + "|" + DateTime.Today.ToString("yyyy.MM.dd") + "|Meier|4711|Bem eins||Bem drei|0",
          Row("SELECT pk_IDFile, AufmassNr, KundenKuerzel, KundenNr, Datum, Datum2, VermesserName, AuftragsNr, Bemerkung1, Bemerkung2, Bemerkung3, Due FROM AUFMASS"));
        string cols = "Nennstaerke, BreiteDezimal, BreiteLaenge, QualitaetEinzel, QualitaetUmbenennen, StaerkeLaenge, StaerkeEingabe, LaengeCursor, LaengeVorbelegung, BlockNrDruck, BlockDruck, PartieNr, LieferscheinNr";
        // The new measurement's PARAMETER row matches template row 0 in every listed column.
        Assert.Equal(Row("SELECT " + cols + " FROM PARAMETER WHERE pk_IDFile = 0"), Row("SELECT " + cols + " FROM PARAMETER WHERE pk_IDFile = 1"));
        // Saving a new head also creates exactly one preset row for it.
        Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM VORBELEGUNG_KOPF WHERE pk_IDFile = 1"));
        Assert.StartsWith("MUELLER      1 ", Lines(sel).Single());
      });
    }

    [Fact]
    public void HeadIsRefusedWithoutKuerzelAndWithWrongDate()
    {
      TestApp.Run(app =>
      {
        Customers(app);
        FormAUFMASSSel sel = OpenList(app);
        using (new MessageBoxes("OK"))
          TestApp.Tap(sel, "btNeuesAufmass");
        FormAUFMASS f = app.formAUFMASS;
        using (MessageBoxes boxes = new MessageBoxes())
        {
          // With the Kürzel empty, Enter stays on page 1 and no dialog appears.
          TestApp.Tap(f, "btEnter");   // no Kürzel: refused without a message
          Assert.Empty(boxes.Texts);
        }
        Assert.True(Box(f, "tbKundenKuerzel").Visible);
        Box(f, "tbKundenNr").Focus();
        // Typing customer number 8 looks up and fills that customer's Kürzel.
        TestApp.Type(f, "8");           // the Kd-Nr fills the Kürzel
        Assert.Equal("HUBER", Box(f, "tbKundenKuerzel").Text);
        Clear(f, "tbDatum");
        // Without a leading zero on the day the date is refused, so two-digit days are required.
        TestApp.Type(f, "1.12.2010");
        using (MessageBoxes boxes = new MessageBoxes())
        {
          TestApp.Tap(f, "btEnter");
          Assert.Equal(new[] { "Datum muss im Format tt.mm.yyyy eingegeben werden! Z.B.: 01.12.2010" }, boxes.Texts);
        }
        Assert.True(Box(f, "tbDatum").Visible);
        Clear(f, "tbDatum");
        TestApp.Type(f, "01.12.2010");
        TestApp.Tap(f, "btEnter");
        Assert.True(Box(f, "tbBemerkung1").Visible);
        TestApp.Tap(f, "btClose");     // back to page 1
        Assert.True(Box(f, "tbKundenKuerzel").Visible);
        // Leaving from page 1 after visiting page 2 stores nothing, as the count of 0 confirms.
        TestApp.Tap(f, "btClose");     // leaves without saving
        Assert.Same(sel, app.activeForm);
        Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM AUFMASS"));
      });
    }

    [Fact]
    public void EditHeadKeepsNumberOrTakesNextOfOtherCustomer()
    {
      TestApp.Run(app =>
      {
        Customers(app);
        // The other customer already has number 4, so switching to that customer proposes 5.
        Aufmass(1, "MUELLER", 3, "05.01.2011");
        Aufmass(2, "HUBER", 4, "06.01.2011");
        FormAUFMASSSel sel = OpenList(app);
        Select(sel, "MUELLER");
        TestApp.Tap(sel, "btKopfdaten");
        FormAUFMASS f = app.formAUFMASS;
        Assert.Equal("MUELLER", Box(f, "tbKundenKuerzel").Text);
        Assert.Equal("3", Box(f, "tbAufmassNummer").Text);
        Assert.Equal("A1", Box(f, "tbAuftragsNr").Text);
        Clear(f, "tbAuftragsNr");
        TestApp.Type(f, "99");
        TestApp.Tap(f, "btEnter");
        // The first Enter moves to page 2; the second one saves.
        TestApp.Tap(f, "btEnter");
        Assert.Same(sel, app.activeForm);
        // The number stays 3 and Datum2 keeps its value; only AuftragsNr changes.
        Assert.Equal("MUELLER|3|99|2011.01.05", Row("SELECT KundenKuerzel, AufmassNr, AuftragsNr, Datum2 FROM AUFMASS WHERE pk_IDFile = 1"));
        Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM AUFMASS"));
        // Editing a head copies no parameter rows; only template row 0 exists.
        Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM PARAMETER WHERE pk_IDFile > 0"));
        // Another customer's Kürzel takes that customer's next number.
        Select(sel, "MUELLER");
        TestApp.Tap(sel, "btKopfdaten");
        Clear(f, "tbKundenKuerzel");
        TestApp.Type(f, "HUBER");
        // Typing the other Kürzel replaces the number with that customer's next one, 5.
        Assert.Equal("5", Box(f, "tbAufmassNummer").Text);
        TestApp.Tap(f, "btEnter");
        TestApp.Tap(f, "btEnter");
        // KundenNr follows the new Kürzel as well, changing from 7 to 8.
        Assert.Equal("HUBER|5|8", Row("SELECT KundenKuerzel, AufmassNr, KundenNr FROM AUFMASS WHERE pk_IDFile = 1"));
      });
    }

    [Fact]
    public void DeleteAsksTwiceAndRemovesAllRowsOfTheMeasurement()
    {
      TestApp.Run(app =>
      {
        foreach (int id in new[] { 1, 2 })
        {
          Aufmass(id, id == 1 ? "MUELLER" : "HUBER", id, "05.01.2011");
          // Each measurement gets a package, a parameter row and a preset row, so the delete can
          // be checked across all five tables.
          Package(id, 1, 0, "270, 400, 150, 1, 16200, 600000");
          Sql("INSERT INTO PARAMETER (pk_IDFile) VALUES (" + id + ")");
          Sql("INSERT INTO VORBELEGUNG_KOPF (pk_IDFile) VALUES (" + id + ")");
        }
        FormAUFMASSSel sel = OpenList(app);
        Select(sel, "MUELLER");
        // The first question is answered Yes and the second No, which must leave everything in
        // place.
        using (MessageBoxes boxes = new MessageBoxes("Yes", "No"))
        {
          TestApp.Tap(sel, "btLoeschen");
          Assert.Equal(new[] { "Aufmass: \"MUELLER\" Nr: \"1\" löschen ?", "Sind Sie sicher ?" }, boxes.Texts);
        }
        Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM AUFMASS"));
        using (new MessageBoxes("Yes", "Yes"))
          TestApp.Tap(sel, "btLoeschen");
        // Only rows with pk_IDFile 1 disappear; the rows of measurement 2 stay in every table.
        foreach (string table in new[] { "AUFMASS", "KOPF", "POS", "PARAMETER", "VORBELEGUNG_KOPF" })
        {
          Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM " + table + " WHERE pk_IDFile = 1"));
          Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM " + table + " WHERE pk_IDFile = 2"));
        }
        Assert.StartsWith("HUBER ", Lines(sel).Single());
      });
    }

    [Fact]
    public void ParametersAreSavedForMeasurementAndTemplateAndLockedOncePackagesExist()
    {
      TestApp.Run(app =>
      {
        string cols = "Nennstaerke, BreiteDezimal, BreiteLaenge, QualitaetEinzel, QualitaetUmbenennen, StaerkeLaenge, StaerkeEingabe, LaengeCursor, LaengeVorbelegung, BlockNrDruck, BlockDruck, PartieNr, LieferscheinNr";
        foreach (int id in new[] { 1, 2 })
        {
          Aufmass(id, id == 1 ? "MUELLER" : "HUBER", id, "05.01.2011");
          // Both parameter rows start as copies of template row 0.
          Sql("INSERT INTO PARAMETER (pk_IDFile, " + cols + ") SELECT " + id + ", " + cols + " FROM PARAMETER WHERE pk_IDFile = 0");
        }
        // Measurement 2 gets a head without positions. The parameters are still locked for it, as
        // the end of the test shows.
        Package(2, 1, 0);
        FormAUFMASSSel sel = OpenList(app);
        Select(sel, "MUELLER");
        // The Parameter key sits on the list's second tab.
        Tab(sel, 1);
        using (new MessageBoxes("OK"))
          TestApp.Tap(sel, "btParameter");
        FormPARAMETER p = app.formPARAMETER;
        Assert.Same(p, app.activeForm);
        CheckBox nenn = TestApp.Control<CheckBox>(p, "cbNennstaerke");
        Assert.True(nenn.Enabled);
        Assert.False(nenn.Checked);
        Assert.True(TestApp.Control<CheckBox>(p, "cbStaerkeEingabe").Checked);
        nenn.Checked = true;
        // Index 2 is stored as V, as the later row shows.
        TestApp.Control<ComboBox>(p, "cobBreiteLaenge").SelectedIndex = 2;
        Tab(p, 1);
        CheckBox partie = TestApp.Control<CheckBox>(p, "cbPartieNr");
        Assert.True(partie.Visible && !nenn.Visible);
        partie.Checked = true;
        Box(p, "tbLieferscheinNr").Focus();
        Box(p, "tbLieferscheinNr").SelectAll();
        TestApp.Type(p, "12");
        // Enter saves the settings both to measurement 1 and to template row 0.
        TestApp.Tap(p, "btEnter");
        Assert.Same(sel, app.activeForm);
        Assert.Equal("J|N|V|N|N|2|J|N|N|1|1|J|12", Row("SELECT " + cols + " FROM PARAMETER WHERE pk_IDFile = 1"));
        Assert.Equal("J|N|V|N|N|2|J|N|N|1|1|J|12", Row("SELECT " + cols + " FROM PARAMETER WHERE pk_IDFile = 0"));
        // HUBER has a package: the parameters are shown locked, with the message, and Enter saves nothing.
        Select(sel, "HUBER");
        Tab(sel, 1);            // the list opens on its first tab again
        using (MessageBoxes boxes = new MessageBoxes("OK"))
        {
          TestApp.Tap(sel, "btParameter");
          // The lock message comes only after pumping, so the test waits before reading it.
          Pump(1500);
          Assert.Equal("Parameter können nicht verändert werden, da bereits Daten im Aufmass erfasst wurden!", boxes.Texts.Last());
        }
        Assert.False(nenn.Enabled);
        Assert.False(nenn.Checked);
        TestApp.Tap(p, "btEnter");
        Assert.Same(sel, app.activeForm);
        Assert.Equal("J|N|V|N|N|2|J|N|N|1|1|J|12", Row("SELECT " + cols + " FROM PARAMETER WHERE pk_IDFile = 0"));
        // Measurement 2 still holds its unchanged copy of the template, so the template values
        // before this test were N|N|Z|…|N|0.
        Assert.Equal("N|N|Z|N|N|2|J|N|N|1|1|N|0", Row("SELECT " + cols + " FROM PARAMETER WHERE pk_IDFile = 2"));
      });
    }

    [Fact]
    public void EvaluationShowsTotalsAndEachPackage()
    {
      TestApp.Run(app =>
      {
        Aufmass(1, "MUELLER", 1, "05.01.2011");
        // Package 1 has two rows (2 + 1 pieces) and package 2 has block 1 with 4 pieces.
        // Measurement 2 exists only to show that its 9 pieces are not counted.
        Package(1, 1, 0, "270, 400, 150, 2, 32400, 1200000", "270, 400, 200, 1, 21600, 800000");
        Package(1, 2, 1, "300, 500, 250, 4, 150000, 5000000");
        Aufmass(2, "HUBER", 1, "05.01.2011");
        Package(2, 1, 0, "300, 500, 250, 9, 150000, 5000000");
        FormAUFMASSSel sel = OpenList(app);
        Select(sel, "MUELLER");
        using (new MessageBoxes("OK"))
          TestApp.Tap(sel, "btAuswertung");
        Assert.Same(app.formAUSWERTUNG, app.activeForm);
        ListView lv = TestApp.Control<ListView>(app.formAUSWERTUNG, "lvAuswertung");
        // The totals are 7 pieces, 32400 + 21600 + 150000 = 204000 millionths = 0.204 m3, and 1.2
        // + 0.8 + 5 = 7.00 m2. Package 1 alone gives 3 pieces, 0.054 m3 and 2.00 m2.
        Assert.Equal(new[] { "Auf: MUELLER|", "Nr: 1|", "Pakete: 2|", "|7 Stück", "|0.204 m3", "|7.00 m2", "---------------|",
          "|", "Pak:      1  EI|A          ", "|3 Stück", "|0.054 m3", "|2.00 m2",
          "|", "Pak:      2  EI|A          ", "Blo:      1|", "|4 Stück", "|0.150 m3", "|5.00 m2" },
          lv.Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[1].Text));
        TestApp.Tap(app.formAUSWERTUNG, "btClose");
        Assert.Same(sel, app.activeForm);
      });
    }

    [Fact]
    public void MarkTogglesAndSendWritesXmlOfMarkedMeasurements()
    {
      TestApp.Run(app =>
      {
        string dir = TestApp.Dir + "Datenaustausch/";
        // Old exports are removed first, so the file list checked below holds only this run's
        // output.
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
        Customers(app);
        Aufmass(1, "MUELLER", 1, "05.01.2011");
        Aufmass(2, "HUBER", 2, "06.01.2011");
        Package(1, 1, 0, "275, 400, 125, 1, 13750, 500000");
        Package(1, 2, 3, "300, 500, 250, 4, 150000, 5000000");
        FormAUFMASSSel sel = OpenList(app);
        Tab(sel, 2);
        using (MessageBoxes boxes = new MessageBoxes("OK", "Yes"))
        {
          TestApp.Tap(sel, "btDueSenden");
          // With nothing marked, sending stops with a notice.
          Assert.Equal("Keine Aufmasse für Übertragung markiert!", boxes.Texts.Last());
        }
        Select(sel, "MUELLER");
        Tab(sel, 2);
        using (new MessageBoxes("Yes"))
          TestApp.Tap(sel, "btDueMarkieren");
        // After confirmation, marking sets Due from 0 to 1.
        Assert.Equal(1L, Scalar("SELECT Due FROM AUFMASS WHERE pk_IDFile = 1"));
        using (MessageBoxes boxes = new MessageBoxes())
        {
          TestApp.Tap(sel, "btDueMarkieren");   // 1 -> 0 without a question
          Assert.Empty(boxes.Texts);
        }
        Assert.Equal(0L, Scalar("SELECT Due FROM AUFMASS WHERE pk_IDFile = 1"));
        using (new MessageBoxes("Yes"))
          TestApp.Tap(sel, "btDueMarkieren");
        Assert.Contains("05.01.11 m", Lines(sel).First(l => l.StartsWith("MUELLER")));
        using (MessageBoxes boxes = new MessageBoxes("OK", "Yes"))
        {
          TestApp.Tap(sel, "btDueSenden");
          // The first dialog text is not checked; the rest are the question and the completion
          // notice.
          Assert.Equal(new[] { "Aufmasse übertragen?", "Datenübertragung abgeschlossen!" }, boxes.Texts.Skip(1));
        }
        // Only the marked measurement is exported, named Kürzel_Nr.xml.
        Assert.Equal(new[] { "MUELLER_1.xml" }, Directory.GetFiles(dir).Select(Path.GetFileName));
        XmlDocument doc = new XmlDocument();
        doc.Load(dir + "MUELLER_1.xml");
        Func<string, string> x = path => doc.SelectSingleNode(path).InnerText;
        Assert.Equal("Holz Müller GmbH|Freiburg|DE123|05.01.2011|A1", x("/Aufmass/KundenName1") + "|" + x("/Aufmass/Ort") + "|" + x("/Aufmass/IDNr") + "|" + x("/Aufmass/Datum") + "|" + x("/Aufmass/AuftragsNr"));
        Assert.Equal(2, doc.SelectNodes("/Aufmass/Paket").Count);
        // The NULL block is written as 0, and Erfassungsart 1 is written as PAK.
        Assert.Equal("0|EI|PAK", x("/Aufmass/Paket[@PaketNr='1']/@BlockNr") + "|" + x("/Aufmass/Paket[1]/HolzartKuerzel") + "|" + x("/Aufmass/Paket[1]/Erfassungsart"));
        // Stored values are converted on export. Staerke 275 becomes 27.5 and Breite 125 becomes
        // 12.5, while Laenge 400 stays 400. An m3 of 13750 millionths becomes 0.014, rounded to
        // three places, and an m2 of 500000 becomes 0.50.
        Assert.Equal("27.5|400|12.5|1|0.014|0.50", string.Join("|", new[] { "Staerke", "Laenge", "Breite", "Stueck", "m3", "m2" }.Select(n => x("/Aufmass/Paket[1]/Pos[@Nr='1']/" + n))));
        Assert.Equal("3|4", x("/Aufmass/Paket[2]/@BlockNr") + "|" + x("/Aufmass/Paket[2]/Pos/Stueck"));
        // After sending, the marked measurement moves to Due 2; the unmarked one stays at 0.
        Assert.Equal("2|0", Scalar("SELECT Due FROM AUFMASS WHERE pk_IDFile = 1") + "|" + Scalar("SELECT Due FROM AUFMASS WHERE pk_IDFile = 2"));
        Assert.Contains("05.01.11 ü", Lines(sel).First(l => l.StartsWith("MUELLER")));
        Select(sel, "MUELLER");
        Tab(sel, 2);
        using (MessageBoxes boxes = new MessageBoxes("Yes"))
        {
          TestApp.Tap(sel, "btDueMarkieren");
          // A measurement already sent is marked again only after an extra question.
          Assert.Equal(new[] { "Aufmass: \"MUELLER\" Nr: \"1\" wurde bereits übertragen.\nNochmal markieren?" }, boxes.Texts);
        }
        Assert.Equal(1L, Scalar("SELECT Due FROM AUFMASS WHERE pk_IDFile = 1"));
      });
    }
  }
}
