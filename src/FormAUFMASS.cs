/*
 * A two-page entry form for the header of one Aufmass record in dsAUFMASS. Page 1 holds customer
 * code and number, Aufmass number, date, surveyor and order number, and page 2 holds three remark
 * lines. InitDialog either prepares a new record, with the next pk_IDFile and default values, or
 * moves to and reads the record chosen in myGlobals.pk_IDFile, where -1 means new. While page 1 is
 * edited, Calc fills the customer fields from dsKUNDE and derives the Aufmass number per customer.
 * btEnter_Click checks page 1 and then, on page 2, saves; for a new record it also writes rows to
 * dsPARAMETER and dsVORBELEGUNG_KOPF before returning to formAUFMASSSel.
 */
using System;

namespace DorvoTec
{
    /// <summary>
    /// The Page value this form branches on (1 or 2) matches the second argument given to each
    /// field's SetProperties in the constructor. The page-1 fields and the page-2 remarks therefore
    /// share the same screen rows.
    /// </summary>
    public class FormAUFMASS : Sense.Db.FormDb
    {
        private System.ComponentModel.IContainer components;
        private Sense.Db.TextBoxDb tbKundenKuerzel;
        private Sense.Db.TextBoxDb tbKundenNr;
        private Sense.Db.TextBoxDb tbDatum;
        private System.Windows.Forms.Label lbKundenKuerzel;
        private System.Windows.Forms.Label lbKundenNr;
        private System.Windows.Forms.Label lbAufmassNr;
        private System.Windows.Forms.Label lbDatum;
        private System.Windows.Forms.Label lbTitle;
        private Sense.Db.TextBoxDb tbVermesserName;
        private System.Windows.Forms.Label lbVermesserName;
        private Sense.Db.TextBoxDb tbAuftragsNr;
        private System.Windows.Forms.Label lbAuftragsNr;
        private Sense.Db.TextBoxDb tbBemerkung1;
        private System.Windows.Forms.Label lbBemerkung;
        private Sense.Forms.ButtonKeyb btkeyb_sonder;
        private Sense.Forms.ButtonKeyb btkeyb_alpha;
        private Sense.Forms.ButtonKeyb btBOOK;
        private System.Windows.Forms.Label tbAufmassNr;
        private Sense.Db.TextBoxDb tbBemerkung2;
        private Sense.Db.TextBoxDb tbBemerkung3;
        private Sense.Db.TextBoxDb tbAufmassNummer;

        //NEW variables
        private bool m_bCalc;
        //End new

