/*
 * Tests of the licence screen, system settings, system info, and data backup and restore, each
 * driven through the keys a user would tap. Small helpers read configuration values from the
 * general section, count rows over the shared database connection, and open the backup screen with
 * a folder of the test's own. RunWithBackupFolder wraps TestApp.Run so that folder is deleted even
 * when the body fails. Backup expects the confirmation and completion messages in that order, and
 * the restore test uses it to create numbered backups first.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;
using Sense.Db;
using Xunit;

namespace DorvoTec.Tests
{
  /// <summary>Licence number, system settings, system info, backup and restore.</summary>
  public class SystemTests
  {
    /// <summary>
    /// Reads a value from the general section of the live configuration, as the program stored it.
    /// </summary>
    static string Allgemein(string elem)
    {
      return myGlobals.Configuration.Read(myConfiguration._ALLGEMEIN, elem);
    }

    static long Count(string sql)
    {
      // The cast expects ExecuteScalar to return a boxed long; any other numeric type throws
      // InvalidCastException.
      return (long)new SqlCeCommand(sql, GlobalsDb.conn).ExecuteScalar();
    }

    /// <summary>Runs the body with a fresh backup folder of the test's own, deleted afterwards.</summary>
    static void RunWithBackupFolder(Action<myAppClass, string> body)
    {
      // The folder is only named here, not created; the program makes it on its first backup, so
      // the finally deletes it only if it exists.
      string dir = Path.Combine(Path.GetTempPath(), "DorvoTecSystemTests", Guid.NewGuid().ToString("N"));
      try
      {
        TestApp.Run(app => body(app, dir));
      }
      finally
      {
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
      }
    }

    /// <summary>Main menu › Einstellungen › Datensicherung, with the test's own backup folder typed in.</summary>
    static FormDATABACKUP OpenDataBackup(myAppClass app, string dir)
    {
      TestApp.Tap(app.formMain, "btEinstellungen");
      TestApp.Tap(app.formSETUP, "btDataBackup");
      Assert.Same(app.formDATABACKUP, app.activeForm);
      // Typing the path sets it for this screen only; Enter is what stores it in the
      // configuration.
      TestApp.Control<TextBox>(app.formDATABACKUP, "tbDatensicherungspfad").Text = dir;
      return app.formDATABACKUP;
    }

    static void Backup(FormDATABACKUP form)
    {
      // Yes answers the confirmation; the completion message then gets OK from the empty queue.
      using (MessageBoxes boxes = new MessageBoxes("Yes"))
      {
        TestApp.Tap(form, "btBackup");
        Assert.Equal(new[] { "Datensicherung durchführen?", "Datensicherung abgeschlossen." }, boxes.Texts);
      }
    }

    [Fact]
    public void LicenceNumberRefusesAWrongNumberAnd47380SilencesTheDemoNotice()
    {
      TestApp.Run(app =>
      {
        TestApp.Tap(app.formMain, "btEinstellungen");
        TestApp.Tap(app.formSETUP, "btLizenz");
        FormLIZENZ form = app.formLIZENZ;
        Assert.Same(form, app.activeForm);
        // The device number shown is GetMySerialNumber(0) under a fixed caption.
        Assert.Equal("Gerätenummer:\n" + app.GetMySerialNumber(0), TestApp.Control<Label>(form, "lbSeriennummer").Text);
        Assert.Equal("Demoversion !", TestApp.Control<Label>(form, "lbLizenz").Text);

        // Types the number through the screen's character keys.
        TestApp.Type(form, "12345");
        using (MessageBoxes boxes = new MessageBoxes())
        {
          TestApp.Tap(form, "btEnter");
          // A wrong number is refused with one message, the screen stays open and nothing is
          // stored.
          Assert.Equal(new[] { "Falsche Lizenznummer!" }, boxes.Texts);
        }
        Assert.Same(form, app.activeForm);
        Assert.False(myGlobals.bLicensed);
        Assert.Equal("", Allgemein(myConfiguration.Lizenznummer));

        // Closes the licence screen and reopens it from setup before typing the second number.
        TestApp.Tap(form, "btClose");
        TestApp.Tap(app.formSETUP, "btLizenz");
        TestApp.Type(form, "47380");
        using (MessageBoxes boxes = new MessageBoxes())
        {
          // 47380 is stored as the licence number but doesn't license the program: bLicensed stays
          // false and the screen returns to setup.
          TestApp.Tap(form, "btEnter");
          Assert.Equal(new[] { "Demo-Hinweis wird bis Ablauf des Demo-Zeitraumes nicht mehr angezeigt!" }, boxes.Texts);
        }
        Assert.Same(app.formSETUP, app.activeForm);
        Assert.False(myGlobals.bLicensed);
        Assert.Equal("47380", Allgemein(myConfiguration.Lizenznummer));

        // The demo period runs on without its notice, and the capture opens.
        TestApp.Tap(app.formSETUP, "btClose");
        using (MessageBoxes boxes = new MessageBoxes())
        {
          TestApp.Tap(app.formMain, "btSchnittholz");
          Assert.Empty(boxes.Texts);
        }
        Assert.Same(app.formAUFMASSSel, app.activeForm);
      });
    }

    [Fact]
    public void SystemSettingsKeepVolumeAndBacklightAndLeaveTheClock()
    {
      TestApp.Run(app =>
      {
        // Opening the screen shows the device's volume (step 3) and leaves it as it is; a mains
        // brightness out of range doesn't reset the battery one.
        FormSYSTEM.waveOutSetVolume(0, 1717986918);
        // Presets both backlight registry values before the screen opens, so what it reads from
        // them is what gets checked.
        Microsoft.Win32.Registry.SetValue(@"HKEY_CURRENT_USER\ControlPanel\BackLight", "DCbrightness", 20);
        Microsoft.Win32.Registry.SetValue(@"HKEY_CURRENT_USER\ControlPanel\BackLight", "ACbrightness", 99);
        TestApp.Tap(app.formMain, "btEinstellungen");
        TestApp.Tap(app.formSETUP, "btSystem");
        FormSYSTEM form = app.formSYSTEM;
        Assert.Same(form, app.activeForm);
        TrackBar volume = TestApp.Control<TrackBar>(form, "tBarLautst");
        TrackBar backlight = TestApp.Control<TrackBar>(form, "tBarBel_Batt_D");
        uint lVolume = 0;
        // Reads the device volume back after opening, to show that opening left it unchanged.
        FormSYSTEM.waveOutGetVolume(0, ref lVolume);
        Assert.Equal(1717986918u, lVolume);
        Assert.Equal(3, volume.Value);
        Assert.Equal(20, backlight.Value);
        Assert.Equal(20, Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\ControlPanel\BackLight", "DCbrightness", 0));
        int iVolume = 4;
        // Picks a backlight value different from the current one, so the registry check proves the
        // track bar writes through rather than keeping the preset.
        int iBacklight = backlight.Value == 20 ? 21 : 20;
        // Moving the track bars applies them at once: the registry holds the new backlight before
        // any Enter.
        volume.Value = iVolume;
        backlight.Value = iBacklight;
        Assert.Equal(iBacklight, Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\ControlPanel\BackLight", "DCbrightness", 0));

        // The date goes to the device, not to this machine's clock.
        TestApp.Control<DateTimePicker>(form, "dtpDatum").Value = new DateTime(2001, 2, 3);
        using (MessageBoxes boxes = new MessageBoxes("Yes"))
        {
          // Enter asks before applying date and time; after Yes it returns to setup, and this
          // machine's year stays untouched.
          TestApp.Tap(form, "btEnter");
          Assert.Equal(new[] { "Änderungen (Datum/Uhrzeit) übernehmen?" }, boxes.Texts);
        }
        Assert.Same(app.formSETUP, app.activeForm);
        Assert.NotEqual(2001, DateTime.Now.Year);

        // Reopening shows the volume and backlight set above, so both outlived the screen.
        TestApp.Tap(app.formSETUP, "btSystem");
        Assert.Equal(iVolume, volume.Value);
        Assert.Equal(iBacklight, backlight.Value);
      });
    }

    [Fact]
    public void SystemInfoShowsVersionDeviceAndBattery()
    {
      TestApp.Run(app =>
      {
        TestApp.Tap(app.formMain, "btInfo");
        FormSYSTEMINFO form = app.formSYSTEMINFO;
        Assert.Same(form, app.activeForm);
        // The info text ends with the version; the battery label is expected to read 100%.
        Assert.EndsWith("Version " + myGlobals.Version, TestApp.Control<Label>(form, "lbInfo").Text);
        Assert.Equal("Gerätenummer:\n" + app.GetMySerialNumber(0), TestApp.Control<Label>(form, "lbSeriennummer").Text);
        Assert.Equal("Demoversion !", TestApp.Control<Label>(form, "lbLizenz").Text);
        Assert.Equal("100%", TestApp.Control<Label>(form, "lbCaptionPercent").Text);
        TestApp.Tap(form, "btClose");
        Assert.Same(app.formMain, app.activeForm);
      });
    }

    [Fact]
    public void DataBackupNumbersTheBackupsUpAndKeepsItsSettings()
    {
      RunWithBackupFolder((app, dir) =>
      {
        FormDATABACKUP form = OpenDataBackup(app, dir);
        Label last = TestApp.Control<Label>(form, "lbLetzteSicherung");
        // The backup shows when it was made, not when the database last changed.
        File.SetLastWriteTime(TestApp.Dir + "Aufmass.sdf", new DateTime(2001, 2, 3));
        Backup(form);
        // Each backup writes two files under a four-digit running number: the database as
        // _0001.sdf and the configuration as _Konfig.xml; the second backup takes 0002.
        Assert.True(File.Exists(Path.Combine(dir, "0001_0001.sdf")));
        Assert.True(File.Exists(Path.Combine(dir, "0001_Konfig.xml")));
        // The label begins with today's date after a newline and a space, not with the older
        // timestamp set on the database file.
        Assert.StartsWith("Letzte Sicherung:\n " + DateTime.Today.ToString("dd.MM.yyyy"), last.Text);
        Backup(form);
        Assert.True(File.Exists(Path.Combine(dir, "0002_0001.sdf")));
        Assert.True(File.Exists(Path.Combine(dir, "0002_Konfig.xml")));

        // Checking automatic backup and pressing Enter stores the folder and J in the
        // configuration and sets the app's AUTOMATIC_DATABACKUP flag.
        TestApp.Control<CheckBox>(form, "cbAutomatischeSicherung").Checked = true;
        TestApp.Tap(form, "btEnter");
        Assert.Same(app.formSETUP, app.activeForm);
        Assert.Equal(dir, Allgemein(myConfiguration.Datensicherungspfad));
        Assert.Equal("J", Allgemein(myConfiguration.AutomatischeSicherung));
        Assert.True(app.AUTOMATIC_DATABACKUP);
      });
    }

    [Fact]
    public void RestoreBringsBackTheChosenBackupAndItsSettings()
    {
      RunWithBackupFolder((app, dir) =>
      {
        // Rows V1, V2 and V3 are inserted between steps, so backup 0001 holds V1, backup 0002
        // holds V1 and V2, and the live database holds all three.
        string insert = "INSERT INTO VERMESSER (tk_VermesserID, Name) VALUES ({0}, 'V{0}')";
        new SqlCeCommand(string.Format(insert, 1), GlobalsDb.conn).ExecuteNonQuery();
        FormDATABACKUP form = OpenDataBackup(app, dir);
        Backup(form);
        new SqlCeCommand(string.Format(insert, 2), GlobalsDb.conn).ExecuteNonQuery();
        Backup(form);
        new SqlCeCommand(string.Format(insert, 3), GlobalsDb.conn).ExecuteNonQuery();
        // Automatic backup is saved as on only after both backups, so their configurations still
        // hold N, which the restore must bring back.
        TestApp.Control<CheckBox>(form, "cbAutomatischeSicherung").Checked = true;
        TestApp.Tap(form, "btEnter");
        TestApp.Tap(app.formSETUP, "btDataBackup");
        // ds keeps the dataset object, to check afterwards that the restore reloads into the same
        // instance.
        DatasetVERMESSER ds = app.dsVERMESSER;

        TestApp.Tap(form, "btRestore");
        FormWIEDERH restore = app.formWIEDERH;
        Assert.Same(restore, app.activeForm);
        ListBox list = TestApp.Control<ListBox>(restore, "listBox1");
        // The list shows both backups with the newest preselected; index 0 chooses backup 0001.
        Assert.Equal(2, list.Items.Count);
        Assert.StartsWith("0002_0001.sdf", (string)list.SelectedItem);
        list.SelectedIndex = 0;
        using (MessageBoxes boxes = new MessageBoxes("Yes"))
        {
          // btOk is a regular Button control, so it is clicked directly rather than through the
          // keyboard.
          TestApp.Control<Button>(restore, "btOk").PerformClick();
          Assert.Equal(new[] { "Daten wiederherstellen?", "Daten erfolgreich wiederhergestellt." }, boxes.Texts);
        }
        Assert.Same(app.formDATABACKUP, app.activeForm);

        // Only V1 remains, matching backup 0001 and none of the later rows.
        Assert.Equal(1, Count("SELECT COUNT(*) FROM VERMESSER"));
        Assert.Equal(1, Count("SELECT COUNT(*) FROM VERMESSER WHERE Name = 'V1'"));
        Assert.Same(ds, app.dsVERMESSER);
        Assert.Equal("N", Allgemein(myConfiguration.AutomatischeSicherung));
        // The demo period's start comes back with it: a restore never begins the period anew.
        Assert.Equal(DateTime.Today.ToString("dd.MM.yyyy"), Allgemein(myConfiguration.Datum));
        // The backup screen's checkbox shows the restored setting.
        Assert.Equal("Unchecked", TestApp.Control<CheckBox>(form, "cbAutomatischeSicherung").CheckState.ToString());
        // The state before the restore was saved first, as backup 0003 with all three rows.
        Assert.True(File.Exists(Path.Combine(dir, "0003_0001.sdf")));
        // No copy under the live database's file name is left in the backup folder.
        Assert.False(File.Exists(Path.Combine(dir, "Aufmass.sdf")));
      });
    }

    [Fact]
    public void BackupOrRestoreWithAFolderThatCannotBeMadeReportsTheError()
    {
      RunWithBackupFolder((app, dir) =>
      {
        // Creates the parent folder and a plain file at the backup folder's path, so dir/sub can't
        // be made as a directory.
        Directory.CreateDirectory(Path.GetDirectoryName(dir));
        File.WriteAllText(dir, "");
        FormDATABACKUP form = OpenDataBackup(app, Path.Combine(dir, "sub"));
        string last = TestApp.Control<Label>(form, "lbLetzteSicherung").Text;
        using (MessageBoxes boxes = new MessageBoxes("Yes"))
        {
          TestApp.Tap(form, "btBackup");
          // The backup still asks first; the second message reports the error, and the last-backup
          // label stays as it was.
          Assert.Equal(2, boxes.Texts.Count);
          Assert.StartsWith("Datensicherung: Fehler", boxes.Texts[1]);
        }
        Assert.Equal(last, TestApp.Control<Label>(form, "lbLetzteSicherung").Text);
        using (MessageBoxes boxes = new MessageBoxes())
        {
          // Restore finds no folder and refuses with one message, without asking first.
          TestApp.Tap(form, "btRestore");
          Assert.Equal(new[] { "Wiederherstellen: Pfad für Sicherung existiert nicht!" }, boxes.Texts);
        }
        // The file is removed here, because RunWithBackupFolder deletes only a directory.
        File.Delete(dir);
      });
    }

    [Fact]
    public void BackupFromTheMeasurementList()
    {
      RunWithBackupFolder((app, dir) =>
      {
        FormDATABACKUP form = OpenDataBackup(app, dir);
        // Enter stores the test's folder in the configuration, so a backup from another screen
        // finds it.
        TestApp.Tap(form, "btEnter");
        TestApp.Tap(app.formSETUP, "btClose");
        using (new MessageBoxes())
          TestApp.Tap(app.formMain, "btSchnittholz");
        // The backup key is tapped with the list's second tab selected.
        TestApp.Control<TabControl>(app.formAUFMASSSel, "tabControl1").SelectedIndex = 1;
        using (MessageBoxes boxes = new MessageBoxes("Yes"))
        {
          TestApp.Tap(app.formAUFMASSSel, "btBackup");
          Assert.Equal(new[] { "Datensicherung durchführen?", "Datensicherung abgeschlossen." }, boxes.Texts);
        }
        // A backup from this screen uses the stored folder and the same numbering, starting at
        // 0001.
        Assert.True(File.Exists(Path.Combine(dir, "0001_0001.sdf")));
      });
    }
  }
}
