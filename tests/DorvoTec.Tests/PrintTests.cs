/*
 * Exercises printing end to end: printer setup and its test page, the printer-program settings
 * screen, and measurement printouts. Printouts are either written as RTF files under the test
 * app's My Documents folder or sent to a serial port. Rows are inserted straight into
 * GlobalsDb.conn, and settings are written and read through myGlobals.Configuration. MessageBoxes
 * either records or answers, in order, the dialogs that a tap raises. For the serial case,
 * SerialPrinter points a configured COM entry at one end of a socat pseudo-terminal pair and
 * collects the bytes from the other end, so the ESC/P output can be compared byte for byte.
 */
using System;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Sense.Db;
using Xunit;

namespace DorvoTec.Tests
{
  /// <summary>Printing: printer settings and test page, printer program, a measurement printed (issue 7).</summary>
  public class PrintTests
  {
    /// <summary>
    /// Folder where the RTF printer writes its files; tests delete the expected file first, so a
    /// file left from an earlier run cannot satisfy a read.
    /// </summary>
    static readonly string Documents = TestApp.Dir + "My Documents/";

    /// <summary>
    /// The serial printer: a pair of pseudo-terminals made by socat. The program prints to Port,
    /// and what arrives at the other end is kept.
    /// </summary>
    sealed class SerialPrinter : IDisposable
    {
      /// <summary>
      /// The process id keeps the link names apart when several test processes run at once.
      /// </summary>
      public readonly string Port = "/tmp/dorvotec-printer-" + Process.GetCurrentProcess().Id;
      readonly Process socat;
      readonly MemoryStream got = new MemoryStream();
      readonly Thread reader;

      public SerialPrinter()
      {
        // socat joins two pseudo-terminals and links them to Port and Port-out; raw with echo=0
        // passes every byte through unchanged.
        socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + Port + "-out") { UseShellExecute = false });
        // Waits up to 100 × 50 ms = 5 s for both links to appear, because socat creates them after
        // Process.Start returns.
        for (int i = 0; i < 100 && !(File.Exists(Port) && File.Exists(Port + "-out")); i++) Thread.Sleep(50);
        FileStream end = new FileStream(Port + "-out", FileMode.Open, FileAccess.Read);
        reader = new Thread(() =>
        {
          byte[] b = new byte[4096];
          int n;
          // Read returns 0 or throws IOException once socat is killed, which ends the loop. Writes
          // take the lock because Printout reads the same stream from the test thread.
          try { while ((n = end.Read(b, 0, b.Length)) > 0) lock (got) got.Write(b, 0, n); }
          catch (IOException) { }
          end.Dispose();
        });
        // As a background thread, a read that never returns cannot keep the test process alive.
        reader.IsBackground = true;
        reader.Start();
      }

      /// <summary>What arrived, once nothing more comes.</summary>
      public string Printout()
      {
        // Polls every 100 ms, up to 50 times (5 s). It stops once the length is non-zero and the
        // same on two polls in a row, for example 120 bytes followed by 120 bytes.
        long last = -1;
        for (int i = 0; i < 50; i++)
        {
          Thread.Sleep(100);
          lock (got) { if (got.Length > 0 && got.Length == last) break; last = got.Length; }
        }
        // Code page 850 turns the printer's single-byte umlauts back into the characters that the
        // expected strings use.
        lock (got) return Encoding.GetEncoding(850).GetString(got.ToArray());
      }