        /// <summary>
        /// Bereinigung aller verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbKundenKuerzel = new Sense.Db.TextBoxDb();
            this.tbKundenNr = new Sense.Db.TextBoxDb();
            this.tbDatum = new Sense.Db.TextBoxDb();
            this.lbKundenKuerzel = new System.Windows.Forms.Label();
            this.lbKundenNr = new System.Windows.Forms.Label();
            this.lbAufmassNr = new System.Windows.Forms.Label();
            this.lbDatum = new System.Windows.Forms.Label();
            this.lbTitle = new System.Windows.Forms.Label();
            this.tbVermesserName = new Sense.Db.TextBoxDb();
            this.lbVermesserName = new System.Windows.Forms.Label();
            this.tbAuftragsNr = new Sense.Db.TextBoxDb();
            this.lbAuftragsNr = new System.Windows.Forms.Label();
            this.tbBemerkung1 = new Sense.Db.TextBoxDb();
            this.lbBemerkung = new System.Windows.Forms.Label();
            this.btkeyb_sonder = new Sense.Forms.ButtonKeyb();
            this.btkeyb_alpha = new Sense.Forms.ButtonKeyb();
            this.btBOOK = new Sense.Forms.ButtonKeyb();
            this.tbAufmassNr = new System.Windows.Forms.Label();
            this.tbBemerkung2 = new Sense.Db.TextBoxDb();
            this.tbBemerkung3 = new Sense.Db.TextBoxDb();
            this.tbAufmassNummer = new Sense.Db.TextBoxDb();
            this.SuspendLayout();
            // 
            // btEnter
            // 
            this.btEnter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btEnter.Location = new System.Drawing.Point(0, 0);
            this.btEnter.Size = new System.Drawing.Size(0, 0);
            // 
            // tbKundenKuerzel
            // 
            this.tbKundenKuerzel.AfterInputField = null;
            this.tbKundenKuerzel.Caret = 0;
            this.tbKundenKuerzel.DbField = null;
            this.tbKundenKuerzel.DecimalPlaces = 0;
            this.tbKundenKuerzel.Keyboard = null;
            this.tbKundenKuerzel.Label = null;
            this.tbKundenKuerzel.Location = new System.Drawing.Point(124, 50);
            this.tbKundenKuerzel.Name = "tbKundenKuerzel";
            this.tbKundenKuerzel.Page = ((uint)(0u));
            this.tbKundenKuerzel.Size = new System.Drawing.Size(100, 21);
            this.tbKundenKuerzel.TabIndex = 1;
            this.tbKundenKuerzel.Text = "tbKundenKuerzel";
            this.tbKundenKuerzel.ValidateFor = Sense.Forms.ValidationType.Alpha;
            // 
            // tbKundenNr
            // 
            this.tbKundenNr.AfterInputField = null;
            this.tbKundenNr.Caret = 0;
            this.tbKundenNr.DbField = null;
            this.tbKundenNr.DecimalPlaces = 0;
            this.tbKundenNr.Keyboard = null;
            this.tbKundenNr.Label = null;
            this.tbKundenNr.Location = new System.Drawing.Point(124, 77);
            this.tbKundenNr.Name = "tbKundenNr";
            this.tbKundenNr.Page = ((uint)(0u));
            this.tbKundenNr.Size = new System.Drawing.Size(100, 21);
            this.tbKundenNr.TabIndex = 2;
            this.tbKundenNr.Text = "tbKundenNr";
            this.tbKundenNr.ValidateFor = Sense.Forms.ValidationType.Alpha;
            // 
            // tbDatum
            // 
            this.tbDatum.AfterInputField = null;
            this.tbDatum.Caret = 0;
            this.tbDatum.DbField = null;
            this.tbDatum.DecimalPlaces = 0;
            this.tbDatum.Keyboard = null;
            this.tbDatum.Label = null;
            this.tbDatum.Location = new System.Drawing.Point(124, 131);
            this.tbDatum.Name = "tbDatum";
            this.tbDatum.Page = ((uint)(0u));
            this.tbDatum.Size = new System.Drawing.Size(100, 21);
            this.tbDatum.TabIndex = 3;
            this.tbDatum.Text = "tbDatum";
            this.tbDatum.ValidateFor = Sense.Forms.ValidationType.Alpha;
            // 
            // lbKundenKuerzel
            // 
            this.lbKundenKuerzel.Location = new System.Drawing.Point(18, 51);
            this.lbKundenKuerzel.Name = "lbKundenKuerzel";
            this.lbKundenKuerzel.Size = new System.Drawing.Size(100, 20);
            this.lbKundenKuerzel.Text = "Kürzel:";
            // 
            // lbKundenNr
            // 
            this.lbKundenNr.Location = new System.Drawing.Point(18, 78);
            this.lbKundenNr.Name = "lbKundenNr";
            this.lbKundenNr.Size = new System.Drawing.Size(100, 20);
            this.lbKundenNr.Text = "Kd-Nr.:";
            // 
            // lbAufmassNr
            // 
            this.lbAufmassNr.Location = new System.Drawing.Point(18, 105);
            this.lbAufmassNr.Name = "lbAufmassNr";
            this.lbAufmassNr.Size = new System.Drawing.Size(100, 20);
            this.lbAufmassNr.Text = "Aufm-Nr.:";
            // 
            // lbDatum
            // 
            this.lbDatum.Location = new System.Drawing.Point(18, 132);
            this.lbDatum.Name = "lbDatum";
            this.lbDatum.Size = new System.Drawing.Size(100, 20);
            this.lbDatum.Text = "Verm-Datum:";
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.Black;
            this.lbTitle.ForeColor = System.Drawing.SystemColors.Window;
            this.lbTitle.Location = new System.Drawing.Point(46, 17);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(100, 20);
            this.lbTitle.Text = "title";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tbVermesserName
            // 
            this.tbVermesserName.AfterInputField = null;
            this.tbVermesserName.Caret = 0;
            this.tbVermesserName.DbField = null;
            this.tbVermesserName.DecimalPlaces = 0;
            this.tbVermesserName.Keyboard = null;
            this.tbVermesserName.Label = null;
            this.tbVermesserName.Location = new System.Drawing.Point(124, 158);
            this.tbVermesserName.Name = "tbVermesserName";
            this.tbVermesserName.Page = ((uint)(0u));
            this.tbVermesserName.Size = new System.Drawing.Size(100, 21);
            this.tbVermesserName.TabIndex = 4;
            this.tbVermesserName.Text = "tbVermesserName";
            this.tbVermesserName.ValidateFor = Sense.Forms.ValidationType.Alpha;
            // 
            // lbVermesserName
            // 
            this.lbVermesserName.Location = new System.Drawing.Point(18, 159);
            this.lbVermesserName.Name = "lbVermesserName";
            this.lbVermesserName.Size = new System.Drawing.Size(100, 20);
            this.lbVermesserName.Text = "Vermesser:";
            // 
            // tbAuftragsNr
            // 
            this.tbAuftragsNr.AfterInputField = null;
            this.tbAuftragsNr.Caret = 0;
            this.tbAuftragsNr.DbField = null;
            this.tbAuftragsNr.DecimalPlaces = 0;
            this.tbAuftragsNr.Keyboard = null;
            this.tbAuftragsNr.Label = null;
            this.tbAuftragsNr.Location = new System.Drawing.Point(124, 185);
            this.tbAuftragsNr.Name = "tbAuftragsNr";
            this.tbAuftragsNr.Page = ((uint)(0u));
            this.tbAuftragsNr.Size = new System.Drawing.Size(100, 21);
            this.tbAuftragsNr.TabIndex = 5;
            this.tbAuftragsNr.Text = "tbAuftragsNr";
            this.tbAuftragsNr.ValidateFor = Sense.Forms.ValidationType.Alpha;
            // 
            // lbAuftragsNr
            // 
            this.lbAuftragsNr.Location = new System.Drawing.Point(18, 189);
            this.lbAuftragsNr.Name = "lbAuftragsNr";
            this.lbAuftragsNr.Size = new System.Drawing.Size(100, 20);
            this.lbAuftragsNr.Text = "Auftr-Nr.:";
            // 
            // tbBemerkung1
            // 
            this.tbBemerkung1.AfterInputField = null;
            this.tbBemerkung1.Caret = 0;
            this.tbBemerkung1.DbField = null;
            this.tbBemerkung1.DecimalPlaces = 0;
            this.tbBemerkung1.Keyboard = null;
            this.tbBemerkung1.Label = null;
            this.tbBemerkung1.Location = new System.Drawing.Point(124, 212);
            this.tbBemerkung1.Name = "tbBemerkung1";
            this.tbBemerkung1.Page = ((uint)(0u));
            this.tbBemerkung1.Size = new System.Drawing.Size(100, 21);
            this.tbBemerkung1.TabIndex = 6;
            this.tbBemerkung1.Text = "tbBemerkung1";
            this.tbBemerkung1.ValidateFor = Sense.Forms.ValidationType.Alpha;
            // 
            // lbBemerkung
            // 
            this.lbBemerkung.Location = new System.Drawing.Point(18, 213);
            this.lbBemerkung.Name = "lbBemerkung";
            this.lbBemerkung.Size = new System.Drawing.Size(100, 20);
            this.lbBemerkung.Text = "Bemerkung:";
            // 
            // btkeyb_sonder
            // 
            this.btkeyb_sonder.Location = new System.Drawing.Point(3, 321);
            this.btkeyb_sonder.Name = "btkeyb_sonder";
            this.btkeyb_sonder.Size = new System.Drawing.Size(100, 20);
            this.btkeyb_sonder.TabIndex = 26;
            this.btkeyb_sonder.Text = "keyb_sonder";
            this.btkeyb_sonder.Click += new System.EventHandler(this.btkeyb_sonder_Click);
            // 
            // btkeyb_alpha
            // 
            this.btkeyb_alpha.Location = new System.Drawing.Point(3, 347);
            this.btkeyb_alpha.Name = "btkeyb_alpha";
            this.btkeyb_alpha.Size = new System.Drawing.Size(100, 20);
            this.btkeyb_alpha.TabIndex = 27;
            this.btkeyb_alpha.Text = "keyb_alpha";
            this.btkeyb_alpha.Click += new System.EventHandler(this.btkeyb_alpha_Click);
            // 
            // btBOOK
            // 
            this.btBOOK.Location = new System.Drawing.Point(109, 321);
            this.btBOOK.Name = "btBOOK";
            this.btBOOK.Size = new System.Drawing.Size(95, 20);
            this.btBOOK.TabIndex = 36;
            this.btBOOK.Text = "btBOOK";
            this.btBOOK.Click += new System.EventHandler(this.btBOOK_Click);
            // 
            // tbAufmassNr
            // 
            this.tbAufmassNr.Location = new System.Drawing.Point(126, 103);
            this.tbAufmassNr.Name = "tbAufmassNr";
            this.tbAufmassNr.Size = new System.Drawing.Size(97, 21);
            this.tbAufmassNr.Text = "tbAufmassNr";
            // 
            // tbBemerkung2
            // 
            this.tbBemerkung2.AfterInputField = null;
            this.tbBemerkung2.Caret = 0;
            this.tbBemerkung2.DbField = null;
            this.tbBemerkung2.DecimalPlaces = 0;
            this.tbBemerkung2.Keyboard = null;
            this.tbBemerkung2.Label = null;
            this.tbBemerkung2.Location = new System.Drawing.Point(123, 239);
            this.tbBemerkung2.Name = "tbBemerkung2";
            this.tbBemerkung2.Page = ((uint)(0u));
            this.tbBemerkung2.Size = new System.Drawing.Size(100, 21);
            this.tbBemerkung2.TabIndex = 45;
            this.tbBemerkung2.Text = "tbBemerkung2";
            this.tbBemerkung2.ValidateFor = Sense.Forms.ValidationType.Alpha;
            // 
            // tbBemerkung3
            // 
            this.tbBemerkung3.AfterInputField = null;
            this.tbBemerkung3.Caret = 0;
            this.tbBemerkung3.DbField = null;
            this.tbBemerkung3.DecimalPlaces = 0;
            this.tbBemerkung3.Keyboard = null;
            this.tbBemerkung3.Label = null;
            this.tbBemerkung3.Location = new System.Drawing.Point(123, 266);
            this.tbBemerkung3.Name = "tbBemerkung3";
            this.tbBemerkung3.Page = ((uint)(0u));
            this.tbBemerkung3.Size = new System.Drawing.Size(100, 21);
            this.tbBemerkung3.TabIndex = 46;
            this.tbBemerkung3.Text = "tbBemerkung3";
            this.tbBemerkung3.ValidateFor = Sense.Forms.ValidationType.Alpha;
            // 
            // tbAufmassNummer
            // 
            this.tbAufmassNummer.AfterInputField = null;
            this.tbAufmassNummer.Caret = 0;
            this.tbAufmassNummer.DbField = null;
            this.tbAufmassNummer.DecimalPlaces = 0;
            this.tbAufmassNummer.Keyboard = null;
            this.tbAufmassNummer.Label = null;
            this.tbAufmassNummer.Location = new System.Drawing.Point(229, 104);
            this.tbAufmassNummer.Name = "tbAufmassNummer";
            this.tbAufmassNummer.Page = ((uint)(0u));
            this.tbAufmassNummer.Size = new System.Drawing.Size(100, 21);
            this.tbAufmassNummer.TabIndex = 56;
            this.tbAufmassNummer.Text = "tbAufmassNummer";
            this.tbAufmassNummer.ValidateFor = Sense.Forms.ValidationType.Alpha;
            // 
            // FormAUFMASS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(445, 481);
            this.Controls.Add(this.tbAufmassNummer);
            this.Controls.Add(this.tbBemerkung3);
            this.Controls.Add(this.tbBemerkung2);
            this.Controls.Add(this.tbAufmassNr);
            this.Controls.Add(this.btBOOK);
            this.Controls.Add(this.btkeyb_alpha);
            this.Controls.Add(this.btkeyb_sonder);
            this.Controls.Add(this.lbBemerkung);
            this.Controls.Add(this.tbBemerkung1);
            this.Controls.Add(this.lbAuftragsNr);
            this.Controls.Add(this.tbAuftragsNr);
            this.Controls.Add(this.lbVermesserName);
            this.Controls.Add(this.tbVermesserName);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.lbDatum);
            this.Controls.Add(this.lbAufmassNr);
            this.Controls.Add(this.lbKundenNr);
            this.Controls.Add(this.lbKundenKuerzel);
            this.Controls.Add(this.tbKundenNr);
            this.Controls.Add(this.tbDatum);
            this.Controls.Add(this.tbKundenKuerzel);
            this.KeyPreview = true;
            this.Name = "FormAUFMASS";
            this.Text = "Mobile - Schnittholz";
            this.Controls.SetChildIndex(this.btEnter, 0);
            this.Controls.SetChildIndex(this.tbKundenKuerzel, 0);
            this.Controls.SetChildIndex(this.tbDatum, 0);
            this.Controls.SetChildIndex(this.tbKundenNr, 0);
            this.Controls.SetChildIndex(this.lbKundenKuerzel, 0);
            this.Controls.SetChildIndex(this.lbKundenNr, 0);
            this.Controls.SetChildIndex(this.lbAufmassNr, 0);
            this.Controls.SetChildIndex(this.lbDatum, 0);
            this.Controls.SetChildIndex(this.lbTitle, 0);
            this.Controls.SetChildIndex(this.tbVermesserName, 0);
            this.Controls.SetChildIndex(this.lbVermesserName, 0);
            this.Controls.SetChildIndex(this.tbAuftragsNr, 0);
            this.Controls.SetChildIndex(this.lbAuftragsNr, 0);
            this.Controls.SetChildIndex(this.tbBemerkung1, 0);
            this.Controls.SetChildIndex(this.lbBemerkung, 0);
            this.Controls.SetChildIndex(this.btkeyb_sonder, 0);
            this.Controls.SetChildIndex(this.btkeyb_alpha, 0);
            this.Controls.SetChildIndex(this.btBOOK, 0);
            this.Controls.SetChildIndex(this.tbAufmassNr, 0);
            this.Controls.SetChildIndex(this.tbBemerkung2, 0);
            this.Controls.SetChildIndex(this.tbBemerkung3, 0);
            this.Controls.SetChildIndex(this.tbAufmassNummer, 0);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// InitializeComponent must run before any Bounds or Font assignment, because the controls
        /// do not exist until then.
        /// </summary>
        public FormAUFMASS()
        {
            // Calc runs only while this flag is true. Calc clears it briefly so that writing
            // tbKundenKuerzel.Text does not start the customer lookup again.
            m_bCalc = true;//new

            InitializeComponent();
            // Dataset must be assigned before the Field(...) calls below, since every
            // SetProperties call takes its field from it.
            Dataset = myGlobals.theApp.dsAUFMASS;

            //--- set bounds
            lbTitle.Bounds = new System.Drawing.Rectangle(0, 0, 240, 20);
            // The title spans the full 240-pixel width at the top; every other row starts at y 25
            // with 20 pixels between rows.
            lbTitle.Font = myGlobals.myFont;
            //---
            lbKundenKuerzel.Bounds = new System.Drawing.Rectangle(5, 25, 100, 18);
            tbKundenKuerzel.Bounds = new System.Drawing.Rectangle(110, 25, 100, 18);
            lbKundenNr.Bounds = new System.Drawing.Rectangle(5, 45, 100, 18);
            tbKundenNr.Bounds = new System.Drawing.Rectangle(110, 45, 100, 18);
            lbAufmassNr.Bounds = new System.Drawing.Rectangle(5, 65, 100, 18);
            // The designer label tbAufmassNr is hidden, and the bound text box tbAufmassNummer
            // takes its row at y 65.
            tbAufmassNr.Visible = false;
            tbAufmassNummer.Bounds = new System.Drawing.Rectangle(110, 65, 100, 18);
            lbDatum.Bounds = new System.Drawing.Rectangle(5, 85, 100, 18);
            tbDatum.Bounds = new System.Drawing.Rectangle(110, 85, 100, 18);
            lbVermesserName.Bounds = new System.Drawing.Rectangle(5, 105, 100, 18);
            tbVermesserName.Bounds = new System.Drawing.Rectangle(110, 105, 100, 18);
            lbAuftragsNr.Bounds = new System.Drawing.Rectangle(5, 125, 100, 18);
            tbAuftragsNr.Bounds = new System.Drawing.Rectangle(110, 125, 100, 18);
            // bemerkung
            lbBemerkung.Bounds = new System.Drawing.Rectangle(5, 25, 100, 18);
            // The remarks are 230 pixels wide and use rows y 45 to 85, the same rows page 1 uses,
            // because they appear on page 2.
            tbBemerkung1.Bounds = new System.Drawing.Rectangle(5, 45, 230, 20);
            tbBemerkung2.Bounds = new System.Drawing.Rectangle(5, 65, 230, 20);
            tbBemerkung3.Bounds = new System.Drawing.Rectangle(5, 85, 230, 20);

            //--- set fonts
            lbKundenKuerzel.Font = myGlobals.myFont;
            lbKundenNr.Font = myGlobals.myFont;
            lbAufmassNr.Font = myGlobals.myFont;
            lbDatum.Font = myGlobals.myFont;
            lbVermesserName.Font = myGlobals.myFont;
            lbAuftragsNr.Font = myGlobals.myFont;
            lbBemerkung.Font = myGlobals.myFont;
            //
            tbKundenKuerzel.Font = myGlobals.myFont;
            tbKundenNr.Font = myGlobals.myFont;
            tbAufmassNr.Font = myGlobals.myFont;
            tbDatum.Font = myGlobals.myFont;
            tbVermesserName.Font = myGlobals.myFont;
            tbAuftragsNr.Font = myGlobals.myFont;
            // bemerkung
            tbBemerkung1.Font = myGlobals.myFont;
            tbBemerkung2.Font = myGlobals.myFont;
            tbBemerkung3.Font = myGlobals.myFont;
            tbAufmassNummer.Font = myGlobals.myFont;

            try
            {
                // The last argument links each field to a following one: KundenKuerzel → KundenNr
                // → Datum → VermesserName → AuftragsNr. tbAufmassNummer, AuftragsNr and the
                // remarks get null there.
                tbKundenKuerzel.SetProperties(Field("KundenKuerzel"), 1, myKeyboards.keyb_AUFMASS_alpha, lbKundenKuerzel, tbKundenNr);
                tbKundenNr.SetProperties(Field("KundenNr"), 1, myKeyboards.keyb_AUFMASS_num, lbKundenNr, tbDatum);
                tbAufmassNummer.SetProperties(Field("AufmassNr"), 1, myKeyboards.keyb_AUFMASS_num, lbAufmassNr, null);
                tbDatum.SetProperties(Field("Datum"), 1, myKeyboards.keyb_AUFMASS_num, lbDatum, tbVermesserName);
                tbVermesserName.SetProperties(Field("VermesserName"), 1, myKeyboards.keyb_AUFMASS_alpha, lbVermesserName, tbAuftragsNr);
                tbAuftragsNr.SetProperties(Field("AuftragsNr"), 1, myKeyboards.keyb_AUFMASS_num, lbAuftragsNr, null);
                // bemerkung
                tbBemerkung1.SetProperties(Field("Bemerkung1"), 2, myKeyboards.keyb_AUFMASS_alpha_nobooks, lbBemerkung, null);
                tbBemerkung2.SetProperties(Field("Bemerkung2"), 2, myKeyboards.keyb_AUFMASS_alpha_nobooks, null, null);
                tbBemerkung3.SetProperties(Field("Bemerkung3"), 2, myKeyboards.keyb_AUFMASS_alpha_nobooks, null, null);

                // The form starts with the alpha keyboard both as its own keyboard and as the
                // active one.
                ActKeyboard = Keyboard = myKeyboards.keyb_AUFMASS_alpha;
                ClearFields();
            }
            catch (Exception ex)
            {
                // A failure is only logged, so the form can still be shown with some fields left
                // unbound.
                myGlobals.theApp.WriteToLogFile(this.ToString() + " Konstruktor " , ex);
            }
        }

