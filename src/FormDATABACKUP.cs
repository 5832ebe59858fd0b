/*
 * Setup screen for the data backup. It edits the backup folder path, shows the newest backup file
 * found in that folder and toggles the automatic backup flag. From here the user can start a
 * backup or move to the restore screen. The path is written to the configuration under _ALLGEMEIN
 * on Enter, Backup and Restore, and the newest-backup label always reads the path back from the
 * configuration. Close and Enter first leave any text-entry keyboard and return to the form's own
 * keyboard. Only a second press with that keyboard active leaves for formSETUP.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sense.Forms;
using System.IO;

namespace DorvoTec
{
    public class FormDATABACKUP : FormKeyb
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lbTitle;
        private ButtonKeyb btBackup;
        private ButtonKeyb btRestore;
        private ButtonKeyb btkeyb_sonder;
        private ButtonKeyb btkeyb_alpha;
        private Label lbDatensicherungspfad;
        private TextBox tbDatensicherungspfad;
        private CheckBox cbAutomatischeSicherung;
        private Label lbLetzteSicherung;

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, then the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label, text box, check box and status label get their final bounds in the
        /// constructor. The four buttons keep the positions set here. Because each SetChildIndex
        /// call moves a control to index 0, the last control in the sequence ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbTitle = new System.Windows.Forms.Label();
            this.btBackup = new Sense.Forms.ButtonKeyb();
            this.btRestore = new Sense.Forms.ButtonKeyb();
            this.btkeyb_sonder = new Sense.Forms.ButtonKeyb();
            this.btkeyb_alpha = new Sense.Forms.ButtonKeyb();
            this.lbDatensicherungspfad = new System.Windows.Forms.Label();
            this.tbDatensicherungspfad = new System.Windows.Forms.TextBox();
            this.cbAutomatischeSicherung = new System.Windows.Forms.CheckBox();
            this.lbLetzteSicherung = new System.Windows.Forms.Label();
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
            // btBackup
            // 
            this.btBackup.Location = new System.Drawing.Point(13, 180);
            this.btBackup.Name = "btBackup";
            this.btBackup.Size = new System.Drawing.Size(124, 20);
            this.btBackup.TabIndex = 6;
            this.btBackup.Text = "btBackup";
            this.btBackup.Click += new System.EventHandler(this.btBackup_Click);
            // 
            // btRestore
            // 
            this.btRestore.Location = new System.Drawing.Point(13, 206);
            this.btRestore.Name = "btRestore";
            this.btRestore.Size = new System.Drawing.Size(124, 20);
            this.btRestore.TabIndex = 7;
            this.btRestore.Text = "btRestore";
            this.btRestore.Click += new System.EventHandler(this.btRestore_Click);
            // 
            // btkeyb_sonder
            // 
            this.btkeyb_sonder.Location = new System.Drawing.Point(154, 180);
            this.btkeyb_sonder.Name = "btkeyb_sonder";
            this.btkeyb_sonder.Size = new System.Drawing.Size(100, 20);
            this.btkeyb_sonder.TabIndex = 27;
            this.btkeyb_sonder.Text = "keyb_sonder";
            this.btkeyb_sonder.Click += new System.EventHandler(this.btkeyb_sonder_Click);
            // 
            // btkeyb_alpha
            // 
            this.btkeyb_alpha.Location = new System.Drawing.Point(154, 206);
            this.btkeyb_alpha.Name = "btkeyb_alpha";
            this.btkeyb_alpha.Size = new System.Drawing.Size(100, 20);
            this.btkeyb_alpha.TabIndex = 28;
            this.btkeyb_alpha.Text = "keyb_alpha";
            this.btkeyb_alpha.Click += new System.EventHandler(this.btkeyb_alpha_Click);
            // 
            // lbDatensicherungspfad
            // 
            this.lbDatensicherungspfad.Location = new System.Drawing.Point(13, 42);
            this.lbDatensicherungspfad.Name = "lbDatensicherungspfad";
            this.lbDatensicherungspfad.Size = new System.Drawing.Size(100, 20);
            this.lbDatensicherungspfad.Text = "Pfad:";
            // 
            // tbDatensicherungspfad
            // 
            this.tbDatensicherungspfad.Location = new System.Drawing.Point(13, 65);
            this.tbDatensicherungspfad.Name = "tbDatensicherungspfad";
            this.tbDatensicherungspfad.Size = new System.Drawing.Size(223, 21);
            this.tbDatensicherungspfad.TabIndex = 33;
            this.tbDatensicherungspfad.TextChanged += new System.EventHandler(this.tbDatensicherungspfad_TextChanged);
            this.tbDatensicherungspfad.GotFocus += new System.EventHandler(this.tbDatensicherungspfad_GotFocus);
            this.tbDatensicherungspfad.LostFocus += new System.EventHandler(this.tbDatensicherungspfad_LostFocus);
            // 
            // cbAutomatischeSicherung
            // 
            this.cbAutomatischeSicherung.Location = new System.Drawing.Point(13, 92);
            this.cbAutomatischeSicherung.Name = "cbAutomatischeSicherung";
            this.cbAutomatischeSicherung.Size = new System.Drawing.Size(203, 20);
            this.cbAutomatischeSicherung.TabIndex = 32;
            this.cbAutomatischeSicherung.Text = "Automatische Sicherung";
            // 
            // lbLetzteSicherung
            // 
            this.lbLetzteSicherung.Location = new System.Drawing.Point(15, 118);
            this.lbLetzteSicherung.Name = "lbLetzteSicherung";
            this.lbLetzteSicherung.Size = new System.Drawing.Size(238, 51);
            this.lbLetzteSicherung.Text = "...";
            this.lbLetzteSicherung.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FormDATABACKUP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(283, 391);
            this.Controls.Add(this.lbLetzteSicherung);
            this.Controls.Add(this.cbAutomatischeSicherung);
            this.Controls.Add(this.tbDatensicherungspfad);
            this.Controls.Add(this.lbDatensicherungspfad);
            this.Controls.Add(this.btkeyb_alpha);
            this.Controls.Add(this.btkeyb_sonder);
            this.Controls.Add(this.btRestore);
            this.Controls.Add(this.btBackup);
            this.Controls.Add(this.lbTitle);
            this.Name = "FormDATABACKUP";
            this.Text = "Mobile - Schnittholz";
			this.Controls.SetChildIndex(this.btEnter, 0);
			this.Controls.SetChildIndex(this.keybpanel, 0);
            this.Controls.SetChildIndex(this.lbTitle, 0);
            this.Controls.SetChildIndex(this.btBackup, 0);
            this.Controls.SetChildIndex(this.btRestore, 0);
            this.Controls.SetChildIndex(this.btkeyb_sonder, 0);
            this.Controls.SetChildIndex(this.btkeyb_alpha, 0);
            this.Controls.SetChildIndex(this.lbDatensicherungspfad, 0);
            this.Controls.SetChildIndex(this.tbDatensicherungspfad, 0);
            this.Controls.SetChildIndex(this.cbAutomatischeSicherung, 0);
            this.Controls.SetChildIndex(this.lbLetzteSicherung, 0);
            this.ResumeLayout(false);

        }
        #region Fields 

        #endregion 

        #region Constructors 

        /// <summary>
        /// The bounds stack the path label, text box, check box and last-backup label below a
        /// 20-pixel title. All four use the shared global font.
        /// </summary>
        public FormDATABACKUP(): base()
        {			
            InitializeComponent();

            lbTitle.Bounds = new Rectangle(0,  0, 240, 20);

            lbDatensicherungspfad.Bounds = new Rectangle( 5, 25, 230, 20);
            tbDatensicherungspfad.Bounds = new Rectangle( 5, 45, 230, 20);
            cbAutomatischeSicherung.Bounds = new Rectangle( 5, 75, 230, 20);
            lbLetzteSicherung.Bounds = new Rectangle( 5, 105, 230, 40);

            lbTitle.Font = myGlobals.myFont;

            lbDatensicherungspfad.Font = myGlobals.myFont;
            tbDatensicherungspfad.Font = myGlobals.myFont;
            cbAutomatischeSicherung.Font = myGlobals.myFont;
            lbLetzteSicherung.Font = myGlobals.myFont;

            this.ActKeyboard = myKeyboards.keyb_DATABACKUP;

        }

        #endregion 
        /// <summary>
        /// An empty configured path only triggers a warning, and the dialog still opens with an
        /// empty text box. The check box mirrors AUTOMATIC_DATABACKUP here, but the flag changes
        /// only when Enter is pressed on the form's own keyboard.
        /// </summary>
        public override void InitDialog()
        {
            base.InitDialog();
            this.lbTitle.Text = "Datensicherung";

            string strDatensicherungspfad = ((myConfiguration)myGlobals.Configuration).Read( myConfiguration._ALLGEMEIN, myConfiguration.Datensicherungspfad);
            if (strDatensicherungspfad == "")
            {
                myGlobals.theApp.ShowMessageOk( "Wiederherstellen: Einstellung für " + myConfiguration.Datensicherungspfad + " in " + myAppClass.CONFIGURATION_FILE_NAME + " fehlt!");
            }

            // Assigning Text can raise TextChanged, which already refreshes the status label once
            // before the explicit call below.
            tbDatensicherungspfad.Text = strDatensicherungspfad;

            if( myGlobals.theApp.AUTOMATIC_DATABACKUP == true)
                cbAutomatischeSicherung.CheckState = CheckState.Checked;
            else
                cbAutomatischeSicherung.CheckState = CheckState.Unchecked;

            UpdateLetzteDatensicherung();

            tbDatensicherungspfad.Focus();
            this.SetKeyboard(myKeyboards.keyb_DATABACKUP);

        }
        /// <summary>
        /// Finds the newest backup in the folder named by the saved configuration, not by the text
        /// box. Typed but unsaved changes therefore do not affect the result.
        /// </summary>
        public void UpdateLetzteDatensicherung()
        {
            // letztes BackUp File
            string strDatensicherungspfad = ((myConfiguration)myGlobals.Configuration).Read(myConfiguration._ALLGEMEIN, myConfiguration.Datensicherungspfad);
            System.IO.FileInfo fiBackupfile=null;

            if (System.IO.Directory.Exists(strDatensicherungspfad) )
            {
                System.IO.DirectoryInfo diDatensicherungspfad = new System.IO.DirectoryInfo(strDatensicherungspfad);

                // The number is the first four characters of the file name. The file with the
                // highest number wins, so 0007 beats 0003. On a tie, the first file enumerated is
                // kept.
                System.IO.FileInfo[] fiBackupfiles = diDatensicherungspfad.GetFiles("????_????.sdf");
                long ulMaxNr = 0;
                long ulNr = 0;
                foreach (System.IO.FileInfo fi in fiBackupfiles)
                {
                    try
                    {
                        // A prefix that is not a number counts as 0. Because only values above
                        // ulMaxNr (which starts at 0) are taken, such a file is never chosen.
                        ulNr = Convert.ToInt32(fi.Name.Substring(0, 4));
                    }
                    catch
                    {
                        ulNr = 0;
                    }
                    if (ulNr > ulMaxNr)
                    {
                        ulMaxNr = ulNr;
                        fiBackupfile = fi;
                    }
                }
            }
            // fiBackupfile stays null when the folder does not exist or contains no file with a
            // positive number. The label then turns red.
            if (fiBackupfile != null)
            {
                lbLetzteSicherung.ForeColor = System.Drawing.Color.DarkBlue;
				// The last write time is formatted as day and month in two digits, the year in
				// four, then hours, minutes and seconds in two digits each.
				lbLetzteSicherung.Text = "Letzte Sicherung:\n"
						 +string.Format(@" {0,2:00}.{1,2:00}.{2,4:0000}, {3,2:00}:{4,2:00}:{5,2:00}", 
						 fiBackupfile.LastWriteTime.Day, 
						 fiBackupfile.LastWriteTime.Month, 
						 fiBackupfile.LastWriteTime.Year, 
						 fiBackupfile.LastWriteTime.Hour, 
						 fiBackupfile.LastWriteTime.Minute, 
						 fiBackupfile.LastWriteTime.Second);
            }

            else
            {
                lbLetzteSicherung.ForeColor = System.Drawing.Color.Red;
				lbLetzteSicherung.Text = "\nKeine Sicherung vorhanden!";
				
            }
        }

        /// <summary>
        /// Pressed while a text keyboard is active, Close only returns to the backup keyboard. It
        /// does not leave the form or write the text box contents. Pressed on the backup keyboard,
        /// it goes to formSETUP without saving the path or the check box state.
        /// </summary>
        public override void btClose_Click(object sender, System.EventArgs e)
        {
            if (this.ActKeyboard != myKeyboards.keyb_DATABACKUP)
            {
                UpdateLetzteDatensicherung();

                this.SetKeyboard(myKeyboards.keyb_DATABACKUP);
                return;
            }
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formSETUP);
        }

        /// <summary>
        /// Pressed on a text keyboard, Enter saves the typed path, refreshes the status label and
        /// stays on the form. Pressed on the backup keyboard, it saves both the path and the check
        /// box state and then leaves for formSETUP.
        /// </summary>
        public override void btEnter_Click(object sender, System.EventArgs e)
        {
            if (this.ActKeyboard != myKeyboards.keyb_DATABACKUP)
            {
                // Textbox-Änderungen behalten!

                ((myConfiguration)myGlobals.Configuration).Write( myConfiguration._ALLGEMEIN, myConfiguration.Datensicherungspfad, tbDatensicherungspfad.Text);
                
                UpdateLetzteDatensicherung();
                this.SetKeyboard(myKeyboards.keyb_DATABACKUP);
                return;
            }

            ((myConfiguration)myGlobals.Configuration).Write( myConfiguration._ALLGEMEIN, myConfiguration.Datensicherungspfad, tbDatensicherungspfad.Text);

            if( cbAutomatischeSicherung.CheckState == CheckState.Checked)
                myGlobals.theApp.AUTOMATIC_DATABACKUP = true;
            else
                myGlobals.theApp.AUTOMATIC_DATABACKUP = false;

            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formSETUP);
        }

        /// <summary>
        /// The path is saved before the confirmation question, so it stays saved even if the user
        /// answers No. The status label is refreshed only when Sichern reports success.
        /// </summary>
        private void btBackup_Click(object sender, EventArgs e)
        {
            ((myConfiguration)myGlobals.Configuration).Write( myConfiguration._ALLGEMEIN, myConfiguration.Datensicherungspfad, tbDatensicherungspfad.Text);

            if (myGlobals.theApp.ShowMessageYesNo("Datensicherung durchführen?") == DialogResult.No)
                return;

            if (myGlobals.theApp.Sichern(false) == true)
            {
                myGlobals.theApp.ShowMessageOk("Datensicherung abgeschlossen.");

                UpdateLetzteDatensicherung();
                this.SetKeyboard(myKeyboards.keyb_DATABACKUP);
            }
        }

        private void btRestore_Click(object sender, EventArgs e)
        {
            ((myConfiguration)myGlobals.Configuration).Write( myConfiguration._ALLGEMEIN, myConfiguration.Datensicherungspfad, tbDatensicherungspfad.Text);

            // The path is read back from the configuration just after being written. This lets the
            // card check run on the saved value.
            String strDatensicherungspfad = ((myConfiguration)myGlobals.Configuration).Read( myConfiguration._ALLGEMEIN, myConfiguration.Datensicherungspfad);
            bool bStorageCardAccess = true;
            // The path is checked for memory card root folder names. If a name appears and that
            // root folder is missing, restore is refused. A path containing "Storage Card2" also
            // contains "Storage Card", so it needs both roots to exist.
            if (strDatensicherungspfad.IndexOf("Storage Card") != -1 && Directory.Exists("\\Storage Card") == false)
                bStorageCardAccess = false;
            if (strDatensicherungspfad.IndexOf("Storage Card2") != -1 && Directory.Exists("\\Storage Card2") == false)
                bStorageCardAccess = false;
            if (strDatensicherungspfad.IndexOf("Speicherkarte") != -1 && Directory.Exists("\\Speicherkarte") == false)
                bStorageCardAccess = false;
            if (bStorageCardAccess == false)
            {
                // The cursor is reset before the message box so that no busy cursor stays visible
                // while the message is shown.
                Cursor.Current = Cursors.Default;
                myGlobals.theApp.ShowMessageOk( "Wiederherstellen: Kein Zugriff auf Speicherkarte möglich!");
                return;
            }
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formWIEDERH);
        }

        /// <summary>
        /// The keyboard switches only while the path text box has focus. With focus elsewhere the
        /// click does nothing.
        /// </summary>
        private void btkeyb_sonder_Click(object sender, EventArgs e)
        {
            if (tbDatensicherungspfad.Focused == true)
            {
                this.SetKeyboard(myKeyboards.keyb_sonder);
            }
        }

        private void btkeyb_alpha_Click(object sender, EventArgs e)
        {
            if (tbDatensicherungspfad.Focused == true)
            {
                this.SetKeyboard(myKeyboards.keyb_alpha);
            }
        }

        /// <summary>
        /// Toggles the keyboard while the text box has focus. From a text keyboard it returns to
        /// the backup keyboard and refreshes the label. From the backup keyboard it opens the alpha
        /// keyboard.
        /// </summary>
        public override void bt123_Click(object sender, System.EventArgs e)
        {
            if (tbDatensicherungspfad.Focused == true)
            {
                if (this.ActKeyboard != myKeyboards.keyb_DATABACKUP)
                {
                    UpdateLetzteDatensicherung();
                    this.SetKeyboard(myKeyboards.keyb_DATABACKUP);
                    return;
                }
                this.SetKeyboard(myKeyboards.keyb_alpha);
            }
        }
        private void tbDatensicherungspfad_GotFocus(object sender, EventArgs e)
        {

        }

        private void tbDatensicherungspfad_LostFocus(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each keystroke refreshes the status label, but the refresh reads the saved path. The
        /// display therefore changes only after that path is written.
        /// </summary>
        private void tbDatensicherungspfad_TextChanged(object sender, EventArgs e)
        {
            UpdateLetzteDatensicherung();
        }
 
    }
}
