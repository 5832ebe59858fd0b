/*
 * Lists the numbered database backups in the configured backup folder and restores the one the
 * user picks. InitDialog fills the list and preselects the highest number. myAppClass.SwitchToForm
 * runs it after every Show. btOk_Click saves the current state with Sichern, then copies the
 * chosen database over the live one through Restore, and finally copies the backup's configuration
 * file back and reloads it. Every way out of the dialog returns to formDATABACKUP.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using Sense.Db;
using Sense.Forms;


namespace DorvoTec
{
  public class FormWIEDERH : FormKeyb
  {
    /// <summary>
    /// Set by InitDialog and read again by btOk_Click, so OK works on the same folder the list came
    /// from.
    /// </summary>
    private string tcMainDir; // Datasicherungspfad


    //Initializes a new instance of the form
    public FormWIEDERH()
    {
      InitializeComponent();

      // These fixed bounds replace the positions given in InitializeComponent.
      lbTitle.Bounds = new System.Drawing.Rectangle(0, 0, 240, 20);
      listBox1.Bounds = new System.Drawing.Rectangle(2, 20, 236, 255);
      btOk.Bounds = new System.Drawing.Rectangle(20, 282, 85, 30);
      btAbbruch.Bounds = new System.Drawing.Rectangle(125, 282, 85, 30);


      lbTitle.Font = myGlobals.myFont;
      listBox1.Font = myGlobals.myFont;
      btOk.Font = myGlobals.myFont;
      btAbbruch.Font = myGlobals.myFont;
      this.ActKeyboard = null;
    }

    public override void InitDialog()
    {
      base.InitDialog();

      lbTitle.Text = "Auswahl Datensicherung";

      btOk.Visible = true;
      btAbbruch.Visible = true;
      // OK stays disabled until the loop below finds a backup, so a missing or empty folder never
      // allows a restore.
      btOk.Enabled = false;

      tcMainDir = myGlobals.Configuration.Read(myConfiguration._ALLGEMEIN, myConfiguration.Datensicherungspfad);

      // A failure to create the folder is ignored here; the Exists check below decides.
      try { Directory.CreateDirectory(tcMainDir); }
      catch { }

      if (!Directory.Exists(tcMainDir))
      {
        Cursor.Current = System.Windows.Forms.Cursors.Default;
        myGlobals.theApp.ShowMessageOk("Wiederherstellen: Pfad für Sicherung existiert nicht!");
        return;
      }


      //Hier den Inhalt des Verzeichnisses einlesen
      listBox1.Items.Clear();

      DirectoryInfo di = new DirectoryInfo(tcMainDir);
      FileInfo[] fi = di.GetFiles("????_????.sdf");
      // In name order, the highest number found so far is the entry just added at the end.
      Array.Sort(fi, (a, b) => a.Name.CompareTo(b.Name));
      long aktualnr = 0;
      foreach (FileInfo f in fi)
      {
        long nr;
        // The entry is the file name, a space, then the last write time as day.month.year,
        // hour:minute; Sichern stamps that time when it makes the backup.
        string bez = f.Name + string.Format(" {0,2:00}.{1,2:00}.{2,4:0000}, {3,2:00}:{4,2:00}", f.LastWriteTime.Day, f.LastWriteTime.Month, f.LastWriteTime.Year,
                     f.LastWriteTime.Hour, f.LastWriteTime.Minute);
        if (listBox1.Items.Count == 0)
        {
          listBox1.Items.Add(bez);
        }
        else
        {
          int i;
          for (i = 0; i < listBox1.Items.Count; i++)
          {
            // Inserts before the first greater entry and otherwise appends; the names start with a
            // four-digit number, so text order is number order.
            if (bez.CompareTo(listBox1.Items[i].ToString()) < 0)
            {
              listBox1.Items.Insert(i, bez);
              break;
            }
          }
          if (i == listBox1.Items.Count)
          {
            listBox1.Items.Add(bez);
          }
        }

        // The first four characters are the backup number; a prefix that isn't a number counts as
        // 0 and is never preselected.
        try { nr = Convert.ToInt32(f.Name.Substring(0, 4)); }
        catch { nr = 0; }
        if (nr > aktualnr)
        {
          aktualnr = nr;
          listBox1.SelectedIndex = listBox1.Items.Count - 1;
        }

        btOk.Enabled = true;
      }
      listBox1.Focus();
    }

    public override void btClose_Click(object sender, EventArgs e)
    {
      myGlobals.theApp.SwitchToForm(myGlobals.theApp.formDATABACKUP);
    }


    private void btAbbruch_Click(object sender, EventArgs e)
    {
      myGlobals.theApp.SwitchToForm(myGlobals.theApp.formDATABACKUP);
    }
    private void btOk_Click(object sender, EventArgs e)
    {
      // With nothing selected the click does nothing.
      if (listBox1.SelectedIndex > -1)
      {
        if (myGlobals.theApp.ShowMessageYesNo("Daten wiederherstellen?") == System.Windows.Forms.DialogResult.No) { return; }

        // The current data is first saved as a new backup under the next number; its result is not
        // checked.
        myGlobals.theApp.Sichern(false);

        //Datei in Struktur aufteilen
        string tcFile = listBox1.Items[listBox1.SelectedIndex].ToString();
        // For a 13-character name such as 0001_0001.sdf this cuts off the date text that
        // InitDialog appended.
        string tc15 = tcFile.Substring(0, 13);  // Datenbank
        // The matching configuration shares the four-digit number, as Sichern names it
        // NNNN_Konfig.xml.
        string tc4 = tcMainDir + "\\" + tcFile.Substring(0, 4) + "_Konfig.xml";

        Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        try
        {
          // Restore reads dir\mydbname.sdf, so the chosen backup is first copied under that name,
          // and the copy is deleted once it lies over the live database.
          File.Copy(tcMainDir + "\\" + tc15, tcMainDir + "\\" + myGlobals.theApp.mydbname + ".sdf", true);
          myGlobals.theApp.Restore(tcMainDir);
          File.Delete(tcMainDir + "\\" + myGlobals.theApp.mydbname + ".sdf");
          // Konfiguration		
          File.Copy(tc4, myGlobals.theApp.DIRECTORY_PATH + myAppClass.CONFIGURATION_FILE_NAME, true);
          // A fresh myConfiguration rereads the restored file, so later reads see its values.
          myGlobals.Configuration = new myConfiguration(myAppClass.CONFIGURATION_FILE_NAME);


          Cursor.Current = System.Windows.Forms.Cursors.Default;
          myGlobals.theApp.ShowMessageOk("Daten erfolgreich wiederhergestellt.");
        }
        catch (Exception ex)
        {
          Cursor.Current = System.Windows.Forms.Cursors.Default;
          // When there is an inner exception, its message shows first and the outer one after it.
          if (ex.InnerException != null) { myGlobals.theApp.ShowMessageOk("Wiederherstellen: Fehler (Datenb.): " + ex.InnerException.Message); }
          if (ex != null) { myGlobals.theApp.ShowMessageOk("Wiederherstellen: Fehler (Datenb.): " + ex.Message); }
        }
        // After success or failure alike, the dialog returns to the backup form.
        myGlobals.theApp.SwitchToForm(myGlobals.theApp.formDATABACKUP);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    #region Vom Designer generierter Code

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label lbTitle;
    private Sense.Forms.ButtonKeyb btOk;
    private Sense.Forms.ButtonKeyb btAbbruch;
    private System.Windows.Forms.ListBox listBox1;

    /// <summary>
    /// Allow the designer to initialize all instances.
    /// </summary>
    private void InitializeComponent()
    {
      this.lbTitle = new System.Windows.Forms.Label();
      this.btOk = new Sense.Forms.ButtonKeyb();
      this.btAbbruch = new Sense.Forms.ButtonKeyb();
      this.listBox1 = new System.Windows.Forms.ListBox();
      this.SuspendLayout();
      //
      // keybpanel
      // 
      this.keybpanel.Location = new System.Drawing.Point(3, 241);
      //
      // btEnter
      //
      this.btEnter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      // 
      // lbTitle
      // 
      this.lbTitle.BackColor = System.Drawing.Color.Black;
      this.lbTitle.ForeColor = System.Drawing.SystemColors.Window;
      this.lbTitle.Location = new System.Drawing.Point(68, 11);
      this.lbTitle.Name = "lbTitle";
      this.lbTitle.Size = new System.Drawing.Size(100, 20);
      this.lbTitle.Text = "lbTitle";
      this.lbTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // btOk
      // 
      this.btOk.Location = new System.Drawing.Point(13, 180);
      this.btOk.Name = "btOk";
      this.btOk.Size = new System.Drawing.Size(124, 20);
      this.btOk.TabIndex = 6;
      this.btOk.Text = "OK";
      this.btOk.Click += new System.EventHandler(this.btOk_Click);
      
      // 
      // btAbbruch
      // 
      this.btAbbruch.Location = new System.Drawing.Point(13, 206);
      this.btAbbruch.Name = "btAbbruch";
      this.btAbbruch.Size = new System.Drawing.Size(124, 20);
      this.btAbbruch.TabIndex = 7;
      this.btAbbruch.Text = "Abbruch";
      this.btAbbruch.Click += new System.EventHandler(this.btAbbruch_Click);
      // 
      // listBox1
      // 
      this.listBox1.Location = new System.Drawing.Point(13, 46);
      this.listBox1.Name = "listBox1";
      this.listBox1.Size = new System.Drawing.Size(224, 114);
      this.listBox1.TabIndex = 30;

      // 
      // FormWIEDERH
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(283, 391);
      this.Controls.Add(listBox1);
      this.Controls.Add(btAbbruch);
      this.Controls.Add(btOk);
      this.Controls.Add(lbTitle);
      this.Name = "FormWIEDERH";
      
      this.Text = "Mobile - Schnittholz";

      this.Controls.SetChildIndex(this.btEnter, 0);
      this.Controls.SetChildIndex(this.keybpanel, 0);

      this.Controls.SetChildIndex(this.lbTitle, 0);
      this.Controls.SetChildIndex(this.btOk, 0);
      this.Controls.SetChildIndex(this.btAbbruch, 0);
      this.Controls.SetChildIndex(this.listBox1, 0);
      this.ResumeLayout(false);
    }

    #endregion Vom Designer generierter Code

  }
}
