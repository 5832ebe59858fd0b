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
    static void Sql(string sql)
    {
      new SqlCeCommand(sql, GlobalsDb.conn).ExecuteNonQuery();
    }

    static object Scalar(string sql)
    {
      return new SqlCeCommand(sql, GlobalsDb.conn).ExecuteScalar();
    }

    static void Aufmass(int id, string kuerzel, int nr, string datum, int due = 0)
    {
      Sql("INSERT INTO AUFMASS (pk_IDFile, AufmassNr, KundenKuerzel, KundenNr, Datum, Datum2, AuftragsNr, Due) VALUES (" + id + ", " + nr + ", '" + kuerzel + "', 7, '" + datum + "', '"
        + datum.Substring(6, 4) + "." + datum.Substring(3, 2) + "." + datum.Substring(0, 2) + "', 'A" + id + "', " + due + ")");
    }

    static void Package(int id, int paket, int block, params string[] pos)
    {
      Sql("INSERT INTO KOPF (pk_IDFile, pk_PaketNr, pk_BlockNr, HolzartKuerzel, QualitaetKuerzel, Erfassungsart) VALUES (" + id + ", " + paket + ", " + (block == 0 ? "NULL" : block.ToString()) + ", 'EI', 'A', 1)");
      for (int i = 0; i < pos.Length; i++)
        Sql("INSERT INTO POS (pk_IDFile, pk_PaketNr, pk_BlockNr, Nr, Staerke, Laenge, Breite, Stueck, m3, m2) VALUES (" + id + ", " + paket + ", " + (block == 0 ? "NULL" : block.ToString()) + ", " + (i + 1) + ", " + pos[i] + ")");
    }

    /// <summary>Main menu › Aufmass-Übersicht; answers the demo notice.</summary>
    static FormAUFMASSSel OpenList(myAppClass app)
    {
      using (new MessageBoxes("OK"))
        TestApp.Tap(app.formMain, "btSchnittholz");
      Assert.Same(app.formAUFMASSSel, app.activeForm);
      return app.formAUFMASSSel;
    }

    static string[] Lines(FormAUFMASSSel sel)
    {
      return TestApp.Control<ListBox>(sel, "listBox1").Items.Cast<object>().Select(o => o.ToString()).ToArray();
    }

    static void Select(FormAUFMASSSel sel, string kuerzel)
    {
      string[] lines = Lines(sel);
      TestApp.Control<ListBox>(sel, "listBox1").SelectedIndex = Array.FindIndex(lines, l => l.StartsWith(kuerzel + " "));
    }

    static void Tab(Form form, int index)
    {
      TestApp.Control<TabControl>(form, "tabControl1").SelectedIndex = index;
    }

    /// <summary>A tap on the list's header at (x, y).</summary>
    static void TapHeader(FormAUFMASSSel sel, int x, int y)
    {
      Label caption = TestApp.Control<Label>(sel, "lbCaption");
      MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x - caption.Left, y - caption.Top, 0);
      typeof(Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(caption, new object[] { e });
    }

    static void Pump(int ms)
    {
      DateTime end = DateTime.Now.AddMilliseconds(ms);
      while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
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
        TapHeader(sel, 40, 5);   // Aufmass
        Assert.Equal(new[] { "ABT         12 20.12.10 ü\nA2", "HUBER        1 01.02.11  \nA3", "MUELLER      3 05.01.11 m\nA1" }, Lines(sel));
        TapHeader(sel, 110, 5);  // Nr, ascending
        Assert.Equal(new[] { "HUBER", "MUELLER", "ABT" }, Lines(sel).Select(l => l.Split(' ')[0]));
        Assert.StartsWith(" Aufmass  |▼Nr", TestApp.Control<Label>(sel, "lbCaption").Text);
        TapHeader(sel, 150, 5);  // Datum, by Datum2
        Assert.Equal(new[] { "ABT", "MUELLER", "HUBER" }, Lines(sel).Select(l => l.Split(' ')[0]));
        TapHeader(sel, 150, 5);  // again: descending
        Assert.Equal(new[] { "HUBER", "MUELLER", "ABT" }, Lines(sel).Select(l => l.Split(' ')[0]));
        using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\MobileSchnittholz\\Aufmass"))
        {
          Assert.Equal(3, key.GetValue("sortField"));
          Assert.Equal(1, key.GetValue("sortOrder"));
        }
        TapHeader(sel, 100, 22); // second line: Auftr-Nr, ascending
        Assert.Equal(new[] { "MUELLER", "ABT", "HUBER" }, Lines(sel).Select(l => l.Split(' ')[0]));
      });
    }
  }
}
