/*
 * Shows, creates and edits one header row of the dsKOPF dataset for the file selected in
 * myGlobals.pk_IDFile, and prepares the global values the formPOS screen needs next. InitDialog
 * runs first: it loads the file's rows, decides from myGlobals.pk_PaketNr[0] and the Erfassungsart
 * whether a new package is being entered, proposes the next package and block numbers, prefills
 * saved defaults and chooses the visible page. btEnter_Click then validates the boxes and checks
 * the number combination against existing rows, renumbering POS rows if an existing package's
 * numbers were changed. It then saves the defaults and the row, writes the numbers into the
 * myGlobals arrays and switches forms. m_bNew and lLastPaketNr are set by InitDialog and read by
 * the Enter and text-changed handlers, so InitDialog must run before either is used.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Sense.Db;
using Sense.Forms;

namespace DorvoTec
{
	/// <summary>
	/// Summary description for FormKOPF.
  /// </summary>
  public class FormKOPF : FormDb
  {
    #region Private Felder
    private System.ComponentModel.IContainer components;
    private TextBoxDb tbHolzartKuerzel;
    private TextBoxDb tbHolzsorteKuerzel;
    private TextBoxDb tbQualitaetKuerzel;
    private TextBoxDb tbZusatzKuerzel;
    private TextBoxDb tbNennstaerke;
    private TextBoxDb tbpk_BlockNr;
    private TextBoxDb tbpk_PaketNr;
    private Label lbHolzartKuerzel;
    private Label lbHolzsorteKuerzel;
    private Label lbQualitaetKuerzel;
    private Label lbZusatzKuerzel;
    private Label lbNennstaerke;
    private Label lbpk_BlockNr;
    private Label lbpk_PaketNr;
    private Label lbTitle;
    private TextBoxDb tbPartieNr;
    private Label lbPartieNr;
    private TextBoxDb tbBreite;
    private Label lbBreite;
    private ButtonKeyb btkeyb_alpha;
    private ButtonKeyb btkeyb_sonder;
    private ButtonKeyb btBOOK;

    /// <summary>
    /// Slot in the myGlobals per-entry arrays that Erfassungsart 3 fills on Enter; it is set from
    /// outside through iPAR and advanced by btEnter_Click.
    /// </summary>
    private int m_iPAR;
    /// <summary>
    /// True when InitDialog prepared a new package, false when it positioned on an existing one; it
    /// selects the duplicate-check path and enables tbpk_PaketNr_TextChanged.
    /// </summary>
    private bool m_bNew;
    /// <summary>
    /// Package number proposed or loaded by InitDialog; tbpk_PaketNr_TextChanged compares typed
    /// text against it to see whether the user changed the number.
    /// </summary>
    private long lLastPaketNr;
    #endregion


    #region Dispose
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Komponenten-Designer generierter Code
    
    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.tbHolzartKuerzel = new Sense.Db.TextBoxDb();
      this.tbHolzsorteKuerzel = new Sense.Db.TextBoxDb();
      this.tbQualitaetKuerzel = new Sense.Db.TextBoxDb();
      this.tbZusatzKuerzel = new Sense.Db.TextBoxDb();
      this.tbNennstaerke = new Sense.Db.TextBoxDb();
      this.tbpk_BlockNr = new Sense.Db.TextBoxDb();
      this.tbpk_PaketNr = new Sense.Db.TextBoxDb();
      this.lbHolzartKuerzel = new System.Windows.Forms.Label();
      this.lbHolzsorteKuerzel = new System.Windows.Forms.Label();
      this.lbQualitaetKuerzel = new System.Windows.Forms.Label();
      this.lbZusatzKuerzel = new System.Windows.Forms.Label();
      this.lbNennstaerke = new System.Windows.Forms.Label();
      this.lbpk_BlockNr = new System.Windows.Forms.Label();
      this.lbpk_PaketNr = new System.Windows.Forms.Label();
      this.lbTitle = new System.Windows.Forms.Label();
      this.tbPartieNr = new Sense.Db.TextBoxDb();
      this.lbPartieNr = new System.Windows.Forms.Label();
      this.tbBreite = new Sense.Db.TextBoxDb();
      this.lbBreite = new System.Windows.Forms.Label();
      this.btkeyb_alpha = new Sense.Forms.ButtonKeyb();
      this.btkeyb_sonder = new Sense.Forms.ButtonKeyb();
      this.btBOOK = new Sense.Forms.ButtonKeyb();
      this.SuspendLayout();
      // 
      // btEnter
      // 
      this.btEnter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      // 
      // tbHolzartKuerzel
      // 
      this.tbHolzartKuerzel.AfterInputField = null;
      this.tbHolzartKuerzel.Caret = 0;
      this.tbHolzartKuerzel.DbField = null;
      this.tbHolzartKuerzel.DecimalPlaces = 0;
      this.tbHolzartKuerzel.Keyboard = null;
      this.tbHolzartKuerzel.Label = null;
      this.tbHolzartKuerzel.LengthFieldDecimals = 1;
      this.tbHolzartKuerzel.Location = new System.Drawing.Point(124, 26);
      this.tbHolzartKuerzel.Name = "tbHolzartKuerzel";
      this.tbHolzartKuerzel.Page = ((uint)(0u));
      this.tbHolzartKuerzel.Size = new System.Drawing.Size(100, 21);
      this.tbHolzartKuerzel.TabIndex = 9;
      this.tbHolzartKuerzel.TabStop = false;
      this.tbHolzartKuerzel.Text = "tbHolzartKuerzel";
      this.tbHolzartKuerzel.ValidateFor = Sense.Forms.ValidationType.None;
      // 
      // tbHolzsorteKuerzel
      // 
      this.tbHolzsorteKuerzel.AfterInputField = null;
      this.tbHolzsorteKuerzel.Caret = 0;
      this.tbHolzsorteKuerzel.DbField = null;
      this.tbHolzsorteKuerzel.DecimalPlaces = 0;
      this.tbHolzsorteKuerzel.Keyboard = null;
      this.tbHolzsorteKuerzel.Label = null;
      this.tbHolzsorteKuerzel.LengthFieldDecimals = 1;
      this.tbHolzsorteKuerzel.Location = new System.Drawing.Point(124, 53);
      this.tbHolzsorteKuerzel.Name = "tbHolzsorteKuerzel";
      this.tbHolzsorteKuerzel.Page = ((uint)(0u));
      this.tbHolzsorteKuerzel.Size = new System.Drawing.Size(100, 21);
      this.tbHolzsorteKuerzel.TabIndex = 10;
      this.tbHolzsorteKuerzel.TabStop = false;
      this.tbHolzsorteKuerzel.Text = "tbHolzsorteKuerzel";
      this.tbHolzsorteKuerzel.ValidateFor = Sense.Forms.ValidationType.None;
      // 
      // tbQualitaetKuerzel
      // 
      this.tbQualitaetKuerzel.AfterInputField = null;
      this.tbQualitaetKuerzel.Caret = 0;
      this.tbQualitaetKuerzel.DbField = null;
      this.tbQualitaetKuerzel.DecimalPlaces = 0;
      this.tbQualitaetKuerzel.Keyboard = null;
      this.tbQualitaetKuerzel.Label = null;
      this.tbQualitaetKuerzel.LengthFieldDecimals = 1;
      this.tbQualitaetKuerzel.Location = new System.Drawing.Point(124, 80);
      this.tbQualitaetKuerzel.Name = "tbQualitaetKuerzel";
      this.tbQualitaetKuerzel.Page = ((uint)(0u));
      this.tbQualitaetKuerzel.Size = new System.Drawing.Size(100, 21);
      this.tbQualitaetKuerzel.TabIndex = 11;
      this.tbQualitaetKuerzel.TabStop = false;
      this.tbQualitaetKuerzel.Text = "tbQualitaetKuerzel";
      this.tbQualitaetKuerzel.ValidateFor = Sense.Forms.ValidationType.None;
      // 
      // tbZusatzKuerzel
      // 
      this.tbZusatzKuerzel.AfterInputField = null;
      this.tbZusatzKuerzel.Caret = 0;
      this.tbZusatzKuerzel.DbField = null;
      this.tbZusatzKuerzel.DecimalPlaces = 0;
      this.tbZusatzKuerzel.Keyboard = null;
      this.tbZusatzKuerzel.Label = null;
      this.tbZusatzKuerzel.LengthFieldDecimals = 1;
      this.tbZusatzKuerzel.Location = new System.Drawing.Point(124, 107);
      this.tbZusatzKuerzel.Name = "tbZusatzKuerzel";
      this.tbZusatzKuerzel.Page = ((uint)(0u));
      this.tbZusatzKuerzel.Size = new System.Drawing.Size(100, 21);
      this.tbZusatzKuerzel.TabIndex = 12;
      this.tbZusatzKuerzel.TabStop = false;
      this.tbZusatzKuerzel.Text = "tbZusatzKuerzel";
      this.tbZusatzKuerzel.ValidateFor = Sense.Forms.ValidationType.None;
      // 
      // tbNennstaerke
      // 
      this.tbNennstaerke.AfterInputField = null;
      this.tbNennstaerke.Caret = 0;
      this.tbNennstaerke.DbField = null;
      this.tbNennstaerke.DecimalPlaces = 0;
      this.tbNennstaerke.Keyboard = null;
      this.tbNennstaerke.Label = null;
      this.tbNennstaerke.LengthFieldDecimals = 1;
      this.tbNennstaerke.Location = new System.Drawing.Point(124, 136);
      this.tbNennstaerke.Name = "tbNennstaerke";
      this.tbNennstaerke.Page = ((uint)(0u));
      this.tbNennstaerke.Size = new System.Drawing.Size(100, 21);
      this.tbNennstaerke.TabIndex = 13;
      this.tbNennstaerke.TabStop = false;
      this.tbNennstaerke.Text = "tbNennstaerke";
      this.tbNennstaerke.ValidateFor = Sense.Forms.ValidationType.None;
      // 
      // tbpk_BlockNr
      // 
      this.tbpk_BlockNr.AfterInputField = null;
      this.tbpk_BlockNr.Caret = 0;
      this.tbpk_BlockNr.DbField = null;
      this.tbpk_BlockNr.DecimalPlaces = 0;
      this.tbpk_BlockNr.Keyboard = null;
      this.tbpk_BlockNr.Label = null;
      this.tbpk_BlockNr.LengthFieldDecimals = 1;
      this.tbpk_BlockNr.Location = new System.Drawing.Point(124, 163);
      this.tbpk_BlockNr.Name = "tbpk_BlockNr";
      this.tbpk_BlockNr.Page = ((uint)(0u));
      this.tbpk_BlockNr.Size = new System.Drawing.Size(100, 21);
      this.tbpk_BlockNr.TabIndex = 14;
      this.tbpk_BlockNr.TabStop = false;
      this.tbpk_BlockNr.Text = "tbpk_BlockNr";
      this.tbpk_BlockNr.ValidateFor = Sense.Forms.ValidationType.None;
      // 
      // tbpk_PaketNr
      // 
      this.tbpk_PaketNr.AfterInputField = null;
      this.tbpk_PaketNr.Caret = 0;
      this.tbpk_PaketNr.DbField = null;
      this.tbpk_PaketNr.DecimalPlaces = 0;
      this.tbpk_PaketNr.Keyboard = null;
      this.tbpk_PaketNr.Label = null;
      this.tbpk_PaketNr.LengthFieldDecimals = 1;
      this.tbpk_PaketNr.Location = new System.Drawing.Point(124, 190);
      this.tbpk_PaketNr.Name = "tbpk_PaketNr";
      this.tbpk_PaketNr.Page = ((uint)(0u));
      this.tbpk_PaketNr.Size = new System.Drawing.Size(100, 21);
      this.tbpk_PaketNr.TabIndex = 15;
      this.tbpk_PaketNr.TabStop = false;
      this.tbpk_PaketNr.Text = "tbpk_PaketNr";
      this.tbpk_PaketNr.ValidateFor = Sense.Forms.ValidationType.None;
      this.tbpk_PaketNr.TextChanged += new System.EventHandler(this.tbpk_PaketNr_TextChanged);
      // 
      // lbHolzartKuerzel
      // 
      this.lbHolzartKuerzel.Location = new System.Drawing.Point(18, 27);
      this.lbHolzartKuerzel.Name = "lbHolzartKuerzel";
      this.lbHolzartKuerzel.Size = new System.Drawing.Size(100, 20);
      this.lbHolzartKuerzel.Text = "Ha:";
      // 
      // lbHolzsorteKuerzel
      // 
      this.lbHolzsorteKuerzel.Location = new System.Drawing.Point(18, 54);
      this.lbHolzsorteKuerzel.Name = "lbHolzsorteKuerzel";
      this.lbHolzsorteKuerzel.Size = new System.Drawing.Size(100, 20);
      this.lbHolzsorteKuerzel.Text = "Sorte:";
      // 
      // lbQualitaetKuerzel
      // 
      this.lbQualitaetKuerzel.Location = new System.Drawing.Point(18, 81);
      this.lbQualitaetKuerzel.Name = "lbQualitaetKuerzel";
      this.lbQualitaetKuerzel.Size = new System.Drawing.Size(100, 20);
      this.lbQualitaetKuerzel.Text = "Qualität:";
      // 
      // lbZusatzKuerzel
      // 
      this.lbZusatzKuerzel.Location = new System.Drawing.Point(18, 107);
      this.lbZusatzKuerzel.Name = "lbZusatzKuerzel";
      this.lbZusatzKuerzel.Size = new System.Drawing.Size(100, 20);
      this.lbZusatzKuerzel.Text = "Zusatz:";
      // 
      // lbNennstaerke
      // 
      this.lbNennstaerke.Location = new System.Drawing.Point(18, 137);
      this.lbNennstaerke.Name = "lbNennstaerke";
      this.lbNennstaerke.Size = new System.Drawing.Size(100, 20);
      this.lbNennstaerke.Text = "Stärke:";
      // 
      // lbpk_BlockNr
      // 
      this.lbpk_BlockNr.Location = new System.Drawing.Point(18, 164);
      this.lbpk_BlockNr.Name = "lbpk_BlockNr";
      this.lbpk_BlockNr.Size = new System.Drawing.Size(100, 20);
      this.lbpk_BlockNr.Text = "Block-Nr.:";
      // 
      // lbpk_PaketNr
      // 
      this.lbpk_PaketNr.Location = new System.Drawing.Point(18, 191);
      this.lbpk_PaketNr.Name = "lbpk_PaketNr";
      this.lbpk_PaketNr.Size = new System.Drawing.Size(100, 20);
      this.lbpk_PaketNr.Text = "Paket-Nr.:";
      // 
      // lbTitle
      // 
      this.lbTitle.BackColor = System.Drawing.Color.Black;
      this.lbTitle.ForeColor = System.Drawing.SystemColors.Window;
      this.lbTitle.Location = new System.Drawing.Point(56, 0);
      this.lbTitle.Name = "lbTitle";
      this.lbTitle.Size = new System.Drawing.Size(100, 20);
      this.lbTitle.Text = "title";
      this.lbTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // tbPartieNr
      // 
      this.tbPartieNr.AfterInputField = null;
      this.tbPartieNr.Caret = 0;
      this.tbPartieNr.DbField = null;
      this.tbPartieNr.DecimalPlaces = 0;
      this.tbPartieNr.Keyboard = null;
      this.tbPartieNr.Label = null;
      this.tbPartieNr.LengthFieldDecimals = 1;
      this.tbPartieNr.Location = new System.Drawing.Point(124, 242);
      this.tbPartieNr.Name = "tbPartieNr";
      this.tbPartieNr.Page = ((uint)(0u));
      this.tbPartieNr.Size = new System.Drawing.Size(100, 21);
      this.tbPartieNr.TabIndex = 17;
      this.tbPartieNr.TabStop = false;
      this.tbPartieNr.Text = "tbPartieNr";
      this.tbPartieNr.ValidateFor = Sense.Forms.ValidationType.None;
      // 
      // lbPartieNr
      // 
      this.lbPartieNr.Location = new System.Drawing.Point(18, 243);
      this.lbPartieNr.Name = "lbPartieNr";
      this.lbPartieNr.Size = new System.Drawing.Size(100, 20);
      this.lbPartieNr.Text = "Partie-Nr.:";
      // 
      // tbBreite
      // 
      this.tbBreite.AfterInputField = null;
      this.tbBreite.Caret = 0;
      this.tbBreite.DbField = null;
      this.tbBreite.DecimalPlaces = 0;
      this.tbBreite.Keyboard = null;
      this.tbBreite.Label = null;
      this.tbBreite.LengthFieldDecimals = 1;
      this.tbBreite.Location = new System.Drawing.Point(124, 218);
      this.tbBreite.Name = "tbBreite";
      this.tbBreite.Page = ((uint)(0u));
      this.tbBreite.Size = new System.Drawing.Size(100, 21);
      this.tbBreite.TabIndex = 26;
      this.tbBreite.TabStop = false;
      this.tbBreite.Text = "tbBreite";
      this.tbBreite.ValidateFor = Sense.Forms.ValidationType.None;
      // 
      // lbBreite
      // 
      this.lbBreite.Location = new System.Drawing.Point(18, 218);
      this.lbBreite.Name = "lbBreite";
      this.lbBreite.Size = new System.Drawing.Size(100, 20);
      this.lbBreite.Text = "Breite:";
      // 
      // btkeyb_alpha
      // 
      this.btkeyb_alpha.Location = new System.Drawing.Point(3, 347);
      this.btkeyb_alpha.Name = "btkeyb_alpha";
      this.btkeyb_alpha.Size = new System.Drawing.Size(100, 20);
      this.btkeyb_alpha.TabIndex = 37;
      this.btkeyb_alpha.Text = "keyb_alpha";
      this.btkeyb_alpha.Click += new System.EventHandler(this.btkeyb_alpha_Click);
      // 
      // btkeyb_sonder
      // 
      this.btkeyb_sonder.Location = new System.Drawing.Point(3, 321);
      this.btkeyb_sonder.Name = "btkeyb_sonder";
      this.btkeyb_sonder.Size = new System.Drawing.Size(100, 20);
      this.btkeyb_sonder.TabIndex = 36;
      this.btkeyb_sonder.Text = "keyb_sonder";
      this.btkeyb_sonder.Click += new System.EventHandler(this.btkeyb_sonder_Click);
      // 
      // btBOOK
      // 
      this.btBOOK.Location = new System.Drawing.Point(124, 321);
      this.btBOOK.Name = "btBOOK";
      this.btBOOK.Size = new System.Drawing.Size(72, 20);
      this.btBOOK.TabIndex = 48;
      this.btBOOK.Text = "btBOOK";
      this.btBOOK.Click += new System.EventHandler(this.btBOOK_Click);
      // 
      // FormKOPF
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(358, 482);
      this.Controls.Add(this.btBOOK);
      this.Controls.Add(this.btkeyb_alpha);
      this.Controls.Add(this.btkeyb_sonder);
      this.Controls.Add(this.lbBreite);
      this.Controls.Add(this.tbBreite);
      this.Controls.Add(this.lbPartieNr);
      this.Controls.Add(this.tbPartieNr);
      this.Controls.Add(this.lbTitle);
      this.Controls.Add(this.lbpk_PaketNr);
      this.Controls.Add(this.lbpk_BlockNr);
      this.Controls.Add(this.lbNennstaerke);
      this.Controls.Add(this.lbZusatzKuerzel);
      this.Controls.Add(this.lbQualitaetKuerzel);
      this.Controls.Add(this.lbHolzsorteKuerzel);
      this.Controls.Add(this.lbHolzartKuerzel);
      this.Controls.Add(this.tbpk_PaketNr);
      this.Controls.Add(this.tbpk_BlockNr);
      this.Controls.Add(this.tbZusatzKuerzel);
      this.Controls.Add(this.tbQualitaetKuerzel);
      this.Controls.Add(this.tbHolzsorteKuerzel);
      this.Controls.Add(this.tbHolzartKuerzel);
      this.Controls.Add(this.tbNennstaerke);
      this.Name = "FormKOPF";
      this.Text = "Mobile - Schnittholz";
      this.Controls.SetChildIndex(this.btEnter, 0);
      this.Controls.SetChildIndex(this.keybpanel, 0);
      this.Controls.SetChildIndex(this.tbNennstaerke, 0);
      this.Controls.SetChildIndex(this.tbHolzartKuerzel, 0);
      this.Controls.SetChildIndex(this.tbHolzsorteKuerzel, 0);
      this.Controls.SetChildIndex(this.tbQualitaetKuerzel, 0);
      this.Controls.SetChildIndex(this.tbZusatzKuerzel, 0);
      this.Controls.SetChildIndex(this.tbpk_BlockNr, 0);
      this.Controls.SetChildIndex(this.tbpk_PaketNr, 0);
      this.Controls.SetChildIndex(this.lbHolzartKuerzel, 0);
      this.Controls.SetChildIndex(this.lbHolzsorteKuerzel, 0);
      this.Controls.SetChildIndex(this.lbQualitaetKuerzel, 0);
      this.Controls.SetChildIndex(this.lbZusatzKuerzel, 0);
      this.Controls.SetChildIndex(this.lbNennstaerke, 0);
      this.Controls.SetChildIndex(this.lbpk_BlockNr, 0);
      this.Controls.SetChildIndex(this.lbpk_PaketNr, 0);
      this.Controls.SetChildIndex(this.lbTitle, 0);
      this.Controls.SetChildIndex(this.tbPartieNr, 0);
      this.Controls.SetChildIndex(this.lbPartieNr, 0);
      this.Controls.SetChildIndex(this.tbBreite, 0);
      this.Controls.SetChildIndex(this.lbBreite, 0);
      this.Controls.SetChildIndex(this.btkeyb_sonder, 0);
      this.Controls.SetChildIndex(this.btkeyb_alpha, 0);
      this.Controls.SetChildIndex(this.btBOOK, 0);
      this.ResumeLayout(false);

    }
    #endregion

    #region Properties
    /// <summary>
    /// Write-only; it gives the starting slot that btEnter_Click writes to in Erfassungsart 3
    /// before calling InitDialog again for the next slot.
    /// </summary>
    public int iPAR
    {
      set { m_iPAR = value; }
    }
    #endregion

    #region Konstruktor
    public FormKOPF()
		{
			InitializeComponent();

			// Binds the form to the shared dsKOPF dataset, so Field, Read and SaveDs below all act
			// on that dataset's current row.
			Dataset = myGlobals.theApp.dsKOPF;

      // These bounds replace the designer positions with a compact 17-pixel row grid.
      lbTitle.Bounds = new Rectangle(0, 0, 240, 15);
      lbTitle.Font = myGlobals.myFont;

      lbHolzartKuerzel.Bounds = new Rectangle( 5, 17 , 100, 17);
      tbHolzartKuerzel.Bounds = new Rectangle(110, 17, 50, 17);

      lbHolzsorteKuerzel.Bounds = new Rectangle( 5, 35 , 100, 17);
      tbHolzsorteKuerzel.Bounds = new Rectangle(110, 35, 50, 17);

      lbQualitaetKuerzel.Bounds = new Rectangle( 5, 53 , 100, 17);
      tbQualitaetKuerzel.Bounds = new Rectangle(110, 53, 50, 17);

      lbZusatzKuerzel.Bounds = new Rectangle( 5, 71 , 100, 17);
      tbZusatzKuerzel.Bounds = new Rectangle(110, 71, 50, 17);

      lbNennstaerke.Bounds = new Rectangle( 5, 89 , 100, 17);
      tbNennstaerke.Bounds = new Rectangle(110, 89, 50, 17);

      lbpk_BlockNr.Bounds = new Rectangle( 5, 107 , 100, 17);
      tbpk_BlockNr.Bounds = new Rectangle(110, 107, 50, 17);

      // Breite reuses the Block-Nr. rectangle, and PartieNr below reuses the Holzart row; in
      // SetProperties their second arguments (4 vs 2, 32768 vs 7) share no bits.
      lbBreite.Bounds = new Rectangle( 5, 107 , 100, 17);
      tbBreite.Bounds = new Rectangle(110, 107, 50, 17);

      lbpk_PaketNr.Bounds = new Rectangle( 5, 125 , 100, 17);
      tbpk_PaketNr.Bounds = new Rectangle(110, 125, 50, 17);

      lbPartieNr.Bounds = new Rectangle( 5, 17 , 100, 17);
      tbPartieNr.Bounds = new Rectangle(110, 17, 100, 17);

      lbHolzartKuerzel.Font = myGlobals.myFont;
      lbHolzsorteKuerzel.Font = myGlobals.myFont;
      lbQualitaetKuerzel.Font = myGlobals.myFont;
      lbZusatzKuerzel.Font = myGlobals.myFont;
      lbNennstaerke.Font = myGlobals.myFont;
      lbpk_BlockNr.Font = myGlobals.myFont;
      lbpk_PaketNr.Font = myGlobals.myFont;
      lbPartieNr.Font = myGlobals.myFont;
      lbBreite.Font = myGlobals.myFont;
      tbHolzartKuerzel.Font = myGlobals.myFont;
      tbHolzsorteKuerzel.Font = myGlobals.myFont;
      tbQualitaetKuerzel.Font = myGlobals.myFont;
      tbZusatzKuerzel.Font = myGlobals.myFont;
      tbNennstaerke.Font = myGlobals.myFont;
      tbpk_BlockNr.Font = myGlobals.myFont;
      tbpk_PaketNr.Font = myGlobals.myFont;
      tbPartieNr.Font=myGlobals.myFont;
      tbBreite.Font = myGlobals.myFont;

      // Binding failures are only logged, so the form can still open with some boxes unbound.
      try
      {
        // The second argument lines up with the page values SetPage uses: 7 is 1+2+4 and covers
        // all three base pages, 2 only the Block page, 4 only the Erfassungsart 5 page, and 32768
        // the PartieNr page tested in btEnter_Click and btClose_Click.
        tbHolzartKuerzel.SetProperties(Dataset.Field("HolzartKuerzel"), 7, myKeyboards.keyb_holzart, this.lbHolzartKuerzel, null);
        tbHolzsorteKuerzel.SetProperties(Dataset.Field("HolzsorteKuerzel"), 7, myKeyboards.keyb_holzsorte, this.lbHolzsorteKuerzel, null);
        tbQualitaetKuerzel.SetProperties(Dataset.Field("QualitaetKuerzel"), 7, myKeyboards.keyb_qualitaet, this.lbQualitaetKuerzel, null);
        tbZusatzKuerzel.SetProperties(Dataset.Field("ZusatzKuerzel"), 7, myKeyboards.keyb_zusatz, this.lbZusatzKuerzel, null);
        tbNennstaerke.SetProperties(Dataset.Field("Nennstaerke"), 7, myKeyboards.keyb_num, this.lbNennstaerke, null);
        tbpk_PaketNr.SetProperties(Dataset.Field("pk_PaketNr"), 7, myKeyboards.keyb_num, this.lbpk_PaketNr, null);
        tbpk_BlockNr.SetProperties(Dataset.Field("pk_BlockNr"), 2, myKeyboards.keyb_num, this.lbpk_BlockNr, null);
        tbBreite.SetProperties(Dataset.Field("Breite"), 4, myKeyboards.keyb_num, this.lbBreite, null);
        tbPartieNr.SetProperties(Dataset.Field("PartieNr"), 32768, myKeyboards.keyb_num, this.lbPartieNr, null);

        // The alpha keyboard becomes both the form's keyboard and the base class's active one.
        base.ActKeyboard = this.Keyboard = myKeyboards.keyb_alpha;

        ClearFields();
      }
      catch (Exception exc)
      {
        myGlobals.theApp.WriteToLogFile(this.ToString() + " Konstruktor " , exc);
      }
    }
    #endregion

    #region InitDialog
    /// <summary>
    /// Runs each time the form is shown and again from btEnter_Click for every further slot in
    /// Erfassungsart 3, so every label and field it touches is reset or rewritten here.
    /// </summary>
    public override void InitDialog()
    {
      base.InitDialog();

      ClearFields();

      // Loads the file's parameters; SetPage, SetFields and the validators read the PARAMETER
      // flags they set.
      PARAMETER.FillParameter(myGlobals.pk_IDFile);

      // Copies the abbreviation lists of the four lookup datasets into the global arrays and sets
      // the matching keyboards' page counts.
      FillBOOK(myKeyboards.keyb_holzart, myGlobals.theApp.dsHOLZART, myGlobals.sHolzartKuerzel, "Kuerzel");
      FillBOOK(myKeyboards.keyb_holzsorte, myGlobals.theApp.dsHOLZSORTE, myGlobals.sHolzsorteKuerzel, "Kuerzel");
      FillBOOK(myKeyboards.keyb_qualitaet, myGlobals.theApp.dsQUALITAET, myGlobals.sQualitaetKuerzel, "Kuerzel");
      FillBOOK(myKeyboards.keyb_zusatz, myGlobals.theApp.dsZUSATZ, myGlobals.sZusatzKuerzel, "Kuerzel");

      // Title
      string sSql;
      try
      {
        // The header row of the file supplies the title, for example "Aufmass: <customer
        // abbreviation>   Nr.: 12     <capture-mode text>"; on failure the error is only logged
        // and the title may stay partly built.
        sSql = "SELECT * FROM " + myGlobals.theApp.dsAUFMASS.TableName + " WHERE pk_IDFile = " + myGlobals.pk_IDFile.ToString();
        myGlobals.theApp.dsAUFMASS.ExecSql(sSql);
        myGlobals.theApp.dsAUFMASS.MoveFirst();
        this.lbTitle.Text = "Aufmass: ";
        lbTitle.Text += myGlobals.theApp.dsAUFMASS.Load("KundenKuerzel").strVal;
        lbTitle.Text += "   Nr.: " + myGlobals.theApp.dsAUFMASS.Load("AufmassNr").lVal.ToString();
        lbTitle.Text += "     " + myGlobals.theApp.GetErfassunsartText(myGlobals.Erfassungsart);
      }
      catch (Exception exc)
      {
        myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 4 1 " , exc);
      }

      // Init für Erfassungsart = Einzelblock, Block und Einzelblock ohne Block
      if (myGlobals.Erfassungsart == 1 || myGlobals.Erfassungsart == 4 || myGlobals.Erfassungsart == 5 || myGlobals.Erfassungsart == 6)
      {
        // The form object is reused, so the two labels are set in both branches; otherwise the
        // Zusatz1/Zusatz2 captions from an Erfassungsart 5 run would remain in other modes.
        if (myGlobals.Erfassungsart == 5)
        {
          this.lbQualitaetKuerzel.Text = "Zusatz1:";
          this.lbZusatzKuerzel.Text = "Zusatz2:";
        }
        else
        {
          this.lbQualitaetKuerzel.Text = "Qualität:";
          this.lbZusatzKuerzel.Text = "Zusatz:";
        }

        try
        {
          // Rows are sorted by package and block so that MoveLast below lands on the highest
          // package number.
          sSql = "SELECT * FROM " +
            Dataset.TableName + " WHERE " +
            "pk_IDFile = " + myGlobals.pk_IDFile.ToString() +
            " ORDER BY pk_PaketNr, pk_BlockNr ASC";

          Dataset.ExecSql(sSql);
          // Neuer Paket(Block) wird erfasst, PaketNr = -1
          if (myGlobals.pk_PaketNr[0] == -1)
          {
            m_bNew = true;
            // Next number is the last package plus one, e.g. a highest package of 5 gives 6; an
            // empty file starts at 1.
            Dataset.MoveLast();
            if (Dataset.RecordCount > 0)
            {
              Field("pk_PaketNr").lVal = Dataset.Load("pk_PaketNr").lVal + 1;
              this.tbpk_PaketNr.Text = Field("pk_PaketNr").lVal.Value.ToString();
              Dataset.MoveNext();
            }
            else
            {
              Field("pk_PaketNr").lVal = 1;
              this.tbpk_PaketNr.Text = Field("pk_PaketNr").lVal.Value.ToString();
            }
            // The cursor is moved to the last record and then one step further, so it no longer
            // sits on an existing package row when the defaults are filled in.
            Dataset.MoveLast();
            if (!Dataset.Eof)
              Dataset.MoveNext();
            SetFields();
          }
          else // Paket(Block) aus der Auswahl wird geändert, PaketNr <> -1
          {
            m_bNew = false;
            Dataset.MoveFirst();
            // Linear search for the selected package; if none matches, the loop ends at Eof and
            // Read runs there.
            while (!Dataset.Eof)
            {
              if (Dataset.Load("pk_IDFile").lVal.Value == myGlobals.pk_IDFile)
              {
                if (Dataset.Load("pk_PaketNr").lVal.Value == myGlobals.pk_PaketNr[0])
                {
                  break;
                }
              }
              Dataset.MoveNext();
            }
            Read();
          }
        }
        catch (Exception exc)
        {
          myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 5 " , exc);
        }
      }
      // Init für Erfassungsart = Block nach Partie
      if (myGlobals.Erfassungsart == 2 || myGlobals.Erfassungsart == 3)
      {
        try
        {
          sSql = "SELECT * FROM " +
            Dataset.TableName + " WHERE " +
            "pk_IDFile = " + myGlobals.pk_IDFile.ToString() +
            " ORDER BY pk_PaketNr, pk_BlockNr ASC";
          Dataset.ExecSql(sSql);
          // Only Erfassungsart 2 can edit an existing block; Erfassungsart 3 always enters a new
          // one even when a package was selected.
          if (myGlobals.Erfassungsart == 2 && myGlobals.pk_PaketNr[0] != -1)
          {
            m_bNew = false;
            Dataset.MoveFirst();
            // Needs package and block to match, because in these modes one package number can hold
            // several blocks.
            while (!Dataset.Eof)
            {
              if (Dataset.Load("pk_IDFile").lVal.Value == myGlobals.pk_IDFile)
              {
                if (Dataset.Load("pk_PaketNr").lVal.Value == myGlobals.pk_PaketNr[0])
                {
                  if (Dataset.Load("pk_BlockNr").lVal.Value == myGlobals.pk_BlockNr[0])
                  {
                    break;
                  }
                }
              }
              Dataset.MoveNext();
            }
            Read();
          }
          else
          {
            m_bNew = true;
            Dataset.MoveLast();
            if (Dataset.RecordCount > 0)
            {
              // The last row decides the proposal: a row without block number gets a new package
              // with block 1, e.g. last package 4 without block gives 5/1; a row with a block
              // continues that package, e.g. 3/2 gives 3/3.
              if (Dataset.Load("pk_BlockNr").IsEmpty)
              {
                Field("pk_PaketNr").lVal = Dataset.Load("pk_PaketNr").lVal + 1;
                this.tbpk_PaketNr.Text = Field("pk_PaketNr").lVal.Value.ToString();

                Field("pk_BlockNr").lVal = 1;
                this.tbpk_BlockNr.Text = Field("pk_BlockNr").lVal.Value.ToString();
              }
              else
              {
                Field("pk_PaketNr").lVal = Dataset.Load("pk_PaketNr").lVal;
                this.tbpk_PaketNr.Text = Field("pk_PaketNr").lVal.Value.ToString();
                Field("pk_BlockNr").lVal = Dataset.Load("pk_BlockNr").lVal + 1;
                this.tbpk_BlockNr.Text = Field("pk_BlockNr").lVal.Value.ToString();
              }
            }
            else
            {
              Field("pk_PaketNr").lVal = 1;
              this.tbpk_PaketNr.Text = Field("pk_PaketNr").lVal.Value.ToString();

              Field("pk_BlockNr").lVal = 1;
              this.tbpk_BlockNr.Text = Field("pk_BlockNr").lVal.Value.ToString();
            }
            Dataset.MoveLast();
            if (!Dataset.Eof)
              Dataset.MoveNext();
            SetFields();
          }
        }
        catch (Exception exc)
        {
          myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 6 " , exc);
        }
      }
      // Picked after the dataset work so the page and focus match the capture mode that was just
      // loaded.
      SetPage();
      // Records the starting package number for tbpk_PaketNr_TextChanged; it is read from the
      // bound field, so it also holds for edited rows.
      lLastPaketNr = Field("pk_PaketNr").lVal.Value;
    }

    /// <summary>
    /// Sets the page masks of the two optional boxes from the parameters, then selects the base
    /// page for the capture mode and redraws.
    /// </summary>
    private void SetPage()
    {
      this.tbHolzartKuerzel.Focus();

      // With Nennstaerke "J" the box gets mask 7 and appears on all three base pages; otherwise it
      // is moved to 512, which none of those pages use.
      if (PARAMETER.Nennstaerke == "J")
        this.tbNennstaerke.Page = 7;
      else
        this.tbNennstaerke.Page = 512;

      // The logic is reversed here: QualitaetEinzel "J" removes the quality box from the base
      // pages.
      if (PARAMETER.QualitaetEinzel == "J")
        this.tbQualitaetKuerzel.Page = 512;
      else
        this.tbQualitaetKuerzel.Page = 7;

      // 1, 4 and 6 share page 1, 2 and 3 page 2, 5 page 4; any other value leaves base.Page
      // unchanged.
      if (myGlobals.Erfassungsart == 1 || myGlobals.Erfassungsart == 4 || myGlobals.Erfassungsart == 6)
        base.Page = 1;
      if (myGlobals.Erfassungsart == 2 || myGlobals.Erfassungsart == 3)
        base.Page = 2;
      if (myGlobals.Erfassungsart == 5)
        base.Page = 4;
      try
      {
        ShowPage();
      }
      catch (Exception exc)
      {
        myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPage " , exc);
      }
      this.tbHolzartKuerzel.Focus();
    }

    /// <summary>
    /// Vorbelegung der Felder falls in VORBELEGUNG_KOPF Daten vorhanden sind
    /// </summary>
    private void SetFields()
    {
      if (myGlobals.Erfassungsart == 1 || myGlobals.Erfassungsart == 4 || myGlobals.Erfassungsart == 6 ||
        myGlobals.Erfassungsart == 2 || myGlobals.Erfassungsart == 3 || myGlobals.Erfassungsart == 5)
      {
        try
        {
          DatasetVORBELEGUNG_KOPF ds = myGlobals.theApp.dsVORBELEGUNG_KOPF;
          // Reloads the defaults dataset restricted to the current file; only its first row is
          // used.
          ds.Reset("pk_IDFile = " + myGlobals.pk_IDFile.ToString());
          if (ds.RecordCount > 0)
          {
            ds.MoveFirst();
            ds.ClearFields();
            ds.Read();

            if (!ds.Field("HolzartKuerzel").IsEmpty)
            {
              Field("HolzartKuerzel").strVal = ds.Field("HolzartKuerzel").strVal;
              this.tbHolzartKuerzel.Text = Field("HolzartKuerzel").strVal;
            }
            if (!ds.Field("HolzsorteKuerzel").IsEmpty)
            {
              Field("HolzsorteKuerzel").strVal = ds.Field("HolzsorteKuerzel").strVal;
              this.tbHolzsorteKuerzel.Text = Field("HolzsorteKuerzel").strVal;
            }
            // The quality default is applied only when quality is not captured per item, and
            // Nennstaerke and Breite only when their boxes are in use; this matches SetPage's page
            // choices.
            if (PARAMETER.QualitaetEinzel == "N")
            {
              if (!ds.Field("QualitaetKuerzel").IsEmpty)
              {
                Field("QualitaetKuerzel").strVal = ds.Field("QualitaetKuerzel").strVal;
                this.tbQualitaetKuerzel.Text = Field("QualitaetKuerzel").strVal;
              }
            }
            if (!ds.Field("ZusatzKuerzel").IsEmpty)
            {
              Field("ZusatzKuerzel").strVal = ds.Field("ZusatzKuerzel").strVal;
              this.tbZusatzKuerzel.Text = Field("ZusatzKuerzel").strVal;
            }
            if (PARAMETER.Nennstaerke == "J")
            {
              if (!ds.Field("Nennstaerke").IsEmpty)
              {
                Field("Nennstaerke").lVal = ds.Field("Nennstaerke").lVal;
                this.tbNennstaerke.Text = Field("Nennstaerke").lVal.Value.ToString();
              }
            }
            if (myGlobals.Erfassungsart == 5)
            {
              if (!ds.Field("Breite").IsEmpty)
              {
                Field("Breite").lVal = ds.Field("Breite").lVal;
                this.tbBreite.Text = Field("Breite").lVal.Value.ToString();
              }
            }
          }
        }
        catch (Exception exc)
        {
          myGlobals.theApp.WriteToLogFile(this.ToString() + " SetFields " , exc);
        }
      }
    }
    #endregion

    #region btClose_Click
    /// <summary>
    /// From the PartieNr page, Close returns to the capture page; from any other page it goes back
    /// to the selection form without saving.
    /// </summary>
    public override void btClose_Click(object sender, System.EventArgs e)
    {
      if (base.Page == 32768)
      {
        SetPage();
      }
      else
      {
        myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUSWAHLERFASSUNG);
      }
    }
    #endregion

    #region Pruefung
    /// <summary>
    /// The Nennstaerke box is required only when the Nennstaerke parameter is "J"; an empty box
    /// gets the focus and stops Enter. Capture modes outside 1 to 6 always pass.
    /// </summary>
    private bool pf_tbNennstaerke()
    {
      if (myGlobals.Erfassungsart == 1 || myGlobals.Erfassungsart == 4 || myGlobals.Erfassungsart == 6 ||
        myGlobals.Erfassungsart == 2 || myGlobals.Erfassungsart == 3 || myGlobals.Erfassungsart == 5)
      {
        try
        {
          if (PARAMETER.Nennstaerke == "J")
          {
            if (this.tbNennstaerke.Text.Length < 1)
            {
              this.tbNennstaerke.Focus();
              return false;
            }
            else
              return true;
          }
          else
            return true;
        }
        catch (Exception exc)
        {
          myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_tbNennstaerke " , exc);
          return false;
        }
      }
      else
        return true;
    }
    /// <summary>
    /// Breite is required only in Erfassungsart 5, the only mode whose page shows it.
    /// </summary>
    private bool pf_tbBreite()
    {
      if (myGlobals.Erfassungsart == 5)
      {
        try
        {
          if (this.tbBreite.Text.Length < 1)
          {
            this.tbBreite.Focus();
            return false;
          }
          else
            return true;
        }
        catch (Exception exc)
        {
          myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_tbBreite " , exc);
          return false;
        }
      }
      else
        return true;
    }

    /// <summary>
    /// Trims the box text in place so that an entry of spaces counts as empty.
    /// </summary>
    private bool pf_pk_PaketNr()
    {

      try
      {
        this.tbpk_PaketNr.Text = this.tbpk_PaketNr.Text.Trim();
        if (this.tbpk_PaketNr.Text.Length < 1)
        {
          this.tbpk_PaketNr.Focus();
          return false;
        }
        else
          return true;
      }
      catch (Exception exc)
      {
        myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_pk_PaketNr " , exc);
        return false;
      }
    }

    /// <summary>
    /// A block number is required only in the block modes 2 and 3.
    /// </summary>
    private bool pf_pk_BlockNr()
    {
      if (myGlobals.Erfassungsart == 2 || myGlobals.Erfassungsart == 3)
      {
        try
        {
          this.tbpk_BlockNr.Text = this.tbpk_BlockNr.Text.Trim();
          if (this.tbpk_BlockNr.Text.Length < 1)
          {
            this.tbpk_BlockNr.Focus();
            return false;
          }
          else
            return true;
        }
        catch (Exception exc)
        {
          myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_pk_BlockNr " , exc);
          return false;
        }
      }
      else
        return true;
    }

    /// <summary>
    /// Reports whether a package (or package/block pair) is already used in the current file; query
    /// failures are logged and reported as false, and rows with a null package number never match.
    /// </summary>
    private bool pf_komb_Exists(long PaketNr, long BlockNr)
    {
      bool bExist = false;
      DatasetAUSWERTUNG_KOPF ds = myGlobals.theApp.dsAUSWERTUNG_KOPF;
      ds.ClearTable(null);
      ds.ClearFields();
      // Reads the KOPF table through this.Dataset.TableName, though the rows land in the separate
      // dsAUSWERTUNG_KOPF dataset, so the form's own cursor stays where InitDialog left it.
      string sSql = "SELECT * FROM " + this.Dataset.TableName + " WHERE pk_IDFile = " + myGlobals.pk_IDFile.ToString();
      try
      {
        ds.ClearTable(null);
        ds.ClearFields();
        ds.ExecSql(sSql);
      }
      catch (Exception exc)
      {
        myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_komb 1 " , exc);
        return false;
      }
      // In the block modes a row with the same package clashes outright unless it was stored as
      // Erfassungsart 2; a stored block row clashes only when its block also matches. E.g. with
      // 4/1 stored as mode 2, 4/2 is free but 4/1 is taken; a package 4 stored as mode 1 blocks
      // every 4/x.
      if (myGlobals.Erfassungsart == 2 || myGlobals.Erfassungsart == 3)
      {
        try
        {
          ds.MoveFirst();
          while (!ds.Eof)
          {
            if (ds.Load("pk_PaketNr").lVal.GetValueOrDefault() == PaketNr && ds.Load("pk_PaketNr").lVal.HasValue)
            {
              if (ds.Load("Erfassungsart").lVal.Value != 2) // kein Block
              {
                bExist = true;
                break;
              }
              else if (ds.Load("pk_PaketNr").lVal.GetValueOrDefault() == PaketNr && ds.Load("pk_PaketNr").lVal.HasValue)
              {
                if (ds.Load("pk_BlockNr").lVal.GetValueOrDefault() == BlockNr && ds.Load("pk_BlockNr").lVal.HasValue) //momentan vorhanden
                {
                  bExist = true;
                  break;
                }
              }
              ds.MoveNext();
            }
            else
            {
              ds.MoveNext();
              continue;
            }
          }
        }
        catch (Exception exc)
        {
          myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_komb 2 " , exc);
          return false;
        }
      }
      else // bei den übrigen Erfassungsarten muss nur die PaketNr auf Gleichheit überprüft werden
      {
        try
        {
          ds.MoveFirst();
          while (!ds.Eof)
          {
            if (ds.Load("pk_PaketNr").lVal.GetValueOrDefault() == PaketNr && ds.Load("pk_PaketNr").lVal.HasValue)
            {
              bExist = true;
              break;
            }
            else
            {
              ds.MoveNext();
              continue;
            }
          }
        }
        catch (Exception exc)
        {
          myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_komb 3 " , exc);
          return false;
        }
      }
      return bExist;
    }

    /// <summary>
    /// Final number check before saving: new packages must not exist yet, and an edited package
    /// whose numbers changed must move to a free combination, carrying its POS rows along.
    /// </summary>
    private bool pf_komb_pk_PaketNr_pkBlockNr()
    {
      // Text that is no number (typed on the alpha keyboard) is refused like an empty entry: its box
      // gets the focus and nothing is saved.
      long iPaketNr;
      if (!long.TryParse(tbpk_PaketNr.Text, out iPaketNr))
      {
        this.tbpk_PaketNr.Focus();
        return false;
      }
      // Outside the block modes the block stays 0, the same value an empty stored block is read as
      // below, so only the package number is compared.
      long iBlockNr = 0;
      if (myGlobals.Erfassungsart == 2 || myGlobals.Erfassungsart == 3)
        if (!long.TryParse(tbpk_BlockNr.Text, out iBlockNr))
        {
          this.tbpk_BlockNr.Focus();
          return false;
        }
      try
      {
        if (this.m_bNew)
        {
          if (pf_komb_Exists(iPaketNr, iBlockNr))
          {
            myGlobals.theApp.ShowMessageOk("Paket bereits vorhanden!", "OK");
            this.tbpk_PaketNr.Focus();
            return false;
          }
          else
            return true;
        }
        else
        {
          // Compares the typed numbers with the row loaded by InitDialog; if neither changed,
          // nothing needs checking.
          long lPaketNr = this.Dataset.Load("pk_PaketNr").lVal.Value;
          long lBlockNr = this.Dataset.Load("pk_BlockNr").IsEmpty ? 0 : this.Dataset.Load("pk_BlockNr").lVal.Value;
          if (iPaketNr != lPaketNr || iBlockNr != lBlockNr)
          {
            if (!pf_komb_Exists(iPaketNr, iBlockNr))
            {
              // ändern
              string sSql = "SELECT * FROM " + myGlobals.theApp.dsPOS.TableName + " WHERE pk_IDFile = " + myGlobals.pk_IDFile.ToString() + " AND pk_PaketNr = " + lPaketNr.ToString();
              if (myGlobals.Erfassungsart == 2)
                sSql += " AND pk_BlockNr = " + lBlockNr.ToString();
              myGlobals.theApp.dsPOS.ExecSql(sSql);
              if (myGlobals.theApp.dsPOS.RecordCount > 0)
              {
                myGlobals.theApp.ShowInfo("Daten werden geändert...");
                myGlobals.theApp.dsPOS.MoveFirst();
                while (!myGlobals.theApp.dsPOS.Eof)
                {
                  myGlobals.theApp.dsPOS.ClearFields();
                  myGlobals.theApp.dsPOS.Read();
                  myGlobals.theApp.dsPOS.Field("pk_PaketNr").lVal = iPaketNr;
                  if (myGlobals.Erfassungsart == 2)
                    myGlobals.theApp.dsPOS.Field("pk_BlockNr").lVal = iBlockNr;
                  myGlobals.theApp.dsPOS.SaveDs();
                }
                myGlobals.theApp.HideInfo();
              }
              return true;
            }
            else
            {
              myGlobals.theApp.ShowMessageOk("Paket bereits vorhanden!", "OK");
              this.tbpk_PaketNr.Focus();
              return false;
            }
          }
          else
            return true;
        }
      }
      catch (Exception exc)
      {
        myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_komb_pk_PaketNr_pkBlockNr " , exc);
        return false;
      }
    }
  #endregion

    #region btEnter_Click
    /// <summary>
    /// Checks run in a fixed order and each one that fails focuses its own box and stops; the row
    /// is saved only after all checks pass.
    /// </summary>
    public override void btEnter_Click(object sender, System.EventArgs e)
    {
      if (!pf_tbNennstaerke())
        return;

      if (!pf_tbBreite())
        return;

      if (!pf_pk_PaketNr())
        return;

      if (!pf_pk_BlockNr())
        return;

      if (!pf_komb_pk_PaketNr_pkBlockNr())
        return;

      // With the PartieNr parameter "J", the first Enter only moves the focus to the PartieNr box,
      // and saving happens on an Enter from page 32768.
      if (Page != 32768)
      {
        if (PARAMETER.PartieNr == "J")
        {
          this.tbPartieNr.Focus();
          return;
        }
      }

      try
      {
        Field("pk_IDFile").lVal = myGlobals.pk_IDFile;
        // Erfassungsart 3 is stored as 2, so its rows count as block rows in pf_komb_Exists and
        // later edits.
        if (myGlobals.Erfassungsart == 3)
          Field("Erfassungsart").lVal = 2;
        else
          Field("Erfassungsart").lVal = myGlobals.Erfassungsart;
      }
      catch (Exception exc)
      {
        myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Click 1 " , exc);
      }

      // Daten in Vorbelegung_KOPF speichern
      try
      {
        // Only an existing defaults row for the file is updated; if none exists nothing is stored,
        // and empty form fields never overwrite a stored default.
        myGlobals.theApp.dsVORBELEGUNG_KOPF.Reset("pk_IDFile = " + myGlobals.pk_IDFile.ToString());
        if (myGlobals.theApp.dsVORBELEGUNG_KOPF.RecordCount > 0)
        {
          myGlobals.theApp.dsVORBELEGUNG_KOPF.MoveFirst();
          myGlobals.theApp.dsVORBELEGUNG_KOPF.ClearFields();
          myGlobals.theApp.dsVORBELEGUNG_KOPF.Read();
          if (!Field("HolzartKuerzel").IsEmpty)
            myGlobals.theApp.dsVORBELEGUNG_KOPF.Field("HolzartKuerzel").strVal = Field("HolzartKuerzel").strVal;
          if (!Field("HolzsorteKuerzel").IsEmpty)
            myGlobals.theApp.dsVORBELEGUNG_KOPF.Field("HolzsorteKuerzel").strVal = Field("HolzsorteKuerzel").strVal;
          if (!Field("QualitaetKuerzel").IsEmpty)
            myGlobals.theApp.dsVORBELEGUNG_KOPF.Field("QualitaetKuerzel").strVal = Field("QualitaetKuerzel").strVal;
          if (!Field("ZusatzKuerzel").IsEmpty)
            myGlobals.theApp.dsVORBELEGUNG_KOPF.Field("ZusatzKuerzel").strVal = Field("ZusatzKuerzel").strVal;
          if (!Field("Nennstaerke").IsEmpty)
            myGlobals.theApp.dsVORBELEGUNG_KOPF.Field("Nennstaerke").lVal = Field("Nennstaerke").lVal.Value;
          if (!Field("Breite").IsEmpty)
            myGlobals.theApp.dsVORBELEGUNG_KOPF.Field("Breite").lVal = Field("Breite").lVal.Value;
          myGlobals.theApp.dsVORBELEGUNG_KOPF.SaveDs();
        }
      }
      catch (Exception exc)
      {
        myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Click 2 " , exc);
      }

      // Non-block modes clear the block number before saving, so such rows keep it empty and
      // InitDialog's next proposal starts a new package after them.
      if (myGlobals.Erfassungsart == 1 || myGlobals.Erfassungsart == 4 || myGlobals.Erfassungsart == 5 || myGlobals.Erfassungsart == 6)
      {
        try
        {
          Field("pk_BlockNr").lVal = null;
          SaveDs();
        }
        catch (Exception exc)
        {
          myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Click 3 " , exc);
        }
        try
        {
          // The values passed on are read back from the dataset after SaveDs, and an empty
          // abbreviation is passed as "".
          myGlobals.pk_PaketNr[0] = Dataset.Field("pk_PaketNr").lVal.Value;
          myGlobals.QualitaetKuerzel[0] = Dataset.Field("QualitaetKuerzel").IsEmpty ? "" : Dataset.Field("QualitaetKuerzel").strVal;
          myGlobals.HolzartKuerzel[0] = Dataset.Field("HolzartKuerzel").IsEmpty ? "" : Dataset.Field("HolzartKuerzel").strVal;
          myGlobals.theApp.SwitchToForm(myGlobals.theApp.formPOS);
        }
        catch (Exception exc)
        {
          myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Click 4 " , exc);
        }
      }
      if (myGlobals.Erfassungsart == 2)
      {
        try
        {
          SaveDs();
        }
        catch (Exception exc)
        {
          myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Click 5 " , exc);
        }
        try
        {
          myGlobals.pk_PaketNr[0] = Dataset.Field("pk_PaketNr").lVal.Value;
          myGlobals.pk_BlockNr[0] = Dataset.Field("pk_BlockNr").lVal.Value;
          myGlobals.QualitaetKuerzel[0] = Dataset.Field("QualitaetKuerzel").IsEmpty ? "" : Dataset.Field("QualitaetKuerzel").strVal;
          myGlobals.HolzartKuerzel[0] = Dataset.Field("HolzartKuerzel").IsEmpty ? "" : Dataset.Field("HolzartKuerzel").strVal;
          myGlobals.theApp.SwitchToForm(myGlobals.theApp.formPOS);
        }
        catch (Exception exc)
        {
          myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Click 6 " , exc);
        }
      }
      // Erfassungsart 3 fills one slot per pass: with PAR 3 it saves into slots 0, 1 and 2,
      // calling InitDialog for a new block after each of the first two, and switches to formPOS
      // after the third.
      if (myGlobals.Erfassungsart == 3)
      {
        try
        {
          SaveDs();
        }
        catch (Exception exc)
        {
          myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Click 7 " , exc);
        }
        try
        {
          myGlobals.pk_PaketNr[m_iPAR] = Dataset.Field("pk_PaketNr").lVal.Value;
          myGlobals.pk_BlockNr[m_iPAR] = Dataset.Field("pk_BlockNr").lVal.Value;
          myGlobals.QualitaetKuerzel[m_iPAR] = Dataset.Field("QualitaetKuerzel").IsEmpty ? "" : Dataset.Field("QualitaetKuerzel").strVal;
          myGlobals.HolzartKuerzel[m_iPAR] = Dataset.Field("HolzartKuerzel").IsEmpty ? "" : Dataset.Field("HolzartKuerzel").strVal;
        }
        catch (Exception exc)
        {
          myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Click 8 " , exc);
        }
        if (m_iPAR < myGlobals.PAR-1)
        {
          m_iPAR++;
          InitDialog();
        }
        else
          myGlobals.theApp.SwitchToForm(myGlobals.theApp.formPOS);

      }
    }
    #endregion

    #region Initialisieren
    /// <summary>
    /// Copies at most 700 values of the named column into the given array, so the array must hold
    /// at least that many entries or as many as the dataset has rows. It then resets the keyboard
    /// to page 1 of the computed total.
    /// </summary>
    private void FillBOOK(Sense.Forms.ClassKeyboard keyb, Sense.Db.ClassDbDataset ds, string[] array, string fieldname)
    {
      try
      {
        ds.MoveFirst();
        int i;
        for (i = 0; i < ds.RecordCount && i < 700; i++)
        {
          array[i] = ds.Load(fieldname).strVal;
          ds.MoveNext();
        }
        // An empty dataset still gets one page so the keyboard has a valid page count.
        if (i == 0)
        {
          keyb.act_page = 1;
          keyb.tot_pages = 1;
        }
        else
        {
          keyb.act_page = 1;
          // Rounded up to whole pages: 20 entries at 10 per page give 2 pages, 21 give 3.
          keyb.tot_pages = ((i - 1) / keyb.page_length) + 1;
        }
      }
      catch (Exception exc)
      {
        myGlobals.theApp.WriteToLogFile(this.ToString() + " FillBOOK " , exc);
      }
    }
    #endregion

    #region Keyboards
    private void btkeyb_alpha_Click(object sender, System.EventArgs e)
    {
      SetKeyboard(myKeyboards.keyb_alpha);
    }

    private void btkeyb_sonder_Click(object sender, System.EventArgs e)
    {
      SetKeyboard(myKeyboards.keyb_sonder);
    }
    #endregion

    #region bt123_Click
    /// <summary>
    /// The 123 button switches the active keyboard to the numeric one.
    /// </summary>
    public override void bt123_Click(object sender, System.EventArgs e)
    {
      SetKeyboard(myKeyboards.keyb_num);
    }
    #endregion

    #region btBOOK_Click
    private void btBOOK_Click(object sender, System.EventArgs e)
    {
    }
    #endregion

    #region Calc & FieldEntered
    public override void Calc(string lastfield)
    {
    }

    public override void FieldEntered(string lastfield)
    {
    }
    #endregion

    #region tbpk_ChangeColor
    /// <summary>
    /// For new packages in the block modes, typing a package number that differs from the proposed
    /// one and is unused in this file restarts the block count at 1. E.g. with 3/4 proposed, typing
    /// 7 on an empty package 7 sets the block to 1.
    /// </summary>
    private void tbpk_PaketNr_TextChanged(object sender, System.EventArgs e)
    {
      if (myGlobals.Erfassungsart == 2 || myGlobals.Erfassungsart == 3)
      {
        // The Focused test restricts this to user typing; InitDialog sets the text while the focus
        // is elsewhere, so its programmatic updates do not trigger the reset.
        if (m_bNew && this.tbpk_PaketNr.Focused)
        {
          try
          {
            // This runs on every keystroke, so partial numbers are checked too; text that does not
            // parse throws into the empty catch and leaves the block unchanged.
            long lCurrent = long.Parse(this.tbpk_PaketNr.Text.Trim());
            if (this.lLastPaketNr != lCurrent)
            {
              // Combination Paket IDFile BlockNr ist im database schon vorhanden ?
              string sSql = "SELECT * FROM " + this.Dataset.TableName + " WHERE pk_IDFile = " + myGlobals.pk_IDFile.ToString() + " AND pk_PaketNr = " + lCurrent.ToString();
              // Queries through a separate SqlCe command on the shared connection, so the form's
              // dataset cursor and fields are not moved.
              SqlCeCommand myCmd = new SqlCeCommand(sSql, Sense.Db.GlobalsDb.conn);
              SqlCeDataAdapter myAdapter = new SqlCeDataAdapter(myCmd);
              DataSet dsPartielist = new DataSet();
              myAdapter.Fill(dsPartielist);
              myCmd.Dispose();
              // If the typed package already has rows, the block number is left as it was and is
              // not recomputed.
              if (dsPartielist.Tables.Count > 0 && dsPartielist.Tables[0].Rows.Count < 1)
              {
                Field("pk_BlockNr").lVal = 1;
                this.tbpk_BlockNr.Text = Field("pk_BlockNr").lVal.Value.ToString();
              }
            }
          }
          catch (Exception)
          {
          }
        }
      }
    }
    #endregion
  }
}