        #region public virtuals
        public override void InitDialog()
        {
            // ClearFields runs after the base initialisation, so no values are left over from the
            // previous record before new ones are set below.
            base.InitDialog();
            ClearFields();
            //
            FillBOOK_Kunde("");//Zeitweise
            FillBOOK_Vermesser();

            try
            {
                // Ascending order by pk_IDFile puts the highest id on the last row, which the
                // new-record branch relies on.
                string strSql = "SELECT * FROM " + Dataset.TableName + " ORDER BY pk_IDFile ASC";
                Dataset.ExecSql(strSql);

                if (myGlobals.pk_IDFile == -1)
                {
                    lbTitle.Text = "Neues Aufmass";

                    if (Dataset.RecordCount > 0)
                    {
                        Dataset.MoveLast();
                        // The new id is the last id plus one, so a table ending at 41 gives 42.
                        // The cursor then steps past the last row, the same position the
                        // empty-table branch reaches.
                        Field("pk_IDFile").lVal = Dataset.Load("pk_IDFile").lVal + 1;
                        Dataset.MoveNext();
                    }
                    else
                    {
                        Dataset.MoveLast();
                        if (!Dataset.Eof)
                        {
                            Dataset.MoveNext();
                        }
                        // An empty table starts the numbering at 1.
                        Field("pk_IDFile").lVal = 1;
                    }
                    Field("Due").lVal = 0;
                    // AufmassNr stays null until Calc derives it from the chosen customer.
                    Field("AufmassNr").lVal = null;
                    tbAufmassNummer.Text = "";
                    // The date uses a two-digit day, a two-digit month and a four-digit year with
                    // dots, which is the shape pf_tbDatum accepts.
                    Field("Datum").strVal = String.Format("{0:dd}.{0:MM}.{0:yyyy}", DateTime.Now);
                    tbDatum.Text = String.Format("{0:dd}.{0:MM}.{0:yyyy}", DateTime.Now);
                    // bemerkung
                    Field("Bemerkung1").strVal = myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Bemerkungen1);
                    tbBemerkung1.Text = myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Bemerkungen1);
                    Field("Bemerkung2").strVal = myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Bemerkungen2);
                    tbBemerkung2.Text = myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Bemerkungen2);
                    Field("Bemerkung3").strVal = myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Bemerkungen3);
                    tbBemerkung3.Text = myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Bemerkungen3);
                }
                else
                {
                    lbTitle.Text = "Aktuelles Aufmass";

                    // Moves the cursor to the row with the selected id, and Read then loads that
                    // row into the bound fields.
                    MoveToRecord(myGlobals.pk_IDFile);

                    Read();

                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 3 ", ex);
            }


            // Focus always ends on the first page-1 field, whichever branch ran or failed.
            tbKundenKuerzel.Focus();
        }

        public override void btClose_Click(object sender, EventArgs e)
        {
            // On page 2, close only moves focus back to the first page-1 field and leaves the form
            // open.
            if(Page == 2)
            {
                tbKundenKuerzel.Focus();
                return;
            }

            // Re-queries dsKUNDE unfiltered, undoing any Kuerzel prefix filter left by the book
            // picker, before switching to formAUFMASSSel.
            string strSql = "SELECT * FROM " + myGlobals.theApp.dsKUNDE.TableName + " ORDER BY Kuerzel ASC";
            myGlobals.theApp.dsKUNDE.ExecSql(strSql);
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUFMASSSel);
        }

        #region Pruefalgorithmen
        private bool pf_tbKundenKuerzel()
        {
            try
            {
                // Passes when the code has at least one non-blank character. On failure it focuses
                // the field and shows no message.
                if (tbKundenKuerzel.Text.Trim().Length < 1)
                {
                    tbKundenKuerzel.Focus();
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + "pf_tbKundenKuerzel " ,ex);
                return false;
            }
        }

        private bool pf_tbAufmassNummer()
        {
            try
            {
                // Same rule as the customer code: at least one non-blank character, otherwise
                // focus and return false.
                if (tbAufmassNummer.Text.Trim().Length < 1)
                {
                    tbAufmassNummer.Focus();
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + "pf_tbAufmassNummer ", ex);
                return false;
            }
        }

        private bool pf_tbDatum()
        {
            try
            {
                // Only the shape is checked: exactly 10 characters, digits and dots only, and dots
                // at index 2 and 5. Day and month are not checked against a range.
                string strDatum = tbDatum.Text.Trim();
                if (strDatum.Length != 10)
                {
                    // Unlike the other checks, this one sets no focus; btEnter_Click shows the
                    // message and focuses tbDatum.
                    return false;
                }
                char c;
                foreach (char c1 in strDatum)
                {
                    if (c1 == '.')
                        continue;
                    c = c1;
                    if (c == '0')
                        continue;
                    else if(c == '1')
                        continue;
                    else if (c == '2')
                        continue;
                    else if (c == '3')
                        continue;
                    else if (c == '4')
                        continue;
                    else if (c == '5')
                        continue;
                    else if (c == '6')
                        continue;
                    else if (c == '7')
                        continue;
                    else if (c == '8')
                        continue;
                    else if (c == '9')
                        continue;
                    // Any character other than a dot or a digit 0–9 fails the date.
                    return false;
                }

                if ((strDatum[2] != '.') ||
                    (strDatum[5] != '.'))
                {
                    return false;
                }

                return true;

            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + "pf_tbDatum ", ex);
                return false;
            }
        }
