/*
 * Tests of the program's start and its first menus. Each test except one runs its body on the UI
 * thread that TestApp.Run prepares, taps keys on the touch keyboard, and checks which form
 * myAppClass reports as active. MessageBoxes answers and records the message boxes that open in
 * between. The remaining test starts the executable as a separate process in a copied folder, so a
 * broken configuration file never touches the shared test folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DorvoTec.Tests
{
  public class StartTests
  {
    [Fact]
    public void StartShowsMainMenuWithTitle()
    {
      TestApp.Run(app =>
      {
        // After InitApp, the new instance must be the global application and the main menu its
        // active, visible form.
        Assert.Same(myGlobals.theApp, app);
        Assert.Same(app.formMain, app.activeForm);
        Assert.True(app.formMain.Visible);
        // The title label joins the fixed caption and the version with a newline, so a new version
        // needs no change here.
        Assert.Equal("Schnittholzerfassung\nV" + myGlobals.Version, TestApp.Control<Label>(app.formMain, "lbTitle").Text);
      });
    }

    [Fact]
    public void StartWithAnUnreadableConfigurationFileStillRuns()
    {
      // A folder named by a new GUID keeps runs apart, and the finally block can delete it whole.
      string dir = Path.Combine(Path.GetTempPath(), "DorvoTecStartTests", Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(dir);
      try
      {
        // Copies the built program's files, then overwrites the configuration with text that isn't
        // complete XML.
        foreach (string f in Directory.GetFiles(TestApp.Dir)) File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
        File.WriteAllText(Path.Combine(dir, myAppClass.CONFIGURATION_FILE_NAME), "<Konfig>");
        // The program starts in the copied folder, so it reads the broken configuration there.
        ProcessStartInfo start = new ProcessStartInfo("mono", "DorvoTec.exe") { WorkingDirectory = dir, UseShellExecute = false };
        using (Process p = Process.Start(start))
        {
          // Success is the process still running after ten seconds, since an early exit makes
          // WaitForExit return true. The kill ends the running program before its folder is
          // deleted.
          bool ended = p.WaitForExit(10000);
          if (!ended) p.Kill();
          Assert.False(ended, "The program ended at its start");
        }
      }
      finally
      {
        Directory.Delete(dir, true);
      }
    }

    [Fact]
    public void MainMenuKeysOpenTheirScreens()
    {
      TestApp.Run(app =>
      {
        // Info opens the system info screen and hides the main menu.
        TestApp.Tap(app.formMain, "btInfo");
        Assert.Same(app.formSYSTEMINFO, app.activeForm);
        Assert.False(app.formMain.Visible);
        // While the demo period runs, its notice shows and the screens open.
        app.SwitchToForm(app.formMain);
        using (MessageBoxes boxes = new MessageBoxes())
        {
          // Schnittholz runs the demo check, which shows exactly one notice; without a
          // MessageBoxes, that modal box would hold the UI thread.
          TestApp.Tap(app.formMain, "btSchnittholz");
          Assert.Single(boxes.Texts);
        }
        Assert.Same(app.formAUFMASSSel, app.activeForm);
        app.SwitchToForm(app.formMain);
        using (new MessageBoxes())
          TestApp.Tap(app.formMain, "btStammdaten");
        Assert.Same(app.formSTAMMDATEN, app.activeForm);
      });
    }

    [Fact]
    public void SetupKeysOpenTheirScreens()
    {
      TestApp.Run(app =>
      {
        TestApp.Tap(app.formMain, "btEinstellungen");
        // Pairs each setup key with the form it must open; the loop goes back to the setup screen
        // before each tap, because each screen replaces the active form.
        var keys = new (string, Sense.Forms.FormKeyb)[] { ("btDrucker", app.formPRINTER), ("btDruckerProgramm", app.formPRINTERPROGRAMM),
          ("btSystem", app.formSYSTEM), ("btLizenz", app.formLIZENZ), ("btDataBackup", app.formDATABACKUP) };
        // One MessageBoxes covers the whole loop; with no answers given, any box gets OK or its
        // first button.
        using (new MessageBoxes())
          foreach (var (key, form) in keys)
          {
            app.SwitchToForm(app.formSETUP);
            TestApp.Tap(app.formSETUP, key);
            Assert.Same(form, app.activeForm);
          }
        app.SwitchToForm(app.formSETUP);
        TestApp.Tap(app.formSETUP, "btClose");
        Assert.Same(app.formMain, app.activeForm);
      });
    }

    [Fact]
    public void QuitAsksAndEndsOnlyOnYes()
    {
      TestApp.Run(app =>
      {
        // Answering No must leave the main menu active with the database connection still open.
        using (MessageBoxes boxes = new MessageBoxes("No"))
        {
          TestApp.Tap(app.formMain, "btClose");
          Assert.Equal(new[] { "Programm beenden?" }, boxes.Texts);
        }
        Assert.Same(app.formMain, app.activeForm);
        Assert.Equal(System.Data.ConnectionState.Open, Sense.Db.GlobalsDb.conn.State);
        using (new MessageBoxes("Yes"))
          TestApp.Tap(app.formMain, "btClose");
        // Answering Yes closes the connection, which is how the test sees that the program ended.
        Assert.Equal(System.Data.ConnectionState.Closed, Sense.Db.GlobalsDb.conn.State);
      });
    }

    [Fact]
    public void DemoCheckBranches()
    {
      TestApp.Run(app =>
      {
        // c is the live configuration, edited directly below to steer the check.
        myConfiguration c = myGlobals.Configuration;
        // The demo period started today with the first start; the check shows the notice and refuses nothing.
        using (MessageBoxes boxes = new MessageBoxes())
        {
          // False means the check refused nothing; the first call also stores today, in
          // dd.MM.yyyy, as the period's start.
          Assert.False(app.IsDemoStatus());
          Assert.Single(boxes.Texts);
        }
        Assert.Equal(DateTime.Today.ToString("dd.MM.yyyy"), c.Read(myConfiguration._ALLGEMEIN, myConfiguration.Datum));
        // 47380 silences the notice while the period runs.
        c.Write(myConfiguration._ALLGEMEIN, myConfiguration.Lizenznummer, "47380");
        using (MessageBoxes boxes = new MessageBoxes())
        {
          Assert.False(app.IsDemoStatus());
          Assert.Empty(boxes.Texts);
        }
        // Once the period is over, the check refuses, 47380 or not, and the main menu stays closed.
        c.Write(myConfiguration._ALLGEMEIN, myConfiguration.Datum, DateTime.Today.AddDays(-myAppClass.DEMO_DAYS).ToString("dd.MM.yyyy"));
        using (MessageBoxes boxes = new MessageBoxes())
        {
          // Stammdaten runs the check through the menu, giving one refusal message.
          TestApp.Tap(app.formMain, "btStammdaten");
          Assert.Single(boxes.Texts);
        }
        Assert.Same(app.formMain, app.activeForm);
        // A licensed program skips the check.
        myGlobals.bLicensed = true;
        using (MessageBoxes boxes = new MessageBoxes())
        {
          Assert.False(app.IsDemoStatus());
          Assert.Empty(boxes.Texts);
        }
      });
    }
  }
}
