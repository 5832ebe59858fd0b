/*
 * Start screen showing a live clock, the program title with its version and a logo, plus buttons
 * that lead to the capture, master data, settings and system-info forms. A 500 ms timer refreshes
 * the clock while the form is active. InitDialog starts the timer, and every path that leaves the
 * form stops it first. The capture and master data buttons do nothing while IsDemoStatus reports
 * true.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OpenNETCF.Windows.Forms;

namespace DorvoTec
{
	/// <summary>
	/// Zusammenfassung für FormMain.
	/// </summary>
	public class FormMain : Sense.Forms.FormKeyb
	{
		private System.ComponentModel.IContainer components;
        private Sense.Forms.ButtonKeyb btSchnittholz;
        private Label lbTitle;
        private Timer timer_DateTime;
        private Label lbDateTime;
        private PictureBox pbLogo;
        /// <summary>
        /// Static, so the resource manager and the logo bitmap are loaded once for the type and
        /// shared by all instances.
        /// </summary>
        private static System.Resources.ResourceManager rm = new System.Resources.ResourceManager("DorvoTec.Resource", System.Reflection.Assembly.GetExecutingAssembly());
        private static Bitmap bmpLogo = ((Bitmap) rm.GetObject("DralaVia_Small"));
        private Sense.Forms.ButtonKeyb btStammdaten;
        private Sense.Forms.ButtonKeyb btEinstellungen;
        private Sense.Forms.ButtonKeyb btInfo;

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


		#region Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.btSchnittholz = new Sense.Forms.ButtonKeyb();
            this.lbTitle = new System.Windows.Forms.Label();
            this.timer_DateTime = new System.Windows.Forms.Timer();
            this.lbDateTime = new System.Windows.Forms.Label();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.btStammdaten = new Sense.Forms.ButtonKeyb();
            this.btEinstellungen = new Sense.Forms.ButtonKeyb();
            this.btInfo = new Sense.Forms.ButtonKeyb();
            this.SuspendLayout();
            // 
            // btSchnittholz
            // 
            this.btSchnittholz.Location = new System.Drawing.Point(31, 116);
            this.btSchnittholz.Name = "btSchnittholz";
            this.btSchnittholz.Size = new System.Drawing.Size(109, 20);
            this.btSchnittholz.TabIndex = 2;
            this.btSchnittholz.Text = "Schnittholz";
            this.btSchnittholz.Click += new System.EventHandler(this.btSchnittholz_Click);
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.Black;
            this.lbTitle.ForeColor = System.Drawing.SystemColors.Window;
            this.lbTitle.Location = new System.Drawing.Point(31, 45);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(100, 20);
            this.lbTitle.Text = "lbTitle";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // timer_DateTime
            // 
            this.timer_DateTime.Interval = 500;
            // 
            // lbDateTime
            // 
            this.lbDateTime.Location = new System.Drawing.Point(31, 13);
            this.lbDateTime.Name = "lbDateTime";
            this.lbDateTime.Size = new System.Drawing.Size(100, 20);
            this.lbDateTime.Text = "lbDateTime";
            // 
            // pbLogo
            // 
            this.pbLogo.Location = new System.Drawing.Point(147, 15);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(100, 50);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // btStammdaten
            // 
            this.btStammdaten.Location = new System.Drawing.Point(31, 164);
            this.btStammdaten.Name = "btStammdaten";
            this.btStammdaten.Size = new System.Drawing.Size(109, 20);
            this.btStammdaten.TabIndex = 12;
            this.btStammdaten.Text = "Stammdaten";
            this.btStammdaten.Click += new System.EventHandler(this.btStammdaten_Click);
            // 
            // btEinstellungen
            // 
            this.btEinstellungen.Location = new System.Drawing.Point(35, 209);
            this.btEinstellungen.Name = "btEinstellungen";
            this.btEinstellungen.Size = new System.Drawing.Size(105, 20);
            this.btEinstellungen.TabIndex = 13;
            this.btEinstellungen.Text = "Einstellungen";
            this.btEinstellungen.Click += new System.EventHandler(this.btEinstellungen_Click);
            // 
            // btInfo
            // 
            this.btInfo.Location = new System.Drawing.Point(35, 252);
            this.btInfo.Name = "btInfo";
            this.btInfo.Size = new System.Drawing.Size(105, 20);
            this.btInfo.TabIndex = 17;
            this.btInfo.Text = "Systeminfo";
            this.btInfo.Click += new System.EventHandler(this.btInfo_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.btInfo);
            this.Controls.Add(this.btEinstellungen);
            this.Controls.Add(this.btStammdaten);
            this.Controls.Add(this.pbLogo);
            this.Controls.Add(this.lbDateTime);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.btSchnittholz);
            this.KeyPreview = true;
            this.Name = "FormMain";
            this.Text = "Mobile - Schnittholz";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyUp);
            this.Controls.SetChildIndex(this.btSchnittholz, 0);
            this.Controls.SetChildIndex(this.lbTitle, 0);
            this.Controls.SetChildIndex(this.lbDateTime, 0);
            this.Controls.SetChildIndex(this.pbLogo, 0);
            this.Controls.SetChildIndex(this.btStammdaten, 0);
            this.Controls.SetChildIndex(this.btEinstellungen, 0);
            this.Controls.SetChildIndex(this.btInfo, 0);
            this.ResumeLayout(false);

        }
		#endregion

        public FormMain()
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();

            lbDateTime.Bounds = new Rectangle(0, 0, 80, 34);
            lbDateTime.Font = myGlobals.myFont;
            pbLogo.Image = bmpLogo;
            // The logo takes the bitmap's own size and starts at x 80, right after the
            // 80-pixel-wide clock label.
            pbLogo.Bounds = new Rectangle(80, 1, bmpLogo.Width, bmpLogo.Height);
            lbTitle.Bounds = new Rectangle(0, 34, 240, 34);
            lbTitle.Font = myGlobals.myFont;

            // Hooked up here rather than in the designer; the timer stays disabled until
            // InitDialog runs.
            timer_DateTime.Tick += new EventHandler(timer_DateTime_Tick);

            ActKeyboard = myKeyboards.keyb_Main;
        }

        private void timer_DateTime_Tick(object sender, EventArgs e)
        {
            // 24-hour time on the first line, day.month.year below it. Day and month are
            // zero-padded to two digits and the year to four, so day 7 becomes "07".
            lbDateTime.Text = DateTime.Now.ToString("HH:mm:ss") + "\n" +
                String.Format("{0:00}.{1:00}.{2:0000}", DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year);
        }

        public override void InitDialog()
        {
            base.InitDialog();

            lbTitle.Text = "Schnittholzerfassung\nV" + myGlobals.Version;

            timer_DateTime.Enabled = true;
            // The direct call fills the label at once instead of waiting up to 500 ms for the
            // first tick.
            timer_DateTime_Tick(null, null);
        }

        public override void btClose_Click(object sender, EventArgs e)
        {
            // Only a Yes answer stops the timer and calls SwitchToForm with null; No leaves the
            // form running.
            if (myGlobals.theApp.ShowMessageYesNo("Programm beenden?") == DialogResult.Yes)
            {
                timer_DateTime.Enabled = false;
                myGlobals.theApp.SwitchToForm(null);
            }
        }

        private void btSchnittholz_Click(object sender, EventArgs e)
        {
            // In demo status the method returns early, so neither the cleanup nor the switch
            // happens.
            if (myGlobals.theApp.IsDemoStatus()) return;

            // The cleanup runs on every entry into capture, before formAUFMASSSel is shown.
            myGlobals.theApp.DeletePOSWithBreiteNull();
            timer_DateTime.Enabled = false;
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUFMASSSel);
        }

        private void btStammdaten_Click(object sender, EventArgs e)
        {
            if (myGlobals.theApp.IsDemoStatus()) return;

            timer_DateTime.Enabled = false;
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formSTAMMDATEN);
        }

        private void btEinstellungen_Click(object sender, EventArgs e)
        {
            // Settings and system info have no demo check, unlike the two buttons above.
            timer_DateTime.Enabled = false;
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formSETUP);
        }

        private void btInfo_Click(object sender, EventArgs e)
        {
            timer_DateTime.Enabled = false;
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formSYSTEMINFO);
        }

        private void FormMain_KeyUp(object sender, KeyEventArgs e)
        {
        }
    }
}
