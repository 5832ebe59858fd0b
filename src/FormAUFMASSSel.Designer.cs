namespace DorvoTec
{
	partial class FormAUFMASSSel
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btKopfdaten = new Sense.Forms.ButtonKeyb();
			this.btNeuesAufmass = new Sense.Forms.ButtonKeyb();
			this.btBearbeiten = new Sense.Forms.ButtonKeyb();
			this.btLoeschen = new Sense.Forms.ButtonKeyb();
			this.btParameter = new Sense.Forms.ButtonKeyb();
			this.btDrucken = new Sense.Forms.ButtonKeyb();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.btDueMarkieren = new Sense.Forms.ButtonKeyb();
			this.btDueSenden = new Sense.Forms.ButtonKeyb();
			this.btAuswertung = new Sense.Forms.ButtonKeyb();
			this.listBox1 = new OpenNETCF.Windows.Forms.ListBox2();
			this.lbCaption = new System.Windows.Forms.Label();
			this.btBackup = new Sense.Forms.ButtonKeyb();
			this.tabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btEnter
			// 
			this.btEnter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// btKopfdaten
			// 
			this.btKopfdaten.Location = new System.Drawing.Point(17, 156);
			this.btKopfdaten.Name = "btKopfdaten";
			this.btKopfdaten.Size = new System.Drawing.Size(72, 20);
			this.btKopfdaten.TabIndex = 12;
			this.btKopfdaten.Text = "Kopfdaten";
			this.btKopfdaten.Click += new System.EventHandler(this.btKopfdaten_Click);
			// 
			// btNeuesAufmass
			// 
			this.btNeuesAufmass.Location = new System.Drawing.Point(17, 130);
			this.btNeuesAufmass.Name = "btNeuesAufmass";
			this.btNeuesAufmass.Size = new System.Drawing.Size(72, 20);
			this.btNeuesAufmass.TabIndex = 13;
			this.btNeuesAufmass.Text = "Neues Aufmass";
			this.btNeuesAufmass.Click += new System.EventHandler(this.btNeuesAufmass_Click);
			// 
			// btBearbeiten
			// 
			this.btBearbeiten.Location = new System.Drawing.Point(17, 182);
			this.btBearbeiten.Name = "btBearbeiten";
			this.btBearbeiten.Size = new System.Drawing.Size(72, 20);
			this.btBearbeiten.TabIndex = 14;
			this.btBearbeiten.Text = "Bearbeiten";
			this.btBearbeiten.Click += new System.EventHandler(this.btBearbeiten_Click);
			// 
			// btLoeschen
			// 
			this.btLoeschen.Location = new System.Drawing.Point(17, 208);
			this.btLoeschen.Name = "btLoeschen";
			this.btLoeschen.Size = new System.Drawing.Size(72, 20);
			this.btLoeschen.TabIndex = 15;
			this.btLoeschen.Text = "Löschen";
			this.btLoeschen.Click += new System.EventHandler(this.btLoeschen_Click);
			// 
			// btParameter
			// 
			this.btParameter.Location = new System.Drawing.Point(95, 182);
			this.btParameter.Name = "btParameter";
			this.btParameter.Size = new System.Drawing.Size(72, 20);
			this.btParameter.TabIndex = 16;
			this.btParameter.Text = "Parameter";
			this.btParameter.Click += new System.EventHandler(this.btParameter_Click);
			// 
			// btDrucken
			// 
			this.btDrucken.Location = new System.Drawing.Point(95, 208);
			this.btDrucken.Name = "btDrucken";
			this.btDrucken.Size = new System.Drawing.Size(72, 20);
			this.btDrucken.TabIndex = 17;
			this.btDrucken.Text = "Drucken";
			this.btDrucken.Click += new System.EventHandler(this.btDrucken_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.None;
			this.tabControl1.Location = new System.Drawing.Point(15, 234);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(220, 37);
			this.tabControl1.TabIndex = 18;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Location = new System.Drawing.Point(0, 0);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(220, 14);
			this.tabPage1.Text = "Aufmass";
			// 
			// tabPage2
			// 
			this.tabPage2.Location = new System.Drawing.Point(0, 0);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(212, 11);
			this.tabPage2.Text = "Param/Druck/Sich";
			// 
			// tabPage3
			// 
			this.tabPage3.Location = new System.Drawing.Point(0, 0);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(212, 11);
			this.tabPage3.Text = "DÜ";
			// 
			// btDueMarkieren
			// 
			this.btDueMarkieren.Location = new System.Drawing.Point(126, 130);
			this.btDueMarkieren.Name = "btDueMarkieren";
			this.btDueMarkieren.Size = new System.Drawing.Size(109, 20);
			this.btDueMarkieren.TabIndex = 19;
			this.btDueMarkieren.Text = "DueMarkieren";
			this.btDueMarkieren.Click += new System.EventHandler(this.btDueMarkieren_Click);
			// 
			// btDueSenden
			// 
			this.btDueSenden.Location = new System.Drawing.Point(126, 156);
			this.btDueSenden.Name = "btDueSenden";
			this.btDueSenden.Size = new System.Drawing.Size(109, 20);
			this.btDueSenden.TabIndex = 20;
			this.btDueSenden.Text = "DueSenden";
			this.btDueSenden.Click += new System.EventHandler(this.btDueSenden_Click);
			// 
			// btAuswertung
			// 
			this.btAuswertung.Location = new System.Drawing.Point(173, 182);
			this.btAuswertung.Name = "btAuswertung";
			this.btAuswertung.Size = new System.Drawing.Size(72, 20);
			this.btAuswertung.TabIndex = 21;
			this.btAuswertung.Text = "btAuswertung";
			this.btAuswertung.Click += new System.EventHandler(this.btAuswertung_Click);
			// 
			// listBox1
			// 
			this.listBox1.BackgroundImage = null;
			this.listBox1.EvenItemColor = System.Drawing.Color.Transparent;
			this.listBox1.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold);
			this.listBox1.LineColor = System.Drawing.Color.Black;
			this.listBox1.Location = new System.Drawing.Point(0, 30);
			this.listBox1.Name = "listBox1";
			this.listBox1.ShowLines = true;
			this.listBox1.Size = new System.Drawing.Size(240, 50);
			this.listBox1.TabIndex = 22;
			this.listBox1.Text = "listBox1";
			// 
			// lbCaption
			// 
			this.lbCaption.BackColor = System.Drawing.Color.Black;
			this.lbCaption.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold);
			this.lbCaption.ForeColor = System.Drawing.SystemColors.Window;
			this.lbCaption.Location = new System.Drawing.Point(17, 11);
			this.lbCaption.Name = "lbCaption";
			this.lbCaption.Size = new System.Drawing.Size(211, 20);
			this.lbCaption.Text = "lbCaption";
			// 
			// btBackup
			// 
			this.btBackup.Location = new System.Drawing.Point(169, 208);
			this.btBackup.Name = "btBackup";
			this.btBackup.Size = new System.Drawing.Size(76, 20);
			this.btBackup.TabIndex = 23;
			this.btBackup.Text = "btBackup";
			this.btBackup.Click += new System.EventHandler(this.btBackup_Click);
			// 
			// FormAUFMASSSel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(249, 310);
			this.Controls.Add(this.btBackup);
			this.Controls.Add(this.lbCaption);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.btAuswertung);
			this.Controls.Add(this.btDueSenden);
			this.Controls.Add(this.btDueMarkieren);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.btDrucken);
			this.Controls.Add(this.btParameter);
			this.Controls.Add(this.btLoeschen);
			this.Controls.Add(this.btBearbeiten);
			this.Controls.Add(this.btNeuesAufmass);
			this.Controls.Add(this.btKopfdaten);
			this.Name = "FormAUFMASSSel";
			this.Text = "Mobile - Schnittholz";
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormAUFMASSSel_MouseUp);
			this.Controls.SetChildIndex(this.keybpanel, 0);
			this.Controls.SetChildIndex(this.btEnter, 0);
			this.Controls.SetChildIndex(this.btKopfdaten, 0);
			this.Controls.SetChildIndex(this.btNeuesAufmass, 0);
			this.Controls.SetChildIndex(this.btBearbeiten, 0);
			this.Controls.SetChildIndex(this.btLoeschen, 0);
			this.Controls.SetChildIndex(this.btParameter, 0);
			this.Controls.SetChildIndex(this.btDrucken, 0);
			this.Controls.SetChildIndex(this.tabControl1, 0);
			this.Controls.SetChildIndex(this.btDueMarkieren, 0);
			this.Controls.SetChildIndex(this.btDueSenden, 0);
			this.Controls.SetChildIndex(this.btAuswertung, 0);
			this.Controls.SetChildIndex(this.listBox1, 0);
			this.Controls.SetChildIndex(this.lbCaption, 0);
			this.Controls.SetChildIndex(this.btBackup, 0);
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private Sense.Forms.ButtonKeyb btKopfdaten;
		private Sense.Forms.ButtonKeyb btNeuesAufmass;
		private Sense.Forms.ButtonKeyb btBearbeiten;
		private Sense.Forms.ButtonKeyb btLoeschen;
		private Sense.Forms.ButtonKeyb btParameter;
		private Sense.Forms.ButtonKeyb btDrucken;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private Sense.Forms.ButtonKeyb btDueMarkieren;
		private Sense.Forms.ButtonKeyb btDueSenden;
		private Sense.Forms.ButtonKeyb btAuswertung;
		private OpenNETCF.Windows.Forms.ListBox2 listBox1;
		private System.Windows.Forms.Label lbCaption;
		private Sense.Forms.ButtonKeyb btBackup;
	}
}