      public void Dispose()
      {
        // Killing socat closes the read end, so the reader thread ends. Join waits at most 2 s
        // before the link files are removed.
        socat.Kill();
        socat.WaitForExit();
        reader.Join(2000);
        File.Delete(Port);
        File.Delete(Port + "-out");
      }
    }

    static void Sql(string sql)
    {
      new SqlCeCommand(sql, GlobalsDb.conn).ExecuteNonQuery();
    }

    static void Set(string section, string element, string value)
    {
      myGlobals.Configuration.Write(section, element, value);
    }

    static string Get(string section, string element)
    {
      return myGlobals.Configuration.Read(section, element);
    }

    /// <summary>Main menu › Einstellungen › the key.</summary>
    static void OpenSetup(myAppClass app, string key)
    {
      TestApp.Tap(app.formMain, "btEinstellungen");
      TestApp.Tap(app.formSETUP, key);
    }

    static void Choose(Form f, string combo, string item)
    {
      // Setting SelectedItem raises the combo's selection events, just as a pick on screen would.
      TestApp.Control<ComboBox>(f, combo).SelectedItem = item;
    }

    static string[] TestPrint(FormPRINTER f)
    {
      // Constructed without answers, MessageBoxes only records the texts of the dialogs that the
      // tap raises.
      using (MessageBoxes boxes = new MessageBoxes())
      {
        TestApp.Tap(f, "btTestprint");
        return boxes.Texts.ToArray();
      }
    }

    /// <summary>Aufmass-Übersicht › the customer's measurement › tab Param/Druck/Sich › Drucken.</summary>
    static FormPRINT OpenPrint(myAppClass app, string kunde)
    {
      using (new MessageBoxes("OK"))
        TestApp.Tap(app.formMain, "btSchnittholz");
      FormAUFMASSSel sel = app.formAUFMASSSel;
      ListBox list = TestApp.Control<ListBox>(sel, "listBox1");
      // First throws if no list entry contains the customer's abbreviation, which fails the test
      // early.
      list.SelectedIndex = Enumerable.Range(0, list.Items.Count).First(i => list.Items[i].ToString().Contains(kunde));
      TestApp.Control<TabControl>(sel, "tabControl1").SelectedIndex = 1;
      using (new MessageBoxes("OK"))
        TestApp.Tap(sel, "btDrucken");
      Assert.Same(app.formPRINT, app.activeForm);
      return app.formPRINT;
    }

    static void Print(FormPRINT f)
    {
      using (MessageBoxes boxes = new MessageBoxes())
      {
        TestApp.Tap(f, "btDrucken");
        // A print counts as successful only if the finish message is the one and only dialog
        // shown.
        Assert.Equal(new[] { "Ausdruck fertiggestellt." }, boxes.Texts);
      }
    }

    /// <summary>HUBER 1 with package 1 (widths 25 and 26.2 cm), MAIER 1 with package 7; HUBER's printout file is removed.</summary>
    static void TwoMeasurements()
    {
      // Both measurements have AufmassNr 1, so the HUBER printout is named HUBER_1.rtf.
      Sql("INSERT INTO AUFMASS (pk_IDFile, AufmassNr, KundenKuerzel, Datum, Datum2, Due) VALUES (1, 1, 'HUBER', '05.03.2024', '2024.03.05', 0), (2, 1, 'MAIER', '06.03.2024', '2024.03.06', 0)");
      Sql("INSERT INTO PARAMETER (pk_IDFile, Nennstaerke, QualitaetEinzel, PartieNr, LieferscheinNr) VALUES (1, 'N', 'N', 'N', 0), (2, 'N', 'N', 'N', 0)");
      Sql("INSERT INTO KOPF (pk_IDFile, pk_PaketNr, HolzartKuerzel, Erfassungsart) VALUES (1, 1, 'FI', 1), (2, 7, 'KI', 1)");
      // Each m3 value is Staerke × Laenge × Breite / 1000, for example 250 × 400 × 262 / 1000 =
      // 26200. The widths 250 and 262 print as 25 and 26.2 cm.
      Sql("INSERT INTO POS (pk_IDFile, pk_PaketNr, Nr, Staerke, Laenge, Breite, m3) VALUES (1, 1, 1, 250, 400, 250, 25000), (1, 1, 2, 250, 400, 262, 26200), (2, 7, 1, 250, 400, 300, 30000)");
      File.Delete(Documents + "HUBER_1.rtf");
    }

    [Fact]
    public void TestPageThroughRtfFileAndSerialPrinter()
    {
      TestApp.Run(app =>
      {
        File.Delete(Documents + "Testausdruck.rtf");
        OpenSetup(app, "btDrucker");
        FormPRINTER f = app.formPRINTER;
        Assert.Same(f, app.activeForm);
        // The shipped printer is the RTF file; port and baud don't apply to it.
        Assert.Equal("RTF-Datei", TestApp.Control<ComboBox>(f, "cbPrinter").Text);
        Assert.False(TestApp.Control<ComboBox>(f, "cbPort").Visible);
        Assert.Equal(new[] { "Ausdruck fertiggestellt." }, TestPrint(f));
        string rtf = File.ReadAllText(Documents + "Testausdruck.rtf");
        // \'e4 and the following items are RTF hex escapes for the umlauts and ß. Each line ends
        // in \par, and the page ends in \page before the closing brace.
        Assert.StartsWith(@"{\rtf1", rtf);
        Assert.Contains(@"{\fs32 Mobile Schnittholzerfassung}\par", rtf);
        Assert.Contains(@"{\b Version: " + myGlobals.Version + @"}\par", rtf);
        Assert.Contains(@"\'e4\'f6\'fc\'c4\'d6\'dc\'df\par", rtf);
        Assert.EndsWith(@"\page" + "\r\n}", rtf);

        // The serial printer on COM1:, whose device is the pseudo-terminal.
        using (SerialPrinter printer = new SerialPrinter())
        {
          // The COM1 entry in the printer section names the device that "COM1:" opens, here the
          // pseudo-terminal.
          Set(myConfiguration._DRUCKER, "COM1", printer.Port);
          Choose(f, "cbPrinter", "ESC/P seriell");
          Assert.True(TestApp.Control<ComboBox>(f, "cbPort").Visible);
          Choose(f, "cbPort", "COM1:");
          Choose(f, "cbBaud", "19200");
          Assert.Equal(new[] { "Ausdruck fertiggestellt." }, TestPrint(f));
          string text = printer.Printout();
          // The ESC/P codes are ESC @ (reset), SI (0x0f, condensed), ESC W1/W0 (double width on
          // and off) and ESC E/F (bold on and off). "\x1b" + "E" is split because C# would read
          // \x1bE as a single character, U+01BE.
          Assert.StartsWith("\x1b@\x0f\x1bW1Mobile Schnittholzerfassung\x1bW0\r\n\r\n\x1b" + "EVersion: " + myGlobals.Version + "\x1b" + "F\r\n", text);
          Assert.Contains("\r\nabcdefghijklmnopqrstuvwxyz\r\n", text);
          // The page closes with a form feed, \f.
          Assert.EndsWith("\r\näöüÄÖÜß\r\n+-*/@.,:;_!\"%&()?\r\n\f", text);
        }

        // Enter keeps the choice.
        TestApp.Tap(f, "btEnter");
        Assert.Same(app.formSETUP, app.activeForm);
        Assert.Equal("ESC/P seriell", Get(myConfiguration._DRUCKER, myConfiguration.Drucker));
        Assert.Equal("COM1:", Get(myConfiguration._DRUCKER, myConfiguration.Schnittstelle));
        Assert.Equal("19200", Get(myConfiguration._DRUCKER, myConfiguration.Baud));
      });
    }

    [Fact]
    public void PortThatCannotBeOpenedIsReportedAndNothingPrints()
    {
      TestApp.Run(app =>
      {
        // COM2 points to a path that does not exist, so opening the port fails.
        Set(myConfiguration._DRUCKER, "COM2", "/tmp/dorvotec-no-such-printer");
        OpenSetup(app, "btDrucker");
        FormPRINTER f = app.formPRINTER;
        Choose(f, "cbPrinter", "ESC/P seriell");
        Choose(f, "cbPort", "COM2:");
        Choose(f, "cbBaud", "9600");
        // The message names the device path after a newline.
        Assert.Equal(new[] { "Drucker kann nicht geöffnet werden:\n/tmp/dorvotec-no-such-printer" }, TestPrint(f));
        // The info text is gone, and the screen stays.
        Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), x => x.Visible && x.Controls.OfType<Label>().Any(l => l.Text == "Ausdruck läuft..."));
        Assert.Same(f, app.activeForm);
      });
    }

    [Fact]
    public void EmptyLinesPerPageFailsTheTestPageAndEnterStillSaves()
    {
      TestApp.Run(app =>
      {
        // An empty lines-per-page value makes the test page end in the generic error, yet the
        // printer form still saves on Enter.
        Set(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.ZeilenProSeite, "");
        OpenSetup(app, "btDrucker");
        FormPRINTER f = app.formPRINTER;
        Assert.Equal(new[] { "Fehler beim Ausdruck!" }, TestPrint(f));
        Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), x => x.Visible && x.Controls.OfType<Label>().Any(l => l.Text == "Ausdruck läuft..."));
        Choose(f, "cbBaud", "4800");
        TestApp.Tap(f, "btEnter");
        Assert.Same(app.formSETUP, app.activeForm);
        Assert.Equal("4800", Get(myConfiguration._DRUCKER, myConfiguration.Baud));
      });
    }

    [Fact]
    public void PrinterProgramSavesLayoutAndTexts()
    {
      TestApp.Run(app =>
      {
        OpenSetup(app, "btDruckerProgramm");
        FormPRINTERPROGRAMM f = app.formPRINTERPROGRAMM;
        Assert.Same(f, app.activeForm);
        Assert.Equal("72", TestApp.Control<ComboBox>(f, "cbZeilenProSeite").Text);
        Choose(f, "cbZeilenProSeite", "40");
        Choose(f, "cobDruckform_Paketsumme", "2");
        TestApp.Control<CheckBox>(f, "cbAdressdatei").Checked = true;
        // Tab 2 holds the header text boxes; focusing tbKopf1_1 sends the typed keys there.
        TestApp.Control<TabControl>(f, "tabControl1").SelectedIndex = 2;
        TestApp.Control<TextBox>(f, "tbKopf1_1").Focus();
        TestApp.Type(f, "saege");
        TestApp.Tap(f, "btEnter");
        Assert.Same(app.formSETUP, app.activeForm);
        Assert.Equal("40", Get(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.ZeilenProSeite));
        Assert.Equal("2", Get(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Druckform_Paketsumme));
        // A ticked checkbox is stored as "J".
        Assert.Equal("J", Get(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Adressdatei));
        Assert.Equal("saege", Get(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf1_1));
        // Esc leaves without saving.
        TestApp.Tap(app.formSETUP, "btDruckerProgramm");
        Choose(f, "cbZeilenProSeite", "50");
        TestApp.Tap(f, "btClose");
        Assert.Equal("40", Get(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.ZeilenProSeite));
      });
    }

    [Fact]
    public void MeasurementPrintsOverTwoPagesWithSummary()
    {
      TestApp.Run(app =>
      {
        // Forty lines a page is small enough that the second package has to go to page two.
        Set(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.ZeilenProSeite, "40");
        Set(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf1_1, "Saegewerk Tann");
        Set(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Fuss1_1, "Fusszeile 1");
        Sql("INSERT INTO AUFMASS (pk_IDFile, AufmassNr, KundenKuerzel, KundenNr, Datum, Datum2, AuftragsNr, Due) VALUES (1, 12, 'MUELLER', 7, '05.03.2024', '2024.03.05', 'A1', 0)");
        Sql("INSERT INTO PARAMETER (pk_IDFile, Nennstaerke, QualitaetEinzel, PartieNr, LieferscheinNr) VALUES (1, 'N', 'N', 'N', 0)");
        // Package 1: 15 lengths, one line each; package 2: 10 lengths, which don't fit below it.
        long total = 0;
        for (int paket = 1; paket <= 2; paket++)
        {
          Sql("INSERT INTO KOPF (pk_IDFile, pk_PaketNr, HolzartKuerzel, Erfassungsart) VALUES (1, " + paket + ", 'EI', 1)");
          for (int i = 0; i < (paket == 1 ? 15 : 10); i++)
          {
            // m3 = Laenge × 200 × 250 / 1000 = Laenge × 50. Package 1 sums to 4050 × 50 = 202500
            // and package 2 to 2450 × 50 = 122500, so total is 325000, printed from 0.325.
            long laenge = 200 + 10 * i, m3 = laenge * 200 * 250 / 1000;
            total += m3;
            Sql("INSERT INTO POS (pk_IDFile, pk_PaketNr, Nr, Staerke, Laenge, Breite, m3) VALUES (1, " + paket + ", " + (i + 1) + ", 250, " + laenge + ", 200, " + m3 + ")");
          }
        }
        File.Delete(Documents + "MUELLER_12.rtf");

        FormPRINT f = OpenPrint(app, "MUELLER");
        Choose(f, "cobKopf", "1");
        Choose(f, "cobFuss", "1");
        Print(f);
        Assert.Same(app.formAUFMASSSel, app.activeForm);
        Assert.Equal("1", Get(myConfiguration._DRUCKEN, myConfiguration.Kopf));

        // Removing the {\b ...} wrappers leaves plain text. Splitting on \page gives one piece per
        // page.
        string[] pages = Regex.Replace(File.ReadAllText(Documents + "MUELLER_12.rtf"), @"\{\\b (.*?)\}", "$1").Split(new[] { "\\page\r\n" }, StringSplitOptions.None);
        Assert.Equal(2, pages.Length);
        foreach (string page in pages)
        {
          string[] lines = page.Split(new[] { "\\par\r\n" }, StringSplitOptions.None);
          // Splitting on \par gives one more piece than there are lines, so 40 lines allow 41
          // pieces.
          Assert.True(lines.Length <= 41, lines.Length + " lines");
          // The header line from Kopf1_1 has to be among the first two lines of each page.
          Assert.Contains(lines.Take(2), l => l.EndsWith("Saegewerk Tann"));
          // The footer is the third piece from the end of each page.
          Assert.Equal("Fusszeile 1", lines[lines.Length - 3]);
        }
        Assert.Contains("A U F M A S S L I S T E", pages[0]);
        Assert.Contains("Seite   1", pages[0]);
        Assert.Contains("Paket: 1      EI", pages[0]);
        Assert.DoesNotContain("Paket: 2", pages[0]);
        Assert.Contains("Seite   2", pages[1]);
        Assert.Contains("Paket: 2      EI", pages[1]);
        Assert.Contains("Z U S A M M E N S T E L L U N G", pages[1]);
        // Staerke 250 shows up as 25 mm in the summary row for EI, with the same rounded total as
        // the Gesamt line.
        Assert.Matches(@"EI +25 mm +" + Regex.Escape(myGlobals.GetRoundedStringValueM3(total / 1e6)), pages[1]);
        Assert.Matches(@"Gesamt: +" + Regex.Escape(myGlobals.GetRoundedStringValueM3(total / 1e6)), pages[1]);
      });
    }

    [Fact]
    public void CopiesFollowOnNewPagesOfTheRtfFileWithTheWidthSumRounded()
    {
      TestApp.Run(app =>
      {
        // Druckform_Paketsumme "2" makes the package print its width sum line.
        Set(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Druckform_Paketsumme, "2");
        TwoMeasurements();
        FormPRINT f = OpenPrint(app, "HUBER");
        Choose(f, "cobExemplare", "2");
        Print(f);
        // Commas become dots so the decimal separator of the current culture does not affect the
        // asserts.
        string rtf = File.ReadAllText(Documents + "HUBER_1.rtf").Replace(',', '.');
        Assert.StartsWith(@"{\rtf1", rtf);
        Assert.EndsWith("}", rtf);
        string[] copies = rtf.Split(new[] { "\\page\r\n" }, StringSplitOptions.None);
        // Two copies give exactly two pieces, so each copy takes one page, and the file holds a
        // single RTF document.
        Assert.Equal(2, copies.Length);
        foreach (string copy in copies)
        {
          Assert.Contains("A U F M A S S L I S T E", copy);
          // 25 + 26.2 = 51.2 cm. The bracketed 25.6 cm is 51.2 / 2.
          Assert.Contains("Gesamtbreite: 51.2 cm (25.6 cm)", copy);
        }
      });
    }

    [Fact]
    public void EmptyLinesPerPageFailsTheMeasurementPrint()
    {
      TestApp.Run(app =>
      {
        Set(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.ZeilenProSeite, "");
        TwoMeasurements();
        FormPRINT f = OpenPrint(app, "HUBER");
        using (MessageBoxes boxes = new MessageBoxes())
        {
          TestApp.Tap(f, "btDrucken");
          Assert.Equal(new[] { "Fehler beim Ausdruck!" }, boxes.Texts);
        }
        // After the failure the "Ausdruck wird vorbereitet..." label is gone and the print screen
        // stays active.
        Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), x => x.Visible && x.Controls.OfType<Label>().Any(l => l.Text == "Ausdruck wird vorbereitet..."));
        Assert.Same(f, app.activeForm);
      });
    }

    [Fact]
    public void PiecesCaptureAverageWidthIsPrintedInCm()
    {
      TestApp.Run(app =>
      {
        Sql("INSERT INTO AUFMASS (pk_IDFile, AufmassNr, KundenKuerzel, Datum, Datum2, Due) VALUES (1, 3, 'BAUER', '05.03.2024', '2024.03.05', 0)");
        Sql("INSERT INTO PARAMETER (pk_IDFile, Nennstaerke, QualitaetEinzel, PartieNr, LieferscheinNr) VALUES (1, 'N', 'N', 'N', 0)");
        Sql("INSERT INTO KOPF (pk_IDFile, pk_PaketNr, HolzartKuerzel, Erfassungsart) VALUES (1, 1, 'FI', 6)");
        // Widths 120 and 150 mm, 10 and 5 pieces.
        Sql("INSERT INTO POS (pk_IDFile, pk_PaketNr, Nr, Staerke, Laenge, Breite, Stueck, m3) VALUES (1, 1, 1, 250, 400, 120, 10, 120000), (1, 1, 2, 250, 400, 150, 5, 75000)");
        File.Delete(Documents + "BAUER_3.rtf");
        Print(OpenPrint(app, "BAUER"));
        string rtf = File.ReadAllText(Documents + "BAUER_3.rtf").Replace(',', '.');
        // \'fc is the RTF escape for ü in "Stück".
        Assert.Contains(@"St\'fcck: 15     Durchschnittsbreite: 13.5 cm", rtf);
      });
    }

    [Fact]
    public void NoPackageTickedPrintsNoneOfAnotherMeasurement()
    {
      TestApp.Run(app =>
      {
        // With AllesDrucken "N", only the ticked packages of the list view are printed.
        Set(myConfiguration._DRUCKEN, myConfiguration.AllesDrucken, "N");
        TwoMeasurements();
        FormPRINT f = OpenPrint(app, "HUBER");
        foreach (ListViewItem item in TestApp.Control<ListView>(f, "listView").Items) item.Checked = false;
        Print(f);
        string rtf = File.ReadAllText(Documents + "HUBER_1.rtf");
        Assert.Contains("A U F M A S S L I S T E", rtf);
        // With every package unticked, the list header still prints, but neither HUBER's package
        // nor MAIER's package 7 appears.
        Assert.DoesNotContain("Paket:", rtf);
      });
    }
  }
}
