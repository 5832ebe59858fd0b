/*
 * Implements a settings menu form whose buttons only switch the application to other forms through
 * myGlobals.theApp.SwitchToForm. The target forms are fields of theApp. Close leads back to
 * formMain, and the printer form returns here from both Close and Enter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sense.Forms;

namespace DorvoTec
{
	public class FormSETUP : FormKeyb
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lbTitle;
		private Sense.Forms.ButtonKeyb btDrucker;
		private Sense.Forms.ButtonKeyb btLizenz;
		private Sense.Forms.ButtonKeyb btSystem;
		private Sense.Forms.ButtonKeyb btDruckerProgramm;
		private Sense.Forms.ButtonKeyb btDataBackup;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		private void InitializeComponent()
		{
			this.lbTitle = new System.Windows.Forms.Label();
			this.btDrucker = new Sense.Forms.ButtonKeyb();
			this.btLizenz = new Sense.Forms.ButtonKeyb();
			this.btSystem = new Sense.Forms.ButtonKeyb();
			this.btDruckerProgramm = new Sense.Forms.ButtonKeyb();
			this.btDataBackup = new Sense.Forms.ButtonKeyb();
			this.SuspendLayout();
			// 
			// btEnter
			// 
			this.btEnter.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			// 
			// lbTitle
			// 
			this.lbTitle.BackColor = System.Drawing.Color.Black;
			this.lbTitle.ForeColor = System.Drawing.SystemColors.Window;
			this.lbTitle.Location = new System.Drawing.Point(64, 11);
			this.lbTitle.Name = "lbTitle";
			this.lbTitle.Size = new System.Drawing.Size(100, 20);
			this.lbTitle.Text = "lbTitle";
			this.lbTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btDrucker
			// 
			this.btDrucker.Location = new System.Drawing.Point(20, 56);
			this.btDrucker.Name = "btDrucker";
			this.btDrucker.Size = new System.Drawing.Size(72, 20);
			this.btDrucker.TabIndex = 3;
			this.btDrucker.Text = "btDrucker";
			this.btDrucker.Click += new System.EventHandler(this.btDrucker_Click);

			// 
			// btLizenz
			// 
			this.btLizenz.Location = new System.Drawing.Point(98, 92);
			this.btLizenz.Name = "btLizenz";
			this.btLizenz.Size = new System.Drawing.Size(72, 20);
			this.btLizenz.TabIndex = 4;
			this.btLizenz.Text = "btLizenz";
			this.btLizenz.Click += new System.EventHandler(this.btLizenz_Click);
			// 
			// btSystem
			// 
			this.btSystem.Location = new System.Drawing.Point(20, 92);
			this.btSystem.Name = "btSystem";
			this.btSystem.Size = new System.Drawing.Size(72, 20);
			this.btSystem.TabIndex = 5;
			this.btSystem.Text = "btSystem";
			this.btSystem.Click += new System.EventHandler(this.btSystem_Click);
			// 
			// btDruckerProgramm
			// 
			this.btDruckerProgramm.Location = new System.Drawing.Point(98, 56);
			this.btDruckerProgramm.Name = "btDruckerProgramm";
			this.btDruckerProgramm.Size = new System.Drawing.Size(139, 20);
			this.btDruckerProgramm.TabIndex = 6;
			this.btDruckerProgramm.Text = "btDruckerProgramm";
			this.btDruckerProgramm.Click += new System.EventHandler(this.btDruckerProgramm_Click);
			// 
			// btDataBackup
			// 
			this.btDataBackup.Location = new System.Drawing.Point(20, 151);
			this.btDataBackup.Name = "btDataBackup";
			this.btDataBackup.Size = new System.Drawing.Size(106, 20);
			this.btDataBackup.TabIndex = 8;
			this.btDataBackup.Text = "btDataBackup";
			this.btDataBackup.Click += new System.EventHandler(this.btDataBackup_Click);
			// 
			// FormSETUP
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.btDataBackup);
			this.Controls.Add(this.btDruckerProgramm);
			this.Controls.Add(this.lbTitle);
			this.Controls.Add(this.btDrucker);
			this.Controls.Add(this.btLizenz);
			this.Controls.Add(this.btSystem);
			this.Name = "FormSETUP";
			this.Text = "Mobile - Schnittholz";
			this.Controls.SetChildIndex(this.btEnter, 0);
			this.Controls.SetChildIndex(this.keybpanel, 0);
			this.Controls.SetChildIndex(this.btSystem, 0);
			this.Controls.SetChildIndex(this.btLizenz, 0);
			this.Controls.SetChildIndex(this.btDrucker, 0);
			this.Controls.SetChildIndex(this.lbTitle, 0);
			this.Controls.SetChildIndex(this.btDruckerProgramm, 0);
			this.Controls.SetChildIndex(this.btDataBackup, 0);
			this.ResumeLayout(false);

		}
		#endregion

		public FormSETUP()
		{
			// InitializeComponent creates lbTitle before the constructor resizes it to the full
			// 240-pixel width.
			InitializeComponent();
			this.lbTitle.Bounds = new Rectangle(0, 0, 240, 20);
			this.lbTitle.Font = myGlobals.myFont;
			this.ActKeyboard = myKeyboards.keyb_SETUP;
		}

		#region "public overrides.."
        public override void InitDialog()
        {
			base.InitDialog();
			// The title is set on each InitDialog call, not in the designer, where it holds only
			// the placeholder text "lbTitle".
			this.lbTitle.Text = "Funktionen / Einstellungen";
        }

		public override void btClose_Click(object sender, EventArgs e)
		{
			// Close goes back to the main form, which is the form Application.Run starts with.
			myGlobals.theApp.SwitchToForm(myGlobals.theApp.formMain);
		}
        #endregion

		#region local events

		private void btDrucker_Click(object sender, EventArgs e)
		{
			myGlobals.theApp.SwitchToForm(myGlobals.theApp.formPRINTER);
		}

		private void btLizenz_Click(object sender, EventArgs e)
		{
			myGlobals.theApp.SwitchToForm(myGlobals.theApp.formLIZENZ);
		}

		private void btSystem_Click(object sender, EventArgs e)
		{
			myGlobals.theApp.SwitchToForm(myGlobals.theApp.formSYSTEM);
		}

		private void btDruckerProgramm_Click(object sender, EventArgs e)
		{
			myGlobals.theApp.SwitchToForm(myGlobals.theApp.formPRINTERPROGRAMM);
		}

		private void btDataBackup_Click(object sender, EventArgs e)
		{
			myGlobals.theApp.SwitchToForm(myGlobals.theApp.formDATABACKUP);
		}
		#endregion

	}
}