#endregion

        /// <summary>
        /// Enter on page 1 checks the fields and moves on to page 2. Enter on page 2 saves and
        /// leaves the form.
        /// </summary>
        public override void btEnter_Click(object sender, EventArgs e)
        {
            if (Page == 1)
            {
                // The checks run in order and stop at the first failure. Only the date failure
                // shows a message.
                if(!pf_tbKundenKuerzel())
                {
                    return;
                }

                if(!pf_tbAufmassNummer())
                {
                    return;
                }

                if(!pf_tbDatum())
                {
                    myGlobals.theApp.ShowMessageOk("Datum muss im Format tt.mm.yyyy eingegeben werden! Z.B.: 01.12.2010");
                    tbDatum.Focus();
                    return;
                }

                string strDatum = tbDatum.Text.Trim();
                
                // Reorders the checked date text into a year-first form, so AB.CD.EFGH becomes
                // EFGH.CD.AB. Indexes 6, 3 and 0 are safe because pf_tbDatum already required 10
                // characters.
                Field("Datum2").strVal = strDatum.Substring(6, 4) + "." + strDatum.Substring(3, 2) + "." + strDatum.Substring(0, 2);

                // Focusing a remark field moves the user to page 2.
                tbBemerkung1.Focus();
            }
            else
            {
                try
                {
                    // If the save fails, the form stays open and nothing else is written.
                    if (!SaveDs())//Speichern des neuen Aufmaß, bei dem die Nr. des Kunden eingegeben wird.
                    {
                        return;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + "btEnter_Click 1 ", ex);
                    return;
                }
                try
                {
                    // dsKUNDE is reset to all customers sorted by Kuerzel before leaving, as
                    // btClose_Click does.
                    string strSql = "SELECT * FROM " + myGlobals.theApp.dsKUNDE.TableName + " ORDER BY Kuerzel ASC";
                    myGlobals.theApp.dsKUNDE.ExecSql(strSql);

                    // Only a record created in this session gets the extra rows. An edited record
                    // just returns to the selection form.
                    if (myGlobals.pk_IDFile == -1)
                    {
                        // Scans for the dsPARAMETER row with pk_IDFile 0 and reads it. If there is
                        // none, the loop stops at the end of the rows.
                        strSql = "SELECT * FROM " + myGlobals.theApp.dsPARAMETER.TableName + " ORDER BY pk_IDFile ASC";
                        myGlobals.theApp.dsPARAMETER.ExecSql(strSql);
                        myGlobals.theApp.dsPARAMETER.MoveFirst();
                        while (!myGlobals.theApp.dsPARAMETER.Eof)
                        {
                            if (myGlobals.theApp.dsPARAMETER.Load("pk_IDFile").lVal.Value == 0)
                            {
                                break;
                            }
                            myGlobals.theApp.dsPARAMETER.MoveNext();
                        }
                        myGlobals.theApp.dsPARAMETER.Read();
                        // After moving past the last row, only pk_IDFile is set before SaveDs. The
                        // other values come from what Read loaded.
                        myGlobals.theApp.dsPARAMETER.MoveLast();

                        if (!myGlobals.theApp.dsPARAMETER.Eof)
                        {
                            myGlobals.theApp.dsPARAMETER.MoveNext();
                        }

                        myGlobals.theApp.dsPARAMETER.Field("pk_IDFile").lVal = Field("pk_IDFile").lVal;

                        myGlobals.theApp.dsPARAMETER.SaveDs();


                        // The dsVORBELEGUNG_KOPF row is saved with cleared fields and only
                        // pk_IDFile set to the new record's id.
                        myGlobals.theApp.dsVORBELEGUNG_KOPF.Reset(null);
                        myGlobals.theApp.dsVORBELEGUNG_KOPF.MoveLast();

                        if (!myGlobals.theApp.dsVORBELEGUNG_KOPF.Eof)
                        {
                            myGlobals.theApp.dsVORBELEGUNG_KOPF.MoveNext();
                        }

                        myGlobals.theApp.dsVORBELEGUNG_KOPF.ClearFields();
                        myGlobals.theApp.dsVORBELEGUNG_KOPF.Field("pk_IDFile").lVal = Field("pk_IDFile").lVal;

                        myGlobals.theApp.dsVORBELEGUNG_KOPF.SaveDs();

                        // Storing the new id makes the selection form continue with this record,
                        // and a later open of this form edits it instead of creating another.
                        myGlobals.pk_IDFile = Field("pk_IDFile").lVal.Value;

                        myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUFMASSSel);
                    }
                    else
                    {
                        myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUFMASSSel);
                    }

                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + "btEnter_Click 2 ", ex);
                }
            }
        }
        #endregion public virtuals



        #region Hilfsfunktionen
        /// <summary>
        /// Receives the name of the field just edited. Three independent blocks each log their own
        /// failure, so a failing lookup does not stop the number derivation.
        /// </summary>
        public override void Calc(string lastfield)
        {
            //NEW prevent second Call
            if (!m_bCalc)
            {
                return;
            }

            try
            {
                // Matches the typed code against each dsKUNDE row, ignoring case and outer spaces,
                // so "ab " finds "AB". The match puts the stored spelling into the box and fills
                // KundenNr.
                if ((lastfield == "KundenKuerzel") && (myGlobals.theApp.dsKUNDE.RecordCount > 0) && (tbKundenKuerzel.Text.Length > 0))
                {
                    myGlobals.theApp.dsKUNDE.MoveFirst();
                    while (!myGlobals.theApp.dsKUNDE.Eof)
                    {
                        if (myGlobals.theApp.dsKUNDE.Load("Kuerzel").strVal.ToUpper().Trim() == tbKundenKuerzel.Text.ToUpper().Trim())
                        {
                            //NEW prevent second Call
                            m_bCalc = false;


                            // Writing tbKundenKuerzel.Text can call Calc again, and m_bCalc is
                            // false during these two writes to stop that nested run.
                            Field("KundenKuerzel").strVal = myGlobals.theApp.dsKUNDE.Load("Kuerzel").strVal;
                            tbKundenKuerzel.Text = myGlobals.theApp.dsKUNDE.Load("Kuerzel").strVal;

                            // set back
                            m_bCalc = true;


                            // Reads lVal.Value, so a customer row without a number throws here and
                            // lands in the Calc1 log.
                            Field("KundenNr").lVal = myGlobals.theApp.dsKUNDE.Load("KundenNr").lVal;
                            tbKundenNr.Text = myGlobals.theApp.dsKUNDE.Load("KundenNr").lVal.Value.ToString();
                            break;
                        }
                        myGlobals.theApp.dsKUNDE.MoveNext();
                    }
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " Calc1 ", ex);
            }

            try
            {
                // The lookup by number compares with the bound field Field("KundenNr"), not the
                // box text, so it needs the field to hold the entered number already.
                if ((lastfield == "KundenNr") && (myGlobals.theApp.dsKUNDE.RecordCount > 0) && (tbKundenNr.Text.Length > 0))
                {
                    myGlobals.theApp.dsKUNDE.MoveFirst();
                    while (!myGlobals.theApp.dsKUNDE.Eof)
                    {
                        if (myGlobals.theApp.dsKUNDE.Load("KundenNr").lVal == Field("KundenNr").lVal)
                        {
                            Field("KundenKuerzel").strVal = myGlobals.theApp.dsKUNDE.Load("Kuerzel").strVal;
                            tbKundenKuerzel.Text = myGlobals.theApp.dsKUNDE.Load("Kuerzel").strVal;
                            break;
                        }
                        myGlobals.theApp.dsKUNDE.MoveNext();
                    }
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " Calc2 ", ex);
            }

            try
            {
                //NEW Fields moved in KUNDEN_KOPF START
                if ((lastfield == "KundenKuerzel") || (lastfield == "KundenNr"))
                {
                    // Customers' Aufmass numbers are counted separately. The query sorts by
                    // AufmassNr descending, so the first row holds the highest; highest 7 gives 8,
                    // and no rows gives 1.
                    if (tbKundenKuerzel.Text.Length > 0)
                    {
                        long akt_Nr = 0;
                        string strSql = "SELECT * FROM " + Dataset.TableName;
                        // Single quotes in the code are doubled so the text stays inside the SQL
                        // string literal.
                        strSql += " WHERE KundenKuerzel = '" + tbKundenKuerzel.Text.Replace("'", "''") + "' ORDER BY AufmassNr DESC";

                        // The evaluation dataset is cleared and reset before the query, so no rows
                        // from an earlier lookup are counted.
                        myGlobals.theApp.dsAUSWERTUNG_AUFMASS.ClearTable(null);
                        myGlobals.theApp.dsAUSWERTUNG_AUFMASS.ClearFields();
                        myGlobals.theApp.dsAUSWERTUNG_AUFMASS.Reset(null);
                        myGlobals.theApp.dsAUSWERTUNG_AUFMASS.ExecSql(strSql);

                        if (myGlobals.theApp.dsAUSWERTUNG_AUFMASS.RecordCount > 0)
                        {
                            myGlobals.theApp.dsAUSWERTUNG_AUFMASS.MoveFirst();
                            akt_Nr = myGlobals.theApp.dsAUSWERTUNG_AUFMASS.Load("AufmassNr").lVal.Value + 1;

                        }
                        else
                        {
                            akt_Nr = 1;
                        }

                        // A new record always takes the next number. An edited record keeps its
                        // stored number while the code still equals the one on the current row,
                        // and takes the new customer's next number otherwise.
                        if (myGlobals.pk_IDFile == -1)
                        {
                            Field("AufmassNr").lVal = akt_Nr;
                            tbAufmassNummer.Text = akt_Nr.ToString();
                        }
                        else
                        {
                            if (tbKundenKuerzel.Text.Trim() == Dataset.Load("KundenKuerzel").strVal.Trim())
                            {
                                Field("AufmassNr").lVal = Dataset.Load("AufmassNr").lVal;
                                tbAufmassNummer.Text = Dataset.Load("AufmassNr").lVal.ToString();
                            }
                            else
                            {
                                Field("AufmassNr").lVal = akt_Nr;
                                tbAufmassNummer.Text = akt_Nr.ToString();
                            }
                        }
                    }


                }
                //NEW END
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " Calc3 ", ex);
            }

        }

        /// <summary>
        /// Linear scan from the first row. On true the cursor stays on the match, and on false it
        /// ends past the last row.
        /// </summary>
        private bool MoveToRecord(long IDFile)
        {
            try
            {
                Dataset.MoveFirst();
                while (!Dataset.Eof)
                {
                    if (Dataset.Load("pk_IDFile").lVal.Value == IDFile)
                    {
                        return true;
                    }
                    Dataset.MoveNext();
                }
                return false;
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " MoveToRecord ", ex);
                return false;
            }
        }
        #endregion Hilfsfunktionen

        private void btkeyb_sonder_Click(object sender, EventArgs e)
        {
            // Any page-1 field gets the Aufmass keyboard variant, and the three remark fields get
            // the general one. The two methods below follow the same rule.
            if (!tbBemerkung1.Focused && !tbBemerkung2.Focused && !tbBemerkung3.Focused)
            {
                SetKeyboard(myKeyboards.keyb_AUFMASS_sonder);
            }
            else
            {
                SetKeyboard(myKeyboards.keyb_sonder);
            }
        }

        private void btkeyb_alpha_Click(object sender, EventArgs e)
        {
            // Same rule for the alpha keyboard: Aufmass variant outside the remarks, general one
            // inside them.
            if (!tbBemerkung1.Focused && !tbBemerkung2.Focused && !tbBemerkung3.Focused)
            {
                SetKeyboard(myKeyboards.keyb_AUFMASS_alpha);
            }
            else
            {
                SetKeyboard(myKeyboards.keyb_alpha);
            }
        }

        public override void bt123_Click(object sender, EventArgs e)
        {
            // Same rule for the numeric keyboard.
            if (!tbBemerkung1.Focused && !tbBemerkung2.Focused && !tbBemerkung3.Focused)
            {
                SetKeyboard(myKeyboards.keyb_AUFMASS_num);
            }
           else
            {
                SetKeyboard(myKeyboards.keyb_num);
            }
        }

        #region BOOK
        /// <summary>
        /// An empty condition loads all customers; otherwise only codes starting with the given
        /// text, for example "AB" matching "ABC". dsKUNDE keeps that filtered result afterwards.
        /// </summary>
        private void FillBOOK_Kunde(string strCondition)
        {
            try
            {
                string strSql = "";
                if (strCondition.Length < 1)
                {
                    strSql = "SELECT * FROM " + myGlobals.theApp.dsKUNDE.TableName + " ORDER BY Kuerzel ASC";
                }
                else
                {
                    strSql = "SELECT * FROM " + myGlobals.theApp.dsKUNDE.TableName + " WHERE Kuerzel LIKE '" + strCondition.Replace("'", "''") + "%' ORDER BY Kuerzel ASC";
                }
                myGlobals.theApp.dsKUNDE.ExecSql(strSql);
                myGlobals.theApp.dsKUNDE.MoveFirst();
                int i;
                // Both global arrays are blanked first, so a shorter result leaves no entries from
                // an earlier fill.
                for (i = 0; i < myGlobals.sKundeKuerzel.Length; i++)
                {
                    myGlobals.sKundeKuerzel[i] = "";
                }
                for (i = 0; i < myGlobals.sKundeName.Length; i++)
                {
                    myGlobals.sKundeName[i] = "";
                }

                // At most 700 customers are copied, in Kuerzel order. The display entry is
                // "Kuerzel : " followed by at most the first 18 characters of Name1.
                for (i = 0; (i < myGlobals.theApp.dsKUNDE.RecordCount) && (i < 700); i++)
                {
                    myGlobals.sKundeKuerzel[i] = myGlobals.theApp.dsKUNDE.Load("Kuerzel").strVal;
                    if (myGlobals.theApp.dsKUNDE.Load("Name1").strVal.Length > 18)
                    {
                        myGlobals.sKundeName[i] = myGlobals.theApp.dsKUNDE.Load("Kuerzel").strVal + " : " + myGlobals.theApp.dsKUNDE.Load("Name1").strVal.Substring(0, 18);
                    }
                    else
                    {
                        myGlobals.sKundeName[i] = myGlobals.theApp.dsKUNDE.Load("Kuerzel").strVal + " : " + myGlobals.theApp.dsKUNDE.Load("Name1").strVal;
                    }

                    myGlobals.theApp.dsKUNDE.MoveNext();
                }

                // With no matches the picker still gets one page, and it always opens on page 1.
                if (i == 0)
                {
                    myKeyboards.keyb_kunde.act_page = 1;
                    myKeyboards.keyb_kunde.tot_pages = 1;
                }
                else
                {
                    myKeyboards.keyb_kunde.act_page = 1;
                    // Page count rounds up: 25 customers at 10 per page give 3 pages, 20 give 2.
                    myKeyboards.keyb_kunde.tot_pages = ((i - 1) / myKeyboards.keyb_kunde.page_length) + 1;
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + "FillBOOK_Kunde " ,ex);
            }
        }

        //Zeitweise
        private void FillBOOK_Vermesser()
        {
            try
            {
                // dsVERMESSER is not queried here and is read from its first row as it stands.
                // Names longer than 35 characters are cut, and the array is not blanked first.
                myGlobals.theApp.dsVERMESSER.MoveFirst();
                int i;

                for (i = 0; (i < myGlobals.theApp.dsVERMESSER.RecordCount) && (i < 700); i++)
                {
                    if (myGlobals.theApp.dsVERMESSER.Load("Name").strVal.Length > 35)
                    {
                        myGlobals.sVermesserName[i] = myGlobals.theApp.dsVERMESSER.Load("Name").strVal.Substring(0, 35);
                    }
                    else
                    {
                        myGlobals.sVermesserName[i] = myGlobals.theApp.dsVERMESSER.Load("Name").strVal;
                    }
                    myGlobals.theApp.dsVERMESSER.MoveNext();
                }

                if (i == 0)
                {
                    myKeyboards.keyb_vermesser.act_page = 1;
                    myKeyboards.keyb_vermesser.tot_pages = 1;
                }
                else
                {
                    myKeyboards.keyb_vermesser.act_page = 1;
                    // Here an exact multiple adds an extra page: 20 names at 10 per page give 3
                    // pages, where the customer formula gives 2.
                    myKeyboards.keyb_vermesser.tot_pages = (i / myKeyboards.keyb_vermesser.page_length) + 1;
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + "FillBOOK_Vermesser " ,ex);
            }
        }

        private void btBOOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Book acts only on the focused customer or surveyor field. Pressing it while that
                // field's picker is already active switches back to the field's own keyboard.
                if (tbKundenKuerzel.Focused)
                {
                    if (ActKeyboard != myKeyboards.keyb_kunde)
                    {
                        try
                        {
                            // The customer list is refiltered by the trimmed typed prefix. An
                            // empty search is then passed, so the picker opens on page 1 of the
                            // filtered list.
                            tbKundenKuerzel.Text = tbKundenKuerzel.Text.Trim();
                            FillBOOK_Kunde(tbKundenKuerzel.Text);
                            PrepareBOOK(myKeyboards.keyb_kunde, myGlobals.theApp.dsKUNDE, "Kuerzel", "");
                        }
                        catch (Exception ex)
                        {
                            myGlobals.theApp.WriteToLogFile(this.ToString() + " btBOOK_Click 1 ", ex);
                        }
                    }
                    else
                    {
                        SetKeyboard(tbKundenKuerzel.Keyboard);
                    }
                }

                if (tbVermesserName.Focused)
                {
                    if (ActKeyboard != myKeyboards.keyb_vermesser)
                    {
                        try
                        {
                            // The surveyor list is not filtered; the typed name is used only to
                            // open the picker on the page of the first match.
                            PrepareBOOK(myKeyboards.keyb_vermesser, myGlobals.theApp.dsVERMESSER, "Name", tbVermesserName.Text);
                        }
                        catch (Exception ex)
                        {
                            myGlobals.theApp.WriteToLogFile(this.ToString() + " btBOOK_Click 2 ", ex);
                        }
                    }
                    else
                    {
                        SetKeyboard(tbVermesserName.Keyboard);
                    }
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " btBOOK_Click 3 ", ex);
            }

        }

        /// <summary>
        /// Finds the first row whose field and the search text match over the length of the shorter
        /// one, ignoring case. The page holding that row becomes active: row index 23 at 10 per
        /// page gives page 3.
        /// </summary>
        private void PrepareBOOK(Sense.Forms.ClassKeyboard keyb, Sense.Db.ClassDbDataset ds, string strFieldname, string strFindText)
        {
            if ((strFindText.Length < 1) || (ds.RecordCount == 0))
            {
                keyb.act_page = 1;
            }
            else
            {
                try
                {
                    ds.MoveFirst();
                    bool bFound = false;
                    int i;
                    for (i = 0; i < ds.RecordCount; i++)
                    {
                        if (strFindText.Length <= ds.Load(strFieldname).strVal.Length)
                        {
                            if (ds.Load(strFieldname).strVal.Substring(0, strFindText.Length).ToUpper() == strFindText.ToUpper())
                            {
                                bFound = true;
                                break;
                            }
                        }
                        else
                        {
                            // When the stored value is shorter than the search, the value is
                            // compared with the start of the search, so a stored "AB" matches a
                            // search for "ABC".
                            if (ds.Load(strFieldname).strVal.ToUpper() == strFindText.Substring(0, ds.Load(strFieldname).strVal.Length).ToUpper())
                            {
                                bFound = true;
                                break;
                            }
                        }
                        ds.MoveNext();
                    }

                    if (bFound)
                    {
                        keyb.act_page = (i / keyb.page_length) + 1;
                    }
                    else
                    {
                        keyb.act_page = 1;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " PrepareBOOK " ,ex);
                }
            }
            // The keyboard is switched even after a failed search or a logged exception, in which
            // case act_page keeps its previous value.
            SetKeyboard(keyb);
        }

        #endregion BOOK
    }
}
