using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Sense.Forms;
using Xunit;

// The program's state is static (myGlobals), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorvoTec.Tests
{
  /// <summary>
  /// Starts the program as Program does (new myAppClass, InitApp) on a UI thread of its own,
  /// with a fresh database and the shipped configuration, and runs a test body there.
  /// </summary>
  public static class TestApp
  {
    public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + "/";
    static readonly string ShippedConfig = File.ReadAllText(Path.Combine(Dir, "../../../../../src", myAppClass.CONFIGURATION_FILE_NAME));

    public static void Run(Action<myAppClass> body)
    {
      Exception error = null;
      Thread t = new Thread(() =>
      {
        myAppClass app = null;
        try
        {
          File.WriteAllText(Dir + myAppClass.CONFIGURATION_FILE_NAME, ShippedConfig);
          File.Delete(Dir + "Aufmass.sdf");
          myGlobals.Configuration = new myConfiguration(myAppClass.CONFIGURATION_FILE_NAME);
          myGlobals.bLicensed = false;
          app = new myAppClass();
          app.InitApp();
          Application.DoEvents();
          body(app);
        }
        catch (Exception ex) { error = ex; }
        finally
        {
          foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
          try { Sense.Db.GlobalsDb.conn.Close(); } catch { }
        }
      });
      t.SetApartmentState(ApartmentState.STA);
      t.Start();
      if (!t.Join(TimeSpan.FromMinutes(3))) throw new TimeoutException("UI thread hangs");
      if (error != null) throw new Exception("Test failed on the UI thread", error);
    }

    /// <summary>Taps the key with this name (or this character) on the form's keyboard, as a finger would.</summary>
    public static void Tap(FormKeyb form, string key)
    {
      for (ClassKeyboard kb = form.ActKeyboard; kb != null; kb = kb.parent)
        foreach (ClassKey k in kb.keys)
          if (k != null && k.X < 240 && (k.Name == key || (k.Name == null && k.Index < 0 && (k.Text1 == key || k.Text2 == key))))
          {
            TapAt(form, k.X + k.Width / 2, k.Y + k.Height / 2);
            return;
          }
      throw new ArgumentException("No key " + key + " on " + form.Name);
    }

    /// <summary>A touch at (x, y) of the 240x320 screen: mouse down and up on the keyboard surface.</summary>
    public static void TapAt(FormKeyb form, int x, int y)
    {
      Control panel = (Control)typeof(FormKeyb).GetField("keybpanel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
      MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x - panel.Left, y - panel.Top, 0);
      Invoke(panel, "OnMouseDown", e);
      Invoke(panel, "OnMouseUp", e);
      Application.DoEvents();
    }

    /// <summary>Types the text through the keyboard's character keys.</summary>
    public static void Type(FormKeyb form, string text)
    {
      foreach (char c in text) Tap(form, c.ToString());
    }

    static void Invoke(Control c, string method, EventArgs e)
    {
      c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(MouseEventArgs) }, null).Invoke(c, new object[] { e });
    }

    /// <summary>The form's control of that name.</summary>
    public static T Control<T>(Form form, string name) where T : Control
    {
      return (T)form.Controls.Find(name, true).First();
    }
  }

  /// <summary>
  /// Answers the real message boxes that open while it lives, in order, with the given button
  /// texts ("Yes", "No", "OK"), and keeps the text of each.
  /// </summary>
  public sealed class MessageBoxes : IDisposable
  {
    public readonly List<string> Texts = new List<string>();
    readonly Queue<string> answers;
    readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
    readonly HashSet<Form> seen = new HashSet<Form>();

    public MessageBoxes(params string[] answers)
    {
      this.answers = new Queue<string>(answers);
      timer.Interval = 50;
      timer.Tick += Tick;
      timer.Start();
    }

    void Tick(object sender, EventArgs e)
    {
      foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
      {
        if (f.GetType().Name != "MessageBoxForm" || !f.Visible || seen.Contains(f)) continue;
        seen.Add(f);
        Texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
        string answer = answers.Count > 0 ? answers.Dequeue() : "OK";
        Button b = f.Controls.OfType<Button>().FirstOrDefault(x => x.Text == answer) ?? f.Controls.OfType<Button>().First();
        b.PerformClick();
      }
    }

    public void Dispose()
    {
      timer.Stop();
      timer.Dispose();
    }
  }
}
