/*
 * Lets the user replace an old thickness value, an old length value, or both, with new ones across
 * the position rows in dsPOS for the current file and package. The constructor lays out the
 * controls and binds four numeric boxes to the dataset dsAUSWERTUNG_KOPF_POS. InitDialog resets
 * the boxes, sizes their fields from PARAMETER and leaves both sections unchecked. The checkbox
 * handlers enable and clear the matching pair of boxes. btEnter_Click checks and parses each
 * checked pair, scales thickness when needed, and calls ChangePOSlval once per pair; ChangePOSlval
 * rewrites each matching row, recomputes m3 and m2, and saves the row.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Sense.Db;
using Sense.Forms;

namespace DorvoTec {
	/// <summary>
	/// Summary description for FormKORREKTUR.
	/// </summary>
	public class FormKORREKTUR : FormDb {
		private System.Windows.Forms.Label lbTitle;
		private System.Windows.Forms.CheckBox cbStaerke;
		private System.Windows.Forms.CheckBox cbLaenge;
		private System.Windows.Forms.Label lbStaerkeAlt;
		private System.Windows.Forms.Label lbStaerkeNeu;
		private System.Windows.Forms.Label lbLaengeAlt;
		private System.Windows.Forms.Label lbLaengeNeu;
		/// <summary>
		/// The four TextBoxDb boxes are bound to dataset fields in the constructor and rebound in
		/// InitDialog. Their designer positions are replaced by the Bounds set in the constructor.
		/// </summary>
		private Sense.Db.TextBoxDb tbStaerkeAlt;
		private Sense.Db.TextBoxDb tbStaerkeNeu;
		private Sense.Db.TextBoxDb tbLaengeAlt;
		private Sense.Db.TextBoxDb tbLaengeNeu;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Designer components are disposed only on an explicit dispose; FormDb then releases
			// its own resources in both cases.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.lbTitle = new System.Windows.Forms.Label();
			this.cbStaerke = new System.Windows.Forms.CheckBox();
			this.cbLaenge = new System.Windows.Forms.CheckBox();
			this.lbStaerkeAlt = new System.Windows.Forms.Label();
			this.lbStaerkeNeu = new System.Windows.Forms.Label();
			this.lbLaengeAlt = new System.Windows.Forms.Label();
			this.lbLaengeNeu = new System.Windows.Forms.Label();
			this.tbStaerkeAlt = new Sense.Db.TextBoxDb();
			this.tbStaerkeNeu = new Sense.Db.TextBoxDb();
			this.tbLaengeAlt = new Sense.Db.TextBoxDb();
			this.tbLaengeNeu = new Sense.Db.TextBoxDb();
			this.SuspendLayout();
			// 
			// btEnter
			// 
			((System.Windows.Forms.Control)(this.btEnter)).Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Bold);
			((System.Windows.Forms.Control)(this.btEnter)).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(this.btEnter)).Size = new System.Drawing.Size(0, 0);
			// 
			// lbTitle
			// 
			this.lbTitle.BackColor = System.Drawing.Color.Black;
			this.lbTitle.ForeColor = System.Drawing.SystemColors.Window;
			this.lbTitle.Location = new System.Drawing.Point(62, 9);
			this.lbTitle.Name = "lbTitle";
			this.lbTitle.Size = new System.Drawing.Size(100, 20);
			this.lbTitle.Text = "lbTitle";
			this.lbTitle.TextAlign = ContentAlignment.TopCenter;
			// 
			// cbStaerke
			// 
			this.cbStaerke.Location = new System.Drawing.Point(13, 47);
			this.cbStaerke.Name = "cbStaerke";
			this.cbStaerke.Size = new System.Drawing.Size(100, 20);
			this.cbStaerke.TabIndex = 3;
			this.cbStaerke.TabStop = false;
			this.cbStaerke.Text = "cbStaerke";
			this.cbStaerke.Click += new System.EventHandler(this.cbStaerke_Click);
			// 
			// cbLaenge
			// 
			this.cbLaenge.Location = new System.Drawing.Point(13, 147);
			this.cbLaenge.Name = "cbLaenge";
			this.cbLaenge.Size = new System.Drawing.Size(100, 20);
			this.cbLaenge.TabIndex = 4;
			this.cbLaenge.TabStop = false;
			this.cbLaenge.Text = "cbLaenge";
			this.cbLaenge.Click += new System.EventHandler(this.cbLaenge_Click);
			// 
			// lbStaerkeAlt
			// 
			this.lbStaerkeAlt.Location = new System.Drawing.Point(13, 70);
			this.lbStaerkeAlt.Name = "lbStaerkeAlt";
			this.lbStaerkeAlt.Size = new System.Drawing.Size(72, 20);
			this.lbStaerkeAlt.Text = "lbStaerkeAlt";
			// 
			// lbStaerkeNeu
			// 
			this.lbStaerkeNeu.Location = new System.Drawing.Point(119, 70);
			this.lbStaerkeNeu.Name = "lbStaerkeNeu";
			this.lbStaerkeNeu.Size = new System.Drawing.Size(86, 20);
			this.lbStaerkeNeu.Text = "lbStaerkeNeu";
			// 
			// lbLaengeAlt
			// 
			this.lbLaengeAlt.Location = new System.Drawing.Point(13, 170);
			this.lbLaengeAlt.Name = "lbLaengeAlt";
			this.lbLaengeAlt.Size = new System.Drawing.Size(100, 20);
			this.lbLaengeAlt.Text = "lbLaengeAlt";
			// 
			// lbLaengeNeu
			// 
			this.lbLaengeNeu.Location = new System.Drawing.Point(119, 170);
			this.lbLaengeNeu.Name = "lbLaengeNeu";
			this.lbLaengeNeu.Size = new System.Drawing.Size(100, 20);
			this.lbLaengeNeu.Text = "lbLaengeNeu";
			// 
			// tbStaerkeAlt
			// 
			this.tbStaerkeAlt.AfterInputField = null;
			this.tbStaerkeAlt.Caret = 0;
			this.tbStaerkeAlt.DbField = null;
			this.tbStaerkeAlt.DecimalPlaces = 0;
			this.tbStaerkeAlt.Keyboard = null;
			this.tbStaerkeAlt.Label = null;
			((System.Windows.Forms.Control)(this.tbStaerkeAlt)).Location = new System.Drawing.Point(13, 93);
			((System.Windows.Forms.Control)(this.tbStaerkeAlt)).Name = "tbStaerkeAlt";
			this.tbStaerkeAlt.Page = 0U;
			((System.Windows.Forms.Control)(this.tbStaerkeAlt)).Size = new System.Drawing.Size(100, 21);
			((System.Windows.Forms.Control)(this.tbStaerkeAlt)).TabIndex = 9;
			((System.Windows.Forms.Control)(this.tbStaerkeAlt)).Text = "tbStaerkeAlt";
			this.tbStaerkeAlt.ValidateFor = ValidationType.NumOnly;
			// 
			// tbStaerkeNeu
			// 
			this.tbStaerkeNeu.AfterInputField = null;
			this.tbStaerkeNeu.Caret = 0;
			this.tbStaerkeNeu.DbField = null;
			this.tbStaerkeNeu.DecimalPlaces = 0;
			this.tbStaerkeNeu.Keyboard = null;
			this.tbStaerkeNeu.Label = null;
			((System.Windows.Forms.Control)(this.tbStaerkeNeu)).Location = new System.Drawing.Point(119, 93);
			((System.Windows.Forms.Control)(this.tbStaerkeNeu)).Name = "tbStaerkeNeu";
			this.tbStaerkeNeu.Page = 0U;
			((System.Windows.Forms.Control)(this.tbStaerkeNeu)).Size = new System.Drawing.Size(100, 21);
			((System.Windows.Forms.Control)(this.tbStaerkeNeu)).TabIndex = 10;
			((System.Windows.Forms.Control)(this.tbStaerkeNeu)).Text = "tbStaerkeNeu";
			this.tbStaerkeNeu.ValidateFor = ValidationType.NumOnly;
			// 
			// tbLaengeAlt
			// 
			this.tbLaengeAlt.AfterInputField = null;
			this.tbLaengeAlt.Caret = 0;
			this.tbLaengeAlt.DbField = null;
			this.tbLaengeAlt.DecimalPlaces = 0;
			this.tbLaengeAlt.Keyboard = null;
			this.tbLaengeAlt.Label = null;
			((System.Windows.Forms.Control)(this.tbLaengeAlt)).Location = new System.Drawing.Point(13, 193);
			((System.Windows.Forms.Control)(this.tbLaengeAlt)).Name = "tbLaengeAlt";
			this.tbLaengeAlt.Page = 0U;
			((System.Windows.Forms.Control)(this.tbLaengeAlt)).Size = new System.Drawing.Size(100, 21);
			((System.Windows.Forms.Control)(this.tbLaengeAlt)).TabIndex = 11;
			((System.Windows.Forms.Control)(this.tbLaengeAlt)).Text = "tbLaengeAlt";
			this.tbLaengeAlt.ValidateFor = ValidationType.NumOnly;
			// 
			// tbLaengeNeu
			// 
			this.tbLaengeNeu.AfterInputField = null;
			this.tbLaengeNeu.Caret = 0;
			this.tbLaengeNeu.DbField = null;
			this.tbLaengeNeu.DecimalPlaces = 0;
			this.tbLaengeNeu.Keyboard = null;
			this.tbLaengeNeu.Label = null;
			((System.Windows.Forms.Control)(this.tbLaengeNeu)).Location = new System.Drawing.Point(119, 193);
			((System.Windows.Forms.Control)(this.tbLaengeNeu)).Name = "tbLaengeNeu";
			this.tbLaengeNeu.Page = 0U;
			((System.Windows.Forms.Control)(this.tbLaengeNeu)).Size = new System.Drawing.Size(100, 21);
			((System.Windows.Forms.Control)(this.tbLaengeNeu)).TabIndex = 12;
			((System.Windows.Forms.Control)(this.tbLaengeNeu)).Text = "tbLaengeNeu";
			this.tbLaengeNeu.ValidateFor = ValidationType.NumOnly;
			// 
			// FormKORREKTUR
			// 
			((System.Windows.Forms.ContainerControl)(this)).AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			((System.Windows.Forms.ContainerControl)(this)).AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			((System.Windows.Forms.Control)(this)).ClientSize = new System.Drawing.Size(240, 294);
			((System.Windows.Forms.Control)(this)).Controls.Add(this.lbTitle);
			((System.Windows.Forms.Control)(this)).Controls.Add(this.cbStaerke);
			((System.Windows.Forms.Control)(this)).Controls.Add(this.lbStaerkeAlt);
			((System.Windows.Forms.Control)(this)).Controls.Add(this.tbLaengeNeu);
			((System.Windows.Forms.Control)(this)).Controls.Add(this.tbStaerkeAlt);
			((System.Windows.Forms.Control)(this)).Controls.Add(this.lbStaerkeNeu);
			((System.Windows.Forms.Control)(this)).Controls.Add(this.tbLaengeAlt);
			((System.Windows.Forms.Control)(this)).Controls.Add(this.lbLaengeNeu);
			((System.Windows.Forms.Control)(this)).Controls.Add(this.lbLaengeAlt);
			((System.Windows.Forms.Control)(this)).Controls.Add(this.cbLaenge);
			((System.Windows.Forms.Control)(this)).Controls.Add(this.tbStaerkeNeu);
			((System.Windows.Forms.Control)(this)).Name = "FormKORREKTUR";
			((System.Windows.Forms.Control)(this)).Text = "Mobile - Schnittholz";
			base.Controls.SetChildIndex(((System.Windows.Forms.Control)(this.tbStaerkeNeu)), 0);
			base.Controls.SetChildIndex(((System.Windows.Forms.Control)(this.cbLaenge)), 0);
			base.Controls.SetChildIndex(((System.Windows.Forms.Control)(this.lbLaengeAlt)), 0);
			base.Controls.SetChildIndex(((System.Windows.Forms.Control)(this.lbLaengeNeu)), 0);
			base.Controls.SetChildIndex(((System.Windows.Forms.Control)(this.tbLaengeAlt)), 0);
			base.Controls.SetChildIndex(((System.Windows.Forms.Control)(this.lbStaerkeNeu)), 0);
			base.Controls.SetChildIndex(((System.Windows.Forms.Control)(this.tbStaerkeAlt)), 0);
			base.Controls.SetChildIndex(((System.Windows.Forms.Control)(this.tbLaengeNeu)), 0);
			base.Controls.SetChildIndex(((System.Windows.Forms.Control)(this.lbStaerkeAlt)), 0);
			base.Controls.SetChildIndex(((System.Windows.Forms.Control)(this.cbStaerke)), 0);
			base.Controls.SetChildIndex(((System.Windows.Forms.Control)(this.lbTitle)), 0);
			base.Controls.SetChildIndex(((System.Windows.Forms.Control)(this.btEnter)), 0);
			((System.Windows.Forms.Control)(this)).ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The Bounds set after InitializeComponent replace the designer's positions and sizes with
		/// a layout 240 pixels wide. Errors while binding are only logged, so the form is still
		/// constructed.
		/// </summary>
		public FormKORREKTUR() {
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			this.Dataset = myGlobals.theApp.dsAUSWERTUNG_KOPF_POS;
			this.lbTitle.Bounds = new Rectangle(0, 000, 240, 15);
			this.cbStaerke.Bounds = new Rectangle(5, 20, 230, 15);
			this.lbStaerkeAlt.Bounds = new Rectangle(5, 40, 35, 17);
			((System.Windows.Forms.Control)(this.tbStaerkeAlt)).Bounds = new Rectangle(45, 40, 35, 17);
			this.lbStaerkeNeu.Bounds = new Rectangle(125, 40, 35, 17);
			((System.Windows.Forms.Control)(this.tbStaerkeNeu)).Bounds = new Rectangle(165, 40, 35, 17);
			this.cbLaenge.Bounds = new Rectangle(5, 80, 230, 15);
			this.lbLaengeAlt.Bounds = new Rectangle(5, 100, 35, 17);
			((System.Windows.Forms.Control)(this.tbLaengeAlt)).Bounds = new Rectangle(45, 100, 35, 17);
			this.lbLaengeNeu.Bounds = new Rectangle(125, 100, 35, 17);
			((System.Windows.Forms.Control)(this.tbLaengeNeu)).Bounds = new Rectangle(165, 100, 35, 17);
			this.lbTitle.Font = myGlobals.myFont;
			this.cbStaerke.Font = myGlobals.myFont;
			this.lbStaerkeAlt.Font = myGlobals.myFont;
			this.lbStaerkeNeu.Font = myGlobals.myFont;
			((System.Windows.Forms.Control)(this.tbStaerkeAlt)).Font = myGlobals.myFont;
			((System.Windows.Forms.Control)(this.tbStaerkeNeu)).Font = myGlobals.myFont;
			this.cbLaenge.Font = myGlobals.myFont;
			this.lbLaengeAlt.Font = myGlobals.myFont;
			this.lbLaengeNeu.Font = myGlobals.myFont;
			((System.Windows.Forms.Control)(this.tbLaengeAlt)).Font = myGlobals.myFont;
			((System.Windows.Forms.Control)(this.tbLaengeNeu)).Font = myGlobals.myFont;

			try {
				// Each box is bound to one SumNum field of Dataset, uses the numeric keyboard and
				// is linked to its label; the form itself uses the keyb_leiste keyboard.
				this.tbStaerkeAlt.SetProperties(this.Dataset.Field("SumNum1"), 1, myKeyboards.keyb_num, this.lbStaerkeAlt, null);
				this.tbStaerkeNeu.SetProperties(this.Dataset.Field("SumNum2"), 1, myKeyboards.keyb_num, this.lbStaerkeNeu, null);
				this.tbLaengeAlt.SetProperties(this.Dataset.Field("SumNum3"), 1, myKeyboards.keyb_num, this.lbLaengeAlt, null);
				this.tbLaengeNeu.SetProperties(this.Dataset.Field("SumNum4"), 1, myKeyboards.keyb_num, this.lbLaengeNeu, null);
				this.ActKeyboard = this.Keyboard = myKeyboards.keyb_leiste;

				this.ClearFields();
			} 
			catch (Exception ex) { 
				myGlobals.theApp.WriteToLogFile(this.ToString() + " Konstruktor ", ex);
			}
		}

		/// <summary>
		/// Resets the form: clears the dataset table and the box values, reloads PARAMETER for the
		/// current pk_IDFile, then sets the field formats before disabling both sections.
		/// </summary>
		public override void InitDialog() {
			base.InitDialog();

			this.lbTitle.Text = "Korrektur";
			// 'J' gives a thickness caption without mm. Any other value shows mm, and
			// btEnter_Click scales thickness by ten only for 'N'.
			if (PARAMETER.StaerkeEingabe == "J") {
				this.cbStaerke.Text = "Stärke (10.):";
			}
			else {
				this.cbStaerke.Text = "Stärke (mm):";
			}
			this.lbStaerkeAlt.Text = "Alt";
			this.lbStaerkeNeu.Text = "Neu";
			this.cbLaenge.Text = "Länge (cm):";
			this.lbLaengeAlt.Text = "Alt";
			this.lbLaengeNeu.Text = "Neu";

			try {
				this.Dataset.ClearTable(null);
				this.ClearFields();
				PARAMETER.FillParameter(myGlobals.pk_IDFile);

				// With StaerkeLaenge '2' or '3', the thickness fields get that number as Before
				// and Length, and After is set to 0. Any other value leaves their earlier format
				// in place. The length fields are set to 3 in every case.
				if (PARAMETER.StaerkeLaenge == "2") {
					this.Dataset.Fields[0].Before = 2;
					this.Dataset.Fields[0].After = 0;
					this.Dataset.Fields[0].Length = 2;
					this.tbStaerkeAlt.DbField = this.Dataset.Fields[0];
					this.Dataset.Fields[1].Before = 2;
					this.Dataset.Fields[1].After = 0;
					this.Dataset.Fields[1].Length = 2;
					this.tbStaerkeNeu.DbField = this.Dataset.Fields[1];
				}
				if (PARAMETER.StaerkeLaenge == "3") {
					this.Dataset.Fields[0].Before = 3;
					this.Dataset.Fields[0].After = 0;
					this.Dataset.Fields[0].Length = 3;
					this.tbStaerkeAlt.DbField = this.Dataset.Fields[0];
					this.Dataset.Fields[1].Before = 3;
					this.Dataset.Fields[1].After = 0;
					this.Dataset.Fields[1].Length = 3;
					this.tbStaerkeNeu.DbField = this.Dataset.Fields[1];
				}
				this.Dataset.Fields[2].Before = 3;
				this.Dataset.Fields[2].After = 0;
				this.Dataset.Fields[2].Length = 3;
				this.tbLaengeAlt.DbField = this.Dataset.Fields[2];
				this.Dataset.Fields[3].Before = 3;
				this.Dataset.Fields[3].After = 0;
				this.Dataset.Fields[3].Length = 3;
				this.tbLaengeNeu.DbField = this.Dataset.Fields[3];

				// Both sections start unchecked, and the Enable calls also empty all four boxes.
				this.cbStaerke.CheckState = CheckState.Unchecked;
				this.cbLaenge.CheckState = CheckState.Unchecked;
				this.EnableStaerekeFields(false);
				this.EnableLaengeFields(false);
			} 
			catch (Exception ex) { 
				myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog ", ex);
			}
		}

		public override void btClose_Click(object sender, EventArgs e) {
			myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUSWAHLERFASSUNG);
		}

		/// <summary>
		/// Only the checked sections are validated, and validation stops at the first empty box,
		/// with focus moved to it. A value Int64.Parse rejects, because it is not a number or is
		/// too large, is logged and reported with the same message.
		/// </summary>
		public override void btEnter_Click(object sender, EventArgs e) {
			long staerkealt, staerkeneu, laengealt, laengeneu, staerkeneu2, laengeneu2;

			staerkealt = 0;
			staerkeneu = 0;
			laengealt = 0;
			laengeneu = 0;
			staerkeneu2 = 0;
			laengeneu2 = 0;

			// Nothing checked means there is nothing to change.
			if (this.cbStaerke.CheckState == CheckState.Unchecked && this.cbLaenge.CheckState == CheckState.Unchecked) {
				myGlobals.theApp.ShowMessageOk("Eingabe fehlt!");
				return;
			}

			if (this.cbStaerke.CheckState == CheckState.Checked) {
				try {
					this.tbStaerkeAlt.Text = this.tbStaerkeAlt.Text.Trim();
					if (this.tbStaerkeAlt.Text.Length < 1) {
						myGlobals.theApp.ShowMessageOk("Eingabe fehlt!");
						this.tbStaerkeAlt.Focus();
						return;
					}
					staerkealt = Int64.Parse(this.tbStaerkeAlt.Text);
					this.tbStaerkeNeu.Text = this.tbStaerkeNeu.Text.Trim();
					if (this.tbStaerkeNeu.Text.Length < 1) {
						myGlobals.theApp.ShowMessageOk("Eingabe fehlt!");
						this.tbStaerkeNeu.Focus();
						return;
					}
					staerkeneu = Int64.Parse(this.tbStaerkeNeu.Text);
				} 
				catch (Exception ex) {
					myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Click 1 ", ex);
					myGlobals.theApp.ShowMessageOk("Eingabe fehlt!");
					return;
				}
			}
			if (this.cbLaenge.CheckState == CheckState.Checked) {
				try {
					this.tbLaengeAlt.Text = this.tbLaengeAlt.Text.Trim();
					if (this.tbLaengeAlt.Text.Length < 1) {
						myGlobals.theApp.ShowMessageOk("Eingabe fehlt!");
						this.tbLaengeAlt.Focus();
						return;
					}
					laengealt = Int64.Parse(this.tbLaengeAlt.Text);
					this.tbLaengeNeu.Text = this.tbLaengeNeu.Text.Trim();
					if (this.tbLaengeNeu.Text.Length < 1) {
						myGlobals.theApp.ShowMessageOk("Eingabe fehlt!");
						this.tbLaengeNeu.Focus();
						return;
					}
					laengeneu = Int64.Parse(this.tbLaengeNeu.Text);
				} 
				catch (Exception ex) {
					myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Click 2 ", ex);
					myGlobals.theApp.ShowMessageOk("Eingabe fehlt!");
					return;
				}
			}

			// The new values are copied before scaling, so the _Temp columns get the number as
			// typed. For example, 25 stays 25 while Staerke gets 250.
			staerkeneu2 = staerkeneu;
			laengeneu2 = laengeneu;

			// Old and new thickness are both scaled by ten, so the search for the old value works
			// on the same scale as the stored value. For example, an old value of 24 searches for
			// Staerke = 240.
			if (PARAMETER.StaerkeEingabe == "N") {
				staerkealt = staerkealt * 10;
				staerkeneu = staerkeneu * 10;
			}

			myGlobals.theApp.ShowInfo("Daten werden geändert...");
			bool ok = true;

			if (this.cbStaerke.CheckState == CheckState.Checked) { 
				ok = this.ChangePOSlval("Staerke", staerkealt, staerkeneu, "Staerke_Temp", staerkeneu2);
			}
			if (this.cbLaenge.CheckState == CheckState.Checked) { 
				// ChangePOSlval is evaluated before && ok, so the length change is attempted even
				// if the thickness change failed; ok ends false if either change failed.
				ok = this.ChangePOSlval("Laenge", laengealt, laengeneu, "Laenge_Temp", laengeneu2) && ok;
			}

			myGlobals.theApp.HideInfo();
			myGlobals.theApp.ShowMessageOk(ok ? "Änderungen abgeschlossen!" : "Fehler bei Änderungen!");

		}

		/// <summary>
		/// Sets fieldname from oldval to newval and fieldtemp to tempval in each dsPOS row of the
		/// current file and the first pk_PaketNr entry, narrowed to the first pk_BlockNr entry when
		/// Erfassungsart is 2. Returns false on a query or save error. Otherwise it returns true,
		/// including when no row matches.
		/// </summary>
		private bool ChangePOSlval(string fieldname, long oldval, long newval, string fieldtemp, long tempval) {
			string sql;
			double m3, m2;

			try {

				sql = "SELECT * FROM " + myGlobals.theApp.dsPOS.TableName + " WHERE pk_IDFile = " + myGlobals.pk_IDFile.ToString() + " AND pk_PaketNr = " + myGlobals.pk_PaketNr[0].ToString();
				if (myGlobals.Erfassungsart == 2) { 
					sql += " AND pk_BlockNr = " + myGlobals.pk_BlockNr[0].ToString();
				}
				sql += " AND " + fieldname + " = " + oldval.ToString();
				myGlobals.theApp.dsPOS.ExecSql(sql);
				if (myGlobals.theApp.dsPOS.RecordCount > 0) {
					myGlobals.theApp.dsPOS.MoveFirst();
					while (!myGlobals.theApp.dsPOS.Eof) {
						// The fields are cleared and the current row is read before it is changed,
						// so no values carry over from the previous row.
						myGlobals.theApp.dsPOS.ClearFields();
						myGlobals.theApp.dsPOS.Read();
						myGlobals.theApp.dsPOS.Field(fieldname).lVal = newval;
						myGlobals.theApp.dsPOS.Field(fieldtemp).lVal = tempval;
						try {
							// Volume is computed from the row after the change: Laenge/100,
							// Breite/1000 and Staerke/10000. For example, Laenge 400, Breite 120
							// and Staerke 250 pass 4, 0.12 and 0.025 to CalcM3. If this fails, the
							// error is logged and the row is saved with the m3 value it was read
							// with.
							m3 = myGlobals.CalcM3((float)(myGlobals.theApp.dsPOS.Field("Laenge").lVal.Value / 100f), (float)(myGlobals.theApp.dsPOS.Field("Breite").lVal.Value / 1000f), (float)(myGlobals.theApp.dsPOS.Field("Staerke").lVal.Value / 10000f));
							myGlobals.theApp.dsPOS.Field("m3").lVal = myGlobals.ConvertToLong(m3);
						}
						catch (Exception ex) {
							myGlobals.theApp.WriteToLogFile(this.ToString() + " ChangePOSlval 1 ", ex);
						}
						try {
							// Area is recomputed from Laenge/100 and Breite/1000 in the same way;
							// a failure is logged and the row is still saved.
							m2 = myGlobals.CalcM2((float)(myGlobals.theApp.dsPOS.Field("Laenge").lVal.Value / 100f), (float)(myGlobals.theApp.dsPOS.Field("Breite").lVal.Value / 1000f));
							myGlobals.theApp.dsPOS.Field("m2").lVal = myGlobals.ConvertToLong(m2);
						}
						catch (Exception ex) {
							myGlobals.theApp.WriteToLogFile(this.ToString() + " ChangePOSlval 2 ", ex);
						}
						// Each row is saved inside the loop; rows already saved stay changed if a
						// later row fails, and the failure is reported to the caller.
						if (!myGlobals.theApp.dsPOS.SaveDs()) return(false);
						// A saved row leaves the result unless the value stays the same.
						if (newval == oldval) myGlobals.theApp.dsPOS.MoveNext();
					}
					return (true);
				}
				else { 
					// No row with the old value: nothing to change, which is no failure.
					return(true);
				}
			}
			catch (Exception ex) {
				// Any other exception, such as one from running the query, is logged and reported
				// as a failure.
				myGlobals.theApp.WriteToLogFile(this.ToString() + " ChangePOSlval 3 ", ex);
				return(false);
			}
		}

		/// <summary>
		/// Enables or disables both thickness boxes and empties them in either case, so toggling
		/// the checkbox discards any typed values.
		/// </summary>
		private void EnableStaerekeFields(bool en) {
			this.tbStaerkeAlt.Enabled = en;
			this.tbStaerkeNeu.Enabled = en;
			this.tbStaerkeAlt.Text = "";
			this.tbStaerkeNeu.Text = "";
		}

		/// <summary>
		/// Does the same as EnableStaerekeFields for the two length boxes.
		/// </summary>
		private void EnableLaengeFields(bool en) {
			this.tbLaengeAlt.Enabled = en;
			this.tbLaengeNeu.Enabled = en;
			this.tbLaengeAlt.Text = "";
			this.tbLaengeNeu.Text = "";
		}

		/// <summary>
		/// Checking the box enables the thickness pair and puts focus on the old value; unchecking
		/// it disables and clears the pair.
		/// </summary>
		private void cbStaerke_Click(object sender, EventArgs e) {
			if (this.cbStaerke.CheckState == CheckState.Checked) {
				this.EnableStaerekeFields(true);
				this.tbStaerkeAlt.Focus();
			} 
			else {
				this.EnableStaerekeFields(false);
			}
		}

		/// <summary>
		/// Checking the box enables the length pair and focuses the old value; unchecking it
		/// disables and clears the pair.
		/// </summary>
		private void cbLaenge_Click(object sender, EventArgs e) {
			if (this.cbLaenge.CheckState == CheckState.Checked) {
				this.EnableLaengeFields(true);
				this.tbLaengeAlt.Focus();
			} 
			else {
				this.EnableLaengeFields(false);
			}
		}
	}
}
