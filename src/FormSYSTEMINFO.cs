/*
 * Shows a system information screen with the software version, the device serial number, the
 * licence state and the battery charge as a percentage bar. InitDialog fills the texts, takes one
 * battery reading at once and then starts a two-second timer that repeats the reading. Closing the
 * form stops the timer before switching back to the main form. The charge comes from the coredll
 * power API, which writes into a class with sequential layout.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Sense.Forms;

namespace DorvoTec
{
	public class FormSYSTEMINFO : Sense.Forms.FormKeyb
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lbTitle;
		private System.Windows.Forms.Label lbInfo;
		private System.Windows.Forms.Label lbSeriennummer;
		private System.Windows.Forms.Label lbAkku;
		private System.Windows.Forms.Label lbCaptionPercent;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Timer timerAkku;
        private System.Windows.Forms.Label lbLizenz;

        /// <summary>
        /// Only a return value of exactly 1 is treated as success below. With fUpdate false the
        /// system may return cached values rather than asking the driver.
        /// </summary>
        [DllImport("coredll")]
        private static extern UInt32 GetSystemPowerStatusEx(SYSTEM_POWER_STATUS_EX lpSystemPowerStatus, bool fUpdate);

		public FormSYSTEMINFO()
		{
			InitializeComponent();

			// These bounds replace the positions set in InitializeComponent, so designer changes
			// to position or size have no effect at run time. They are laid out for the
			// 240-pixel-wide client area.
			this.lbTitle.Bounds		= new Rectangle(0, 0, 240, 20);
			this.lbInfo.Bounds		= new Rectangle(5, 25, 230, 60);
			this.lbSeriennummer.Bounds= new Rectangle(5, 95, 230, 40);
            this.lbLizenz.Bounds    = new Rectangle(5, 145, 230, 20);
			this.lbAkku.Bounds		= new Rectangle(5, 245, 50, 20);
			this.lbCaptionPercent.Bounds= new Rectangle(55, 245, 50, 20);
			this.progressBar1.Bounds=new Rectangle(5, 265, 230, 20);

			this.lbTitle.Font			= myGlobals.myFont;
			this.lbAkku.Font			= myGlobals.myFont;
			this.lbCaptionPercent.Font	= myGlobals.myFont;
			this.lbInfo.Font			= myGlobals.myFont;
			this.lbSeriennummer.Font	= myGlobals.myFont;
            this.lbLizenz.Font          = myGlobals.myFont;

			this.ActKeyboard = myKeyboards.keyb_leiste;
		}


		public override void InitDialog()
		{
			base.InitDialog ();
			this.lbTitle.Text = "Systeminfo";

			this.lbAkku.Text = "Akku:";

			this.lbInfo.Text = "Software:" + "\n\n"
				+ "DralaVia Schnittholz" + "\n"
				+ "Version " + myGlobals.Version;

			string strGeraet = myGlobals.theApp.GetMySerialNumber(0);

			this.lbSeriennummer.Text = "Gerätenummer:" + "\n" + strGeraet;

            if (myGlobals.bLicensed)
            {
                this.lbLizenz.ForeColor = Color.Green;
                this.lbLizenz.Text = "Vollversion.";
            }
            else
            {
                this.lbLizenz.ForeColor = Color.Red;
                this.lbLizenz.Text = "Demoversion !";
            }

			// One reading is taken right away so the bar is filled before the first 2000 ms tick.
			// Passing null is harmless because the handler ignores its arguments.
			this.timerAkku_Tick(this, null);
			this.timerAkku.Enabled = true;
		}

		public override void btClose_Click (object sender, EventArgs e)
		{
			// The timer is stopped first so it does not keep polling the battery after the switch
			// to the main form.
			this.timerAkku.Enabled = false;
			myGlobals.theApp.SwitchToForm(myGlobals.theApp.formMain);
		}

		private void timerAkku_Tick(object sender, System.EventArgs e)
		{
			try
			{
			int iVal = getBatteryPower();

			// A percentage outside the bar's range (255: unknown, e.g. on mains) keeps the previous
			// reading on screen.
			if (iVal > this.progressBar1.Maximum) return;
			// iVal is a byte and cannot go negative, so only the upper bound needs checking. With
			// the bar's default range, 0 to 100 is accepted.
			this.progressBar1.Value = iVal;

				this.lbCaptionPercent.Text = string.Format("{0}%", this.progressBar1.Value);

			}
			catch (System.Exception ex)
			{
                myGlobals.theApp.WriteToLogFile(this.ToString() + " timerAkku_Tick ", ex);
			}
		}

		/// <summary>
		/// Returns the battery percentage, or 0 when the native call does not return 1 or throws;
		/// an exception is logged. A result of 0 therefore looks the same as an empty battery.
		/// </summary>
		public static byte getBatteryPower()
		{
			try
			{
				SYSTEM_POWER_STATUS_EX sps = new SYSTEM_POWER_STATUS_EX();

				uint result = GetSystemPowerStatusEx(sps, false);

				if (result == 1)
				{
					return sps.BatteryLifePercent;
				}
			}
			catch(System.Exception ex)
			{
                myGlobals.theApp.WriteToLogFile("FormSYSTEMINFO getBatteryPower ", ex);
			}
			return 0;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.lbTitle = new System.Windows.Forms.Label();
            this.lbInfo = new System.Windows.Forms.Label();
            this.lbSeriennummer = new System.Windows.Forms.Label();
            this.lbAkku = new System.Windows.Forms.Label();
            this.lbCaptionPercent = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.timerAkku = new System.Windows.Forms.Timer();
            this.lbLizenz = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btEnter
            // 
            this.btEnter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btEnter.Location = new System.Drawing.Point(0, 0);
            this.btEnter.Size = new System.Drawing.Size(0, 0);
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.Black;
            this.lbTitle.ForeColor = System.Drawing.SystemColors.Window;
            this.lbTitle.Location = new System.Drawing.Point(62, 14);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(100, 20);
            this.lbTitle.Text = "lbTitle";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbInfo
            // 
            this.lbInfo.Location = new System.Drawing.Point(59, 64);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(100, 20);
            this.lbInfo.Text = "lbInfo";
            // 
            // lbSeriennummer
            // 
            this.lbSeriennummer.Location = new System.Drawing.Point(59, 95);
            this.lbSeriennummer.Name = "lbSeriennummer";
            this.lbSeriennummer.Size = new System.Drawing.Size(100, 20);
            this.lbSeriennummer.Text = "lbSeriennummer";
            // 
            // lbAkku
            // 
            this.lbAkku.Location = new System.Drawing.Point(30, 145);
            this.lbAkku.Name = "lbAkku";
            this.lbAkku.Size = new System.Drawing.Size(56, 20);
            this.lbAkku.Text = "lbAkku";
            // 
            // lbCaptionPercent
            // 
            this.lbCaptionPercent.Location = new System.Drawing.Point(110, 145);
            this.lbCaptionPercent.Name = "lbCaptionPercent";
            this.lbCaptionPercent.Size = new System.Drawing.Size(100, 20);
            this.lbCaptionPercent.Text = "lbCaptionPercent";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(30, 168);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(164, 20);
            // 
            // timerAkku
            // 
            this.timerAkku.Interval = 2000;
            this.timerAkku.Tick += new System.EventHandler(this.timerAkku_Tick);
            // 
            // lbLizenz
            // 
            this.lbLizenz.Location = new System.Drawing.Point(64, 119);
            this.lbLizenz.Name = "lbLizenz";
            this.lbLizenz.Size = new System.Drawing.Size(100, 20);
            this.lbLizenz.Text = "lbLizenz";
            this.lbLizenz.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FormSYSTEMINFO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.lbLizenz);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.lbSeriennummer);
            this.Controls.Add(this.lbAkku);
            this.Controls.Add(this.lbCaptionPercent);
            this.Name = "FormSYSTEMINFO";
            this.Text = "Mobile - Schnittholz";
            this.Controls.SetChildIndex(this.btEnter, 0);
            this.Controls.SetChildIndex(this.lbCaptionPercent, 0);
            this.Controls.SetChildIndex(this.lbAkku, 0);
            this.Controls.SetChildIndex(this.lbSeriennummer, 0);
            this.Controls.SetChildIndex(this.lbTitle, 0);
            this.Controls.SetChildIndex(this.lbInfo, 0);
            this.Controls.SetChildIndex(this.progressBar1, 0);
            this.Controls.SetChildIndex(this.lbLizenz, 0);
            this.ResumeLayout(false);

		}
	}



	/// <summary>
	/// Field order and sizes must match the native structure exactly, because the native call
	/// writes into it by position. The Reserved bytes keep the following fields at their expected
	/// offsets.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public class SYSTEM_POWER_STATUS_EX 
	{
		public byte ACLineStatus;
		public byte BatteryFlag;
		public byte BatteryLifePercent;
		public byte Reserved1;
		public uint BatteryLifeTime;
		public uint BatteryFullLifeTime;
		public byte Reserved2;
		public byte BackupBatteryFlag;
		public byte BackupBatteryLifePercent;
		public byte Reserved3;
		public uint BackupBatteryLifeTime;
		public uint BackupBatteryFullLifeTime;
	}
}
