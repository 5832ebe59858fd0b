/*
 * Checks the master-data screens and the XML transfer. Entries typed on the list and customer
 * forms have to land in their SQL CE tables, a number already in use is refused, and the customer
 * list sorts, remembers its order and deletes. Sending and then receiving Stammdaten.xml has to
 * restore all seven tables. Rows flattens a query into "value|value|" strings so whole tables
 * compare as lists, and Snapshot takes one such list per table in a fixed order. MessageBoxes
 * answers the dialogs in order, and the transfer tests check the last text shown.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DorvoTec.Tests
{
  public class StammdatenTests
  {
    /// <summary>
    /// Snapshot compares these tables, each read in a fixed order.
    /// </summary>
    static readonly string[] Tables = { "HOLZSORTE", "ZUSATZ", "QUALITAET", "EINZELQUALITAET", "HOLZART", "VERMESSER", "KUNDE" };

    /// <summary>Main menu › Stammdaten, the demo notice answered.</summary>
    static void OpenStammdaten(myAppClass app)
    {
      // The demo notice that the Stammdaten button raises is answered with "OK".
      using (new MessageBoxes("OK"))
        TestApp.Tap(app.formMain, "btStammdaten");
      Assert.Same(app.formSTAMMDATEN, app.activeForm);
    }

    static List<string> Rows(string sql)
    {
      List<string> rows = new List<string>();
      using (SqlCeDataReader r = new SqlCeCommand(sql, Sense.Db.GlobalsDb.conn).ExecuteReader())
        while (r.Read())
        {
          string s = "";
          for (int i = 0; i < r.FieldCount; i++)
            if (r.GetName(i) != "identity_id") s += Convert.ToString(r.GetValue(i)) + "|";
          rows.Add(s);
        }
      return rows;
    }

    static void Exec(string sql)
    {
      new SqlCeCommand(sql, Sense.Db.GlobalsDb.conn).ExecuteNonQuery();
    }

    [Fact]
    public void ListEntryIsSavedAndAUsedNrRefused()
    {
      TestApp.Run(app =>
      {
        OpenStammdaten(app);
        TestApp.Tap(app.formSTAMMDATEN, "btHolzsorte");
        FormSTAMMDATENPOS f = app.formSTAMMDATENPOS;
        Assert.Same(f, app.activeForm);
        TextBox nr = TestApp.Control<TextBox>(f, "tbtk_ID");
        // The form proposes 1, the next free number in the empty table.
        Assert.Equal("1", nr.Text);
        TestApp.Tap(f, "btTab");
        TestApp.Type(f, "fi");
        TestApp.Tap(f, "btTab");
        TestApp.Type(f, "fichte");
        TestApp.Tap(f, "btEnter");
        Assert.Equal(new[] { "1|fi|fichte|" }, Rows("SELECT tk_HolzsorteID, Kuerzel, Bezeichnung FROM HOLZSORTE"));
        // After saving, the number moves on to 2 and lbPrev1_2 shows the abbreviation just saved.
        Assert.Equal("2", nr.Text);
        Assert.Equal("fi", TestApp.Control<Label>(f, "lbPrev1_2").Text);

        // Nr 1 is taken: refused with its message, nothing saved.
        TestApp.Tap(f, "btDel");
        TestApp.Type(f, "1");
        TestApp.Tap(f, "btTab");
        TestApp.Type(f, "ta");
        using (MessageBoxes boxes = new MessageBoxes())
        {
          TestApp.Tap(f, "btEnter");
          Assert.Equal(new[] { "Nummer existiert bereits!" }, boxes.Texts);
        }
        // The refused entry adds no row, so HOLZSORTE still holds only "fi".
        Assert.Single(Rows("SELECT * FROM HOLZSORTE"));
        TestApp.Tap(f, "btClose");
        Assert.Same(app.formSTAMMDATEN, app.activeForm);
      });
    }

    [Fact]
    public void CustomerIsSavedListedSortedAndDeleted()
    {
      // The list starts sorted by Kürzel, ascending, as on a device without the registry key.
      Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"Software\MobileSchnittholz\Kunde", false);
      TestApp.Run(app =>
      {
        OpenStammdaten(app);
        TestApp.Tap(app.formSTAMMDATEN, "btKunden");
        FormKUNDENSel sel = app.formKUNDENSel;
        TestApp.Tap(sel, "btNeu");
        FormKUNDEN f = app.formKUNDEN;
        Assert.Same(f, app.activeForm);
        TextBox nr = TestApp.Control<TextBox>(f, "tbKundenNr");
        Assert.Equal("1", nr.Text);
        // Keys typed on the opened form go to Name1; the stored rows show Kuerzel filled from it
        // ("zeta holz" and "holzhandel").
        TestApp.Type(f, "zeta holz");
        TestApp.Tap(f, "btEnter");
        // A customer sorted before the first one: Enter still leads to a blank entry.
        TestApp.Type(f, "holzhandel nord");
        TestApp.Tap(f, "btEnter");
        Assert.Equal("3", nr.Text);
        Assert.Equal("", TestApp.Control<TextBox>(f, "tbName1").Text);
        Assert.Equal(new[] { "zeta holz|1|zeta holz|", "holzhandel nord|2|holzhandel|" }, Rows("SELECT Name1, KundenNr, Kuerzel FROM KUNDE"));
        TestApp.Tap(f, "btClose");
        Assert.Same(sel, app.activeForm);
        ListBox list = TestApp.Control<ListBox>(sel, "listBox1");
        // Each list item is Kuerzel padded right to 11 characters, the number padded left to 10, a
        // newline, and Name1.
        string zeta = "zeta holz".PadRight(11) + "1".PadLeft(10) + "\nzeta holz", handel = "holzhandel " + "2".PadLeft(10) + "\nholzhandel nord";
        // Ascending by Kuerzel puts "holzhandel" ahead of "zeta holz".
        Assert.Equal(new object[] { handel, zeta }, list.Items.Cast<object>());
        // A tap on the KundenNr header sorts by number; the order is kept in the registry.
        Label caption = TestApp.Control<Label>(sel, "lbCaption");
        // OnMouseUp is protected, so reflection invokes it at x = 100, y = 10 on the caption,
        // which falls on the KundenNr header.
        typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(caption, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 100, 10, 0) });
        Assert.Equal(new object[] { zeta, handel }, list.Items.Cast<object>());
        // The new order is stored as sortField 2 under the Kunde registry key.
        using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\MobileSchnittholz\Kunde"))
          Assert.Equal(2, key.GetValue("sortField"));

        list.SelectedIndex = 1;
        // Both confirmation dialogs are answered "Yes", and the asserts check their texts.
        using (MessageBoxes boxes = new MessageBoxes("Yes", "Yes"))
        {
          TestApp.Tap(sel, "btLoeschen");
          Assert.Equal(new[] { "Kunde mit KundenNr = \"2\" löschen ?", "Sind Sie sicher ?" }, boxes.Texts);
        }
        Assert.Equal(new[] { "zeta holz|1|zeta holz|" }, Rows("SELECT Name1, KundenNr, Kuerzel FROM KUNDE"));
        Assert.Equal(new object[] { zeta }, list.Items.Cast<object>());
      });
    }

    [Fact]
    public void SendThenReceiveBringsBackTheSameRows()
    {
      TestApp.Run(app =>
      {
        Exec("INSERT INTO HOLZSORTE (tk_HolzsorteID, Kuerzel, Bezeichnung) VALUES (1, 'FI', 'Fichte')");
        Exec("INSERT INTO HOLZSORTE (tk_HolzsorteID, Kuerzel, Bezeichnung) VALUES (2, 'TA', NULL)");
        Exec("INSERT INTO ZUSATZ (tk_ZusatzID, Kuerzel, Bezeichnung) VALUES (3, 'S', 'sägefallend')");
        Exec("INSERT INTO QUALITAET (tk_QualitaetID, Kuerzel, Bezeichnung) VALUES (1, 'A', 'Qualität A')");
        Exec("INSERT INTO EINZELQUALITAET (tk_EinzelqualitaetID, Bezeichnung) VALUES (7, 'B/C')");
        Exec("INSERT INTO HOLZART (tk_HolzartID, Kuerzel, Bezeichnung) VALUES (1, 'BR', 'Bretter')");
        // 110 surveyors: the import backs the database up into TempDB after 101 rows.
        for (int i = 1; i <= 110; i++) Exec("INSERT INTO VERMESSER (tk_VermesserID, Name) VALUES (" + i + ", 'Vermesser " + i + "')");
        Exec("INSERT INTO KUNDE (Name1, Name2, KundenNr, Kuerzel, Strasse, Land, PLZ, Ort, TelefonNr, UStNr) " +
             "VALUES ('Sägewerk Nord', NULL, 12, 'SAEGE', 'Waldweg 1', 'DE', '12345', 'Holzhausen', '0123 456', 'DE123')");
        Dictionary<string, List<string>> before = Snapshot();
        // The old export file and TempDB are removed so the later checks only see what this send
        // and receive produced.
        File.Delete(app.STAMMDATEN_FILE_PATH);
        string tempDb = app.DIRECTORY_PATH + "TempDB";
        if (Directory.Exists(tempDb)) Directory.Delete(tempDb, true);

        OpenStammdaten(app);
        // "Yes" confirms the transfer; the two "OK" answers close the following messages.
        using (MessageBoxes boxes = new MessageBoxes("Yes", "OK", "OK"))
        {
          TestApp.Tap(app.formSTAMMDATEN, "btStammdatenSenden");
          Assert.Equal("Datenübertragung abgeschlossen!", boxes.Texts[boxes.Texts.Count - 1]);
        }
        Assert.True(File.Exists(app.STAMMDATEN_FILE_PATH));

        // Changes made after sending are replaced by the received file.
        Exec("DELETE FROM KUNDE");
        Exec("UPDATE HOLZSORTE SET Kuerzel = 'XX'");
        Exec("INSERT INTO VERMESSER (tk_VermesserID, Name) VALUES (111, 'Maier')");
        using (MessageBoxes boxes = new MessageBoxes("Yes", "OK", "OK"))
        {
          TestApp.Tap(app.formSTAMMDATEN, "btStammdatenEmpfangen");
          Assert.Equal("Datenübertragung abgeschlossen!", boxes.Texts[boxes.Texts.Count - 1]);
        }
        Assert.Equal(before, Snapshot());
        // A successful receive deletes Stammdaten.xml and leaves a copy of Aufmass.sdf in TempDB.
        Assert.False(File.Exists(app.STAMMDATEN_FILE_PATH));
        Assert.True(File.Exists(tempDb + "\\Aufmass.sdf"));
        Directory.Delete(tempDb, true);
      });
    }

    static Dictionary<string, List<string>> Snapshot()
    {
      Dictionary<string, List<string>> d = new Dictionary<string, List<string>>();
      foreach (string t in Tables)
        d[t] = Rows("SELECT * FROM " + t + (t == "KUNDE" ? " ORDER BY KundenNr" : " ORDER BY 2"));
      return d;
    }

    [Fact]
    public void ReceiveWithoutFileOrFromABrokenFile()
    {
      TestApp.Run(app =>
      {
        Exec("INSERT INTO VERMESSER (tk_VermesserID, Name) VALUES (1, 'Huber')");
        File.Delete(app.STAMMDATEN_FILE_PATH);
        OpenStammdaten(app);
        using (MessageBoxes boxes = new MessageBoxes("Yes", "OK", "OK"))
        {
          TestApp.Tap(app.formSTAMMDATEN, "btStammdatenEmpfangen");
          Assert.Equal("Stammdaten.xml wurde nicht gefunden!", boxes.Texts[boxes.Texts.Count - 1]);
        }
        // Without a file nothing changes: VERMESSER still holds its single row.
        Assert.Single(Rows("SELECT * FROM VERMESSER"));

        // An unreadable file is reported as a failed transfer and kept for another attempt.
        File.WriteAllText(app.STAMMDATEN_FILE_PATH, "<Stammdaten><VERMESSER><tk_Vermesser");
        using (MessageBoxes boxes = new MessageBoxes("Yes", "OK", "OK"))
        {
          TestApp.Tap(app.formSTAMMDATEN, "btStammdatenEmpfangen");
          Assert.Equal("Fehler bei Datenübertragung!", boxes.Texts[boxes.Texts.Count - 1]);
        }
        Assert.True(File.Exists(app.STAMMDATEN_FILE_PATH));

        // A file whose last customer ends after Name1 aborts the import: that is a failure too.
        File.WriteAllText(app.STAMMDATEN_FILE_PATH, "<Stammdaten><VERMESSER><tk_VermesserID>1</tk_VermesserID><Name>Huber</Name></VERMESSER>"
                          + "<KUNDE><KundenNr>12</KundenNr><Name1>Sägewerk Nord</Name1></KUNDE></Stammdaten>");
        using (MessageBoxes boxes = new MessageBoxes("Yes", "OK", "OK"))
        {
          TestApp.Tap(app.formSTAMMDATEN, "btStammdatenEmpfangen");
          Assert.Equal("Fehler bei Datenübertragung!", boxes.Texts[boxes.Texts.Count - 1]);
        }
        Assert.True(File.Exists(app.STAMMDATEN_FILE_PATH));
        // The kept file is removed so it does not affect other tests.
        File.Delete(app.STAMMDATEN_FILE_PATH);
      });
    }
  }
}
