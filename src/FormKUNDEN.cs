/*
 * A customer data-entry screen bound to the shared dataset dsKUNDE, laid out for a 240-pixel-wide
 * display with two pages of fields selected by a tab strip. The constructor places the labels and
 * text boxes and binds each box to a dataset field, a page, a soft keyboard and the box after it.
 * InitDialog reruns the query and positions the dataset either on a requested customer number or
 * past the last record, where SetFields proposes the next free number for a new entry. Navigation
 * handlers all follow the same pattern: move the cursor, ClearFields, then Read, or SetFields when
 * the cursor is at Eof. btEnter_Click checks the name, fills in the Kuerzel, rejects duplicate
 * numbers through pf_KundenNr, then saves and advances.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using Sense.Forms;
using Sense.Db;

namespace DorvoTec
{
    /// <summary>
    /// Customer form built on FormDb; Dataset, Field, Read, ClearFields, SaveDs, SetKeyboard,
    /// ActKeyboard, CentralField, Page and ShowPage are inherited members used throughout.
    /// </summary>
    public class FormKUNDEN : Sense.Db.FormDb
    {
        private System.ComponentModel.IContainer components;
        private Sense.Forms.ButtonKeyb btEnde;
        private Sense.Forms.ButtonKeyb btAnfang;
        private Sense.Forms.ButtonKeyb btMNext;
        private Sense.Forms.ButtonKeyb btMPrev;
        private Sense.Forms.ButtonKeyb btLoeschen;
        private Sense.Forms.ButtonKeyb btMenu;
        private Sense.Forms.ButtonKeyb btkeyb_sonder;
        private Sense.Forms.ButtonKeyb btkeyb_alpha;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label lbName1;
        private System.Windows.Forms.Label lbName2;
        private Sense.Db.TextBoxDb tbName1;
        private Sense.Db.TextBoxDb tbName2;
        private System.Windows.Forms.Label lbKundenNr;
        private System.Windows.Forms.Label lbKuerzel;
        private System.Windows.Forms.Label lbStrasse;
        private System.Windows.Forms.Label lbLand;
        private System.Windows.Forms.Label lbPLZ;
        private System.Windows.Forms.Label lbOrt;
        private System.Windows.Forms.Label lbTelefonNr;
        private Sense.Db.TextBoxDb tbKundenNr;
        private Sense.Db.TextBoxDb tbKuerzel;
        private Sense.Db.TextBoxDb tbStrasse;
        private Sense.Db.TextBoxDb tbLand;
        private Sense.Db.TextBoxDb tbPLZ;
        private Sense.Db.TextBoxDb tbOrt;
        private Sense.Db.TextBoxDb tbTelefonNr;
        private Sense.Db.TextBoxDb tbUStNr;
        private System.Windows.Forms.Label lbUStNr;

        #region Designer generated code
        /// <summary>
        /// Releases the designer container only when disposing is true, and always hands on to the
        /// base class afterwards.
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


        /// <summary>
        /// Creates the controls with design-time positions, but the constructor later overwrites
        /// the position and size of every label and text box. btEnter is inherited; here it is
        /// shrunk to 0×0 at the origin. Each SetChildIndex(…, 0) moves a control to the front, so
        /// the last control moved there ends up on top of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.btEnde = new Sense.Forms.ButtonKeyb();
            this.btAnfang = new Sense.Forms.ButtonKeyb();
            this.btMNext = new Sense.Forms.ButtonKeyb();
            this.btMPrev = new Sense.Forms.ButtonKeyb();
            this.btLoeschen = new Sense.Forms.ButtonKeyb();
            this.btMenu = new Sense.Forms.ButtonKeyb();
            this.btkeyb_sonder = new Sense.Forms.ButtonKeyb();
            this.btkeyb_alpha = new Sense.Forms.ButtonKeyb();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lbName1 = new System.Windows.Forms.Label();
            this.lbName2 = new System.Windows.Forms.Label();
            this.tbName1 = new Sense.Db.TextBoxDb();
            this.tbName2 = new Sense.Db.TextBoxDb();
            this.lbKundenNr = new System.Windows.Forms.Label();
            this.lbKuerzel = new System.Windows.Forms.Label();
            this.lbStrasse = new System.Windows.Forms.Label();
            this.lbLand = new System.Windows.Forms.Label();
            this.lbPLZ = new System.Windows.Forms.Label();
            this.lbOrt = new System.Windows.Forms.Label();
            this.lbTelefonNr = new System.Windows.Forms.Label();
            this.tbKundenNr = new Sense.Db.TextBoxDb();
            this.tbKuerzel = new Sense.Db.TextBoxDb();
            this.tbStrasse = new Sense.Db.TextBoxDb();
            this.tbLand = new Sense.Db.TextBoxDb();
            this.tbPLZ = new Sense.Db.TextBoxDb();
            this.tbOrt = new Sense.Db.TextBoxDb();
            this.tbTelefonNr = new Sense.Db.TextBoxDb();
            this.tbUStNr = new Sense.Db.TextBoxDb();
            this.lbUStNr = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btEnter
            // 
            this.btEnter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btEnter.Location = new System.Drawing.Point(0, 0);
            this.btEnter.Size = new System.Drawing.Size(0, 0);
            // 
            // btEnde
            // 
            this.btEnde.Location = new System.Drawing.Point(90, 398);
            this.btEnde.Name = "btEnde";
            this.btEnde.Size = new System.Drawing.Size(72, 20);
            this.btEnde.TabIndex = 35;
            this.btEnde.Text = "btEnde";
            this.btEnde.Click += new System.EventHandler(this.btEnde_Click);
            // 
            // btAnfang
            // 
            this.btAnfang.Location = new System.Drawing.Point(90, 372);
            this.btAnfang.Name = "btAnfang";
            this.btAnfang.Size = new System.Drawing.Size(72, 20);
            this.btAnfang.TabIndex = 34;
            this.btAnfang.Text = "btAnfang";
            this.btAnfang.Click += new System.EventHandler(this.btAnfang_Click);
            // 
            // btMNext
            // 
            this.btMNext.Location = new System.Drawing.Point(12, 398);
            this.btMNext.Name = "btMNext";
            this.btMNext.Size = new System.Drawing.Size(72, 20);
            this.btMNext.TabIndex = 33;
            this.btMNext.Text = "btMNext";
            this.btMNext.Click += new System.EventHandler(this.btMNext_Click);
            // 
            // btMPrev
            // 
            this.btMPrev.Location = new System.Drawing.Point(12, 372);
            this.btMPrev.Name = "btMPrev";
            this.btMPrev.Size = new System.Drawing.Size(72, 20);
            this.btMPrev.TabIndex = 32;
            this.btMPrev.Text = "btMPrev";
            this.btMPrev.Click += new System.EventHandler(this.btMPrev_Click);
            // 
            // btLoeschen
            // 
            this.btLoeschen.Location = new System.Drawing.Point(143, 346);
            this.btLoeschen.Name = "btLoeschen";
            this.btLoeschen.Size = new System.Drawing.Size(72, 20);
            this.btLoeschen.TabIndex = 31;
            this.btLoeschen.Text = "btLoeschen";
            this.btLoeschen.Click += new System.EventHandler(this.btLoeschen_Click);
            // 
            // btMenu
            // 
            this.btMenu.Location = new System.Drawing.Point(143, 320);
            this.btMenu.Name = "btMenu";
            this.btMenu.Size = new System.Drawing.Size(72, 20);
            this.btMenu.TabIndex = 30;
            this.btMenu.Text = "btMenu";
            this.btMenu.Click += new System.EventHandler(this.btMenu_Click);
            // 
            // btkeyb_sonder
            // 
            this.btkeyb_sonder.Location = new System.Drawing.Point(12, 346);
            this.btkeyb_sonder.Name = "btkeyb_sonder";
            this.btkeyb_sonder.Size = new System.Drawing.Size(119, 20);
            this.btkeyb_sonder.TabIndex = 29;
            this.btkeyb_sonder.Text = "btkeyb_sonder";
            this.btkeyb_sonder.Click += new System.EventHandler(this.btkeyb_sonder_Click);
            // 
            // btkeyb_alpha
            // 
            this.btkeyb_alpha.Location = new System.Drawing.Point(12, 320);
            this.btkeyb_alpha.Name = "btkeyb_alpha";
            this.btkeyb_alpha.Size = new System.Drawing.Size(119, 20);
            this.btkeyb_alpha.TabIndex = 28;
            this.btkeyb_alpha.Text = "btkeyb_alpha";
            this.btkeyb_alpha.Click += new System.EventHandler(this.btkeyb_alpha_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.None;
            this.tabControl1.Location = new System.Drawing.Point(13, 13);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(220, 37);
            this.tabControl1.TabIndex = 36;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(0, 0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(220, 14);
            this.tabPage1.Text = "Kundendaten";
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(0, 0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(212, 11);
            this.tabPage2.Text = "Weitere Daten";
            // 
            // lbName1
            // 
            this.lbName1.Location = new System.Drawing.Point(13, 53);
            this.lbName1.Name = "lbName1";
            this.lbName1.Size = new System.Drawing.Size(53, 20);
            this.lbName1.Text = "lbName1";
            // 
            // lbName2
            // 
            this.lbName2.Location = new System.Drawing.Point(20, 73);
            this.lbName2.Name = "lbName2";
            this.lbName2.Size = new System.Drawing.Size(53, 19);
            this.lbName2.Text = "lbName2";
            // 
            // tbName1
            // 
            this.tbName1.AfterInputField = null;
            this.tbName1.Caret = 0;
            this.tbName1.DbField = null;
            this.tbName1.DecimalPlaces = 0;
            this.tbName1.Keyboard = null;
            this.tbName1.Label = null;
            this.tbName1.Location = new System.Drawing.Point(90, 56);
            this.tbName1.Name = "tbName1";
            this.tbName1.Page = ((uint)(0u));
            this.tbName1.Size = new System.Drawing.Size(100, 21);
            this.tbName1.TabIndex = 39;
            this.tbName1.Text = "tbName1";
            this.tbName1.ValidateFor = Sense.Forms.ValidationType.String;
            // 
            // tbName2
            // 
            this.tbName2.AfterInputField = null;
            this.tbName2.Caret = 0;
            this.tbName2.DbField = null;
            this.tbName2.DecimalPlaces = 0;
            this.tbName2.Keyboard = null;
            this.tbName2.Label = null;
            this.tbName2.Location = new System.Drawing.Point(90, 83);
            this.tbName2.Name = "tbName2";
            this.tbName2.Page = ((uint)(0u));
            this.tbName2.Size = new System.Drawing.Size(100, 21);
            this.tbName2.TabIndex = 40;
            this.tbName2.Text = "tbName2";
            this.tbName2.ValidateFor = Sense.Forms.ValidationType.String;
            // 
            // lbKundenNr
            // 
            this.lbKundenNr.Location = new System.Drawing.Point(13, 110);
            this.lbKundenNr.Name = "lbKundenNr";
            this.lbKundenNr.Size = new System.Drawing.Size(71, 20);
            this.lbKundenNr.Text = "lbKundenNr";
            // 
            // lbKuerzel
            // 
            this.lbKuerzel.Location = new System.Drawing.Point(13, 137);
            this.lbKuerzel.Name = "lbKuerzel";
            this.lbKuerzel.Size = new System.Drawing.Size(71, 20);
            this.lbKuerzel.Text = "lbKuerzel";
            // 
            // lbStrasse
            // 
            this.lbStrasse.Location = new System.Drawing.Point(17, 165);
            this.lbStrasse.Name = "lbStrasse";
            this.lbStrasse.Size = new System.Drawing.Size(66, 20);
            this.lbStrasse.Text = "lbStrasse";
            // 
            // lbLand
            // 
            this.lbLand.Location = new System.Drawing.Point(13, 192);
            this.lbLand.Name = "lbLand";
            this.lbLand.Size = new System.Drawing.Size(72, 20);
            this.lbLand.Text = "lbLand";
            // 
            // lbPLZ
            // 
            this.lbPLZ.Location = new System.Drawing.Point(17, 219);
            this.lbPLZ.Name = "lbPLZ";
            this.lbPLZ.Size = new System.Drawing.Size(71, 20);
            this.lbPLZ.Text = "lbPLZ";
            // 
            // lbOrt
            // 
            this.lbOrt.Location = new System.Drawing.Point(13, 246);
            this.lbOrt.Name = "lbOrt";
            this.lbOrt.Size = new System.Drawing.Size(61, 20);
            this.lbOrt.Text = "lbOrt";
            // 
            // lbTelefonNr
            // 
            this.lbTelefonNr.Location = new System.Drawing.Point(13, 273);
            this.lbTelefonNr.Name = "lbTelefonNr";
            this.lbTelefonNr.Size = new System.Drawing.Size(72, 20);
            this.lbTelefonNr.Text = "lbTelefonNr";
            // 
            // tbKundenNr
            // 
            this.tbKundenNr.AfterInputField = null;
            this.tbKundenNr.Caret = 0;
            this.tbKundenNr.DbField = null;
            this.tbKundenNr.DecimalPlaces = 0;
            this.tbKundenNr.Keyboard = null;
            this.tbKundenNr.Label = null;
            this.tbKundenNr.Location = new System.Drawing.Point(90, 110);
            this.tbKundenNr.Name = "tbKundenNr";
            this.tbKundenNr.Page = ((uint)(0u));
            this.tbKundenNr.Size = new System.Drawing.Size(100, 21);
            this.tbKundenNr.TabIndex = 48;
            this.tbKundenNr.Text = "tbKundenNr";
            this.tbKundenNr.ValidateFor = Sense.Forms.ValidationType.String;
            // 
            // tbKuerzel
            // 
            this.tbKuerzel.AfterInputField = null;
            this.tbKuerzel.Caret = 0;
            this.tbKuerzel.DbField = null;
            this.tbKuerzel.DecimalPlaces = 0;
            this.tbKuerzel.Keyboard = null;
            this.tbKuerzel.Label = null;
            this.tbKuerzel.Location = new System.Drawing.Point(89, 137);
            this.tbKuerzel.Name = "tbKuerzel";
            this.tbKuerzel.Page = ((uint)(0u));
            this.tbKuerzel.Size = new System.Drawing.Size(100, 21);
            this.tbKuerzel.TabIndex = 49;
            this.tbKuerzel.Text = "tbKuerzel";
            this.tbKuerzel.ValidateFor = Sense.Forms.ValidationType.String;
            // 
            // tbStrasse
            // 
            this.tbStrasse.AfterInputField = null;
            this.tbStrasse.Caret = 0;
            this.tbStrasse.DbField = null;
            this.tbStrasse.DecimalPlaces = 0;
            this.tbStrasse.Keyboard = null;
            this.tbStrasse.Label = null;
            this.tbStrasse.Location = new System.Drawing.Point(89, 164);
            this.tbStrasse.Name = "tbStrasse";
            this.tbStrasse.Page = ((uint)(0u));
            this.tbStrasse.Size = new System.Drawing.Size(100, 21);
            this.tbStrasse.TabIndex = 50;
            this.tbStrasse.Text = "tbStrasse";
            this.tbStrasse.ValidateFor = Sense.Forms.ValidationType.String;
            // 
            // tbLand
            // 
            this.tbLand.AfterInputField = null;
            this.tbLand.Caret = 0;
            this.tbLand.DbField = null;
            this.tbLand.DecimalPlaces = 0;
            this.tbLand.Keyboard = null;
            this.tbLand.Label = null;
            this.tbLand.Location = new System.Drawing.Point(89, 191);
            this.tbLand.Name = "tbLand";
            this.tbLand.Page = ((uint)(0u));
            this.tbLand.Size = new System.Drawing.Size(100, 21);
            this.tbLand.TabIndex = 51;
            this.tbLand.Text = "tbLand";
            this.tbLand.ValidateFor = Sense.Forms.ValidationType.String;
            // 
            // tbPLZ
            // 
            this.tbPLZ.AfterInputField = null;
            this.tbPLZ.Caret = 0;
            this.tbPLZ.DbField = null;
            this.tbPLZ.DecimalPlaces = 0;
            this.tbPLZ.Keyboard = null;
            this.tbPLZ.Label = null;
            this.tbPLZ.Location = new System.Drawing.Point(89, 218);
            this.tbPLZ.Name = "tbPLZ";
            this.tbPLZ.Page = ((uint)(0u));
            this.tbPLZ.Size = new System.Drawing.Size(100, 21);
            this.tbPLZ.TabIndex = 52;
            this.tbPLZ.Text = "tbPLZ";
            this.tbPLZ.ValidateFor = Sense.Forms.ValidationType.String;
            // 
            // tbOrt
            // 
            this.tbOrt.AfterInputField = null;
            this.tbOrt.Caret = 0;
            this.tbOrt.DbField = null;
            this.tbOrt.DecimalPlaces = 0;
            this.tbOrt.Keyboard = null;
            this.tbOrt.Label = null;
            this.tbOrt.Location = new System.Drawing.Point(89, 245);
            this.tbOrt.Name = "tbOrt";
            this.tbOrt.Page = ((uint)(0u));
            this.tbOrt.Size = new System.Drawing.Size(100, 21);
            this.tbOrt.TabIndex = 53;
            this.tbOrt.Text = "tbOrt";
            this.tbOrt.ValidateFor = Sense.Forms.ValidationType.String;
            // 
            // tbTelefonNr
            // 
            this.tbTelefonNr.AfterInputField = null;
            this.tbTelefonNr.Caret = 0;
            this.tbTelefonNr.DbField = null;
            this.tbTelefonNr.DecimalPlaces = 0;
            this.tbTelefonNr.Keyboard = null;
            this.tbTelefonNr.Label = null;
            this.tbTelefonNr.Location = new System.Drawing.Point(89, 272);
            this.tbTelefonNr.Name = "tbTelefonNr";
            this.tbTelefonNr.Page = ((uint)(0u));
            this.tbTelefonNr.Size = new System.Drawing.Size(100, 21);
            this.tbTelefonNr.TabIndex = 54;
            this.tbTelefonNr.Text = "tbTelefonNr";
            this.tbTelefonNr.ValidateFor = Sense.Forms.ValidationType.String;
            // 
            // tbUStNr
            // 
            this.tbUStNr.AfterInputField = null;
            this.tbUStNr.Caret = 0;
            this.tbUStNr.DbField = null;
            this.tbUStNr.DecimalPlaces = 0;
            this.tbUStNr.Keyboard = null;
            this.tbUStNr.Label = null;
            this.tbUStNr.Location = new System.Drawing.Point(91, 298);
            this.tbUStNr.Name = "tbUStNr";
            this.tbUStNr.Page = ((uint)(0u));
            this.tbUStNr.Size = new System.Drawing.Size(100, 21);
            this.tbUStNr.TabIndex = 64;
            this.tbUStNr.Text = "tbUStNr";
            this.tbUStNr.ValidateFor = Sense.Forms.ValidationType.String;
            // 
            // lbUStNr
            // 
            this.lbUStNr.Location = new System.Drawing.Point(12, 296);
            this.lbUStNr.Name = "lbUStNr";
            this.lbUStNr.Size = new System.Drawing.Size(71, 20);
            this.lbUStNr.Text = "lbUStNr";
            // 
            // FormKUNDEN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 421);
            this.Controls.Add(this.lbUStNr);
            this.Controls.Add(this.tbUStNr);
            this.Controls.Add(this.tbTelefonNr);
            this.Controls.Add(this.tbOrt);
            this.Controls.Add(this.tbPLZ);
            this.Controls.Add(this.tbLand);
            this.Controls.Add(this.tbStrasse);
            this.Controls.Add(this.tbKuerzel);
            this.Controls.Add(this.tbKundenNr);
            this.Controls.Add(this.lbTelefonNr);
            this.Controls.Add(this.lbOrt);
            this.Controls.Add(this.lbPLZ);
            this.Controls.Add(this.lbLand);
            this.Controls.Add(this.lbStrasse);
            this.Controls.Add(this.lbKuerzel);
            this.Controls.Add(this.lbKundenNr);
            this.Controls.Add(this.tbName2);
            this.Controls.Add(this.tbName1);
            this.Controls.Add(this.lbName2);
            this.Controls.Add(this.lbName1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btEnde);
            this.Controls.Add(this.btAnfang);
            this.Controls.Add(this.btMNext);
            this.Controls.Add(this.btMPrev);
            this.Controls.Add(this.btLoeschen);
            this.Controls.Add(this.btMenu);
            this.Controls.Add(this.btkeyb_sonder);
            this.Controls.Add(this.btkeyb_alpha);
            this.Name = "FormKUNDEN";
            this.Text = "Mobile - Schnittholz";
            this.Controls.SetChildIndex(this.btEnter, 0);
            this.Controls.SetChildIndex(this.btkeyb_alpha, 0);
            this.Controls.SetChildIndex(this.btkeyb_sonder, 0);
            this.Controls.SetChildIndex(this.btMenu, 0);
            this.Controls.SetChildIndex(this.btLoeschen, 0);
            this.Controls.SetChildIndex(this.btMPrev, 0);
            this.Controls.SetChildIndex(this.btMNext, 0);
            this.Controls.SetChildIndex(this.btAnfang, 0);
            this.Controls.SetChildIndex(this.btEnde, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.lbName1, 0);
            this.Controls.SetChildIndex(this.lbName2, 0);
            this.Controls.SetChildIndex(this.tbName1, 0);
            this.Controls.SetChildIndex(this.tbName2, 0);
            this.Controls.SetChildIndex(this.lbKundenNr, 0);
            this.Controls.SetChildIndex(this.lbKuerzel, 0);
            this.Controls.SetChildIndex(this.lbStrasse, 0);
            this.Controls.SetChildIndex(this.lbLand, 0);
            this.Controls.SetChildIndex(this.lbPLZ, 0);
            this.Controls.SetChildIndex(this.lbOrt, 0);
            this.Controls.SetChildIndex(this.lbTelefonNr, 0);
            this.Controls.SetChildIndex(this.tbKundenNr, 0);
            this.Controls.SetChildIndex(this.tbKuerzel, 0);
            this.Controls.SetChildIndex(this.tbStrasse, 0);
            this.Controls.SetChildIndex(this.tbLand, 0);
            this.Controls.SetChildIndex(this.tbPLZ, 0);
            this.Controls.SetChildIndex(this.tbOrt, 0);
            this.Controls.SetChildIndex(this.tbTelefonNr, 0);
            this.Controls.SetChildIndex(this.tbUStNr, 0);
            this.Controls.SetChildIndex(this.lbUStNr, 0);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// Query run by InitDialog on every show; the ascending KundenNr order lets MoveLast land
        /// on the highest number.
        /// </summary>
        public string m_strSQL;
        /// <summary>
        /// -1 makes InitDialog open on a new record; any other value makes it seek that customer
        /// number.
        /// </summary>
        public long m_KundenNr;
        /// <summary>
        /// Calc returns at once while this is false; btEnter_Click clears it only around its own
        /// this.Focus() call.
        /// </summary>
        private bool m_bCalc;
        public FormKUNDEN()
        {
            m_strSQL = "SELECT * FROM KUNDE ORDER BY KundenNr ASC";
            m_KundenNr = -1;
            this.m_bCalc = true;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Must be assigned before the SetProperties calls below, because they read
            // Dataset.Field.
            this.Dataset = myGlobals.theApp.dsKUNDE;
            // The tab pages stay hidden, so the tab control serves only as a 23-pixel header
            // strip. The fields sit directly on the form and are switched through Page.
            tabPage1.Hide();
            tabPage2.Hide();
            tabControl1.Bounds = new Rectangle( 0, 0, 240, 23 );
            tabControl1.Font = myGlobals.myFont;

            lbName1.Bounds = new Rectangle( 0, 29, 40, 15);
            this.tbName1.Bounds = new Rectangle( 40, 24, 200, 20 );

            lbName2.Bounds = new Rectangle( 0, 49, 40, 15);
            this.tbName2.Bounds = new Rectangle( 40, 44, 200, 20 );

            lbKundenNr.Bounds = new Rectangle( 0, 69, 40, 15);
            this.tbKundenNr.Bounds = new Rectangle( 40, 64, 50, 20 );

            lbKuerzel.Bounds = new Rectangle( 95, 69, 40, 15);
            this.tbKuerzel.Bounds = new Rectangle( 135, 64, 105, 20 );

            lbStrasse.Bounds = new Rectangle( 0, 89, 40, 15);
            this.tbStrasse.Bounds = new Rectangle( 40, 84, 200, 20 );

            // Page 2 reuses the rows of page 1 (y = 24 to 84); for example, tbLand takes the same
            // row as tbName1. Showing only one page at a time keeps them from overlapping.
            lbLand.Bounds = new Rectangle( 0, 29, 40, 15);
            this.tbLand.Bounds = new Rectangle( 40, 24, 30, 20 );

            lbPLZ.Bounds = new Rectangle( 95, 29, 40, 15);
            this.tbPLZ.Bounds = new Rectangle( 135, 24, 50, 20 );

            lbOrt.Bounds = new Rectangle( 0, 49, 40, 15);
            this.tbOrt.Bounds = new Rectangle( 40, 44, 200, 20 );

            lbTelefonNr.Bounds = new Rectangle( 0, 69, 40, 15);
            this.tbTelefonNr.Bounds = new Rectangle( 40, 64, 200, 20 );

            lbUStNr.Bounds = new Rectangle( 0, 89, 40, 15);
            this.tbUStNr.Bounds = new Rectangle( 40, 84, 200, 20 );

            lbName1.Font = myGlobals.myFont;
            this.tbName1.Font = myGlobals.myFont;
            lbName2.Font = myGlobals.myFont;
            this.tbName2.Font = myGlobals.myFont;
            lbKundenNr.Font = myGlobals.myFont;
            this.tbKundenNr.Font = myGlobals.myFont;
            lbKuerzel.Font = myGlobals.myFont;
            this.tbKuerzel.Font = myGlobals.myFont;
            lbStrasse.Font = myGlobals.myFont;
            this.tbStrasse.Font = myGlobals.myFont;
            lbLand.Font = myGlobals.myFont;
            this.tbLand.Font = myGlobals.myFont;
            lbPLZ.Font = myGlobals.myFont;
            this.tbPLZ.Font = myGlobals.myFont;
            lbOrt.Font = myGlobals.myFont;
            this.tbOrt.Font = myGlobals.myFont;
            lbTelefonNr.Font = myGlobals.myFont;
            this.tbTelefonNr.Font = myGlobals.myFont;
            lbUStNr.Font = myGlobals.myFont;
            this.tbUStNr.Font = myGlobals.myFont;


            try
            {
                // The arguments are the bound field, the page number (1 or 2), the keyboard, the
                // caption label and the following box. The chains run
                // Name1→Name2→KundenNr→Kuerzel→Strasse and Land→PLZ→Ort→TelefonNr→UStNr, each
                // ending in null. The numeric keyboard goes only to KundenNr and PLZ.
                tbName1.SetProperties(Dataset.Field("Name1"),1,myKeyboards.keyb_KUNDEN_alpha, lbName1, tbName2);
                tbName2.SetProperties(Dataset.Field("Name2"),1,myKeyboards.keyb_KUNDEN_alpha, lbName2, tbKundenNr);
                tbKundenNr.SetProperties(Dataset.Field("KundenNr"),1,myKeyboards.keyb_KUNDEN_num, lbKundenNr, tbKuerzel);
                tbKuerzel.SetProperties(Dataset.Field("Kuerzel"),1,myKeyboards.keyb_KUNDEN_alpha, lbKuerzel, tbStrasse);
                tbStrasse.SetProperties(Dataset.Field("Strasse"),1,myKeyboards.keyb_KUNDEN_alpha, lbStrasse, null);
                tbLand.SetProperties(Dataset.Field("Land"),2,myKeyboards.keyb_KUNDEN_alpha, lbLand, tbPLZ);
                tbPLZ.SetProperties(Dataset.Field("PLZ"),2,myKeyboards.keyb_KUNDEN_num, lbPLZ, tbOrt);
                tbOrt.SetProperties(Dataset.Field("Ort"),2,myKeyboards.keyb_KUNDEN_alpha, lbOrt, tbTelefonNr);
                tbTelefonNr.SetProperties(Dataset.Field("TelefonNr"),2,myKeyboards.keyb_KUNDEN_alpha, lbTelefonNr, tbUStNr);
                tbUStNr.SetProperties(Dataset.Field("UStNr"),2,myKeyboards.keyb_KUNDEN_alpha, lbUStNr, null);

                // The form starts with the numeric keyboard both as the active keyboard and as the
                // form's own.
                ActKeyboard = Keyboard = myKeyboards.keyb_KUNDEN_num;
                ClearFields();
            }
            catch(Exception ee)
            {
                // A failure while binding is logged and construction continues, so the caption
                // texts below are still set.
                myGlobals.theApp.WriteToLogFile( this.ToString() + " Konstruktor ", ee);
            }
            lbName1.Text = "Name:";
            lbName2.Text = "Name:";
            lbKundenNr.Text = "K-Nr:";
            lbKuerzel.Text = "Kür:";
            lbStrasse.Text = "Str:";
            lbLand.Text = "Land:";
            lbPLZ.Text = "PLZ:";
            lbOrt.Text = "Ort:";
            lbTelefonNr.Text = "Tel:";
            lbUStNr.Text = "IDNr:";

        }

        /// <summary>
        /// Runs each time the form is shown. It repositions the dataset, then displays either the
        /// current record or a new one.
        /// </summary>
        public override void InitDialog()
        {
            base.InitDialog ();
            // Re-enables Calc in case an earlier btEnter_Click left it false after an exception.
            m_bCalc = true;
            try
            {
                Dataset.ExecSql(m_strSQL);

                // -1 means new entry: the cursor goes past the last record, so Eof holds. If
                // MoveToRecord finds no match, it also ends at Eof, and a new record is shown.
                if (m_KundenNr == -1)
                {
                    Dataset.MoveLast();
                    if (!Dataset.Eof)
                        Dataset.MoveNext();
                }
                else
                    MoveToRecord(m_KundenNr);

            }
            catch(Exception e)
            {
                myGlobals.theApp.WriteToLogFile( this.ToString() + " InitDialog 1 " , e);
            }

            try
            {
                // At Eof there is no row to read, so SetFields proposes a customer number instead.
                ClearFields();
                if (!Dataset.Eof)
                    Read();
                else
                    SetFields();

                // SetTabKeyboard is called explicitly because assigning the index the tab control
                // already has need not raise SelectedIndexChanged.
                tabControl1.SelectedIndex = 0;
                SetTabKeyboard();
            }
            catch(Exception e)
            {
                myGlobals.theApp.WriteToLogFile( this.ToString() + " InitDialog 2 " , e);
            }

        }

        /// <summary>
        /// While the menu keyboard is up, close does not leave the form. It restores the keyboard
        /// of whichever text box has focus, or the numeric keyboard if none does. Otherwise it
        /// hands the current customer number to the selection form and switches to it.
        /// </summary>
        public override void btClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (ActKeyboard == myKeyboards.keyb_KUNDEN_menu)
                {
                    if (tbName1.Focused)
                        SetKeyboard(tbName1.Keyboard);
                    else if (tbName2.Focused)
                        SetKeyboard(tbName2.Keyboard);
                    else if (tbKundenNr.Focused)
                        SetKeyboard(tbKundenNr.Keyboard);
                    else if (tbKuerzel.Focused)
                        SetKeyboard(tbKuerzel.Keyboard);
                    else if (tbStrasse.Focused)
                        SetKeyboard(tbStrasse.Keyboard);
                    else if (tbLand.Focused)
                        SetKeyboard(tbLand.Keyboard);
                    else if (tbPLZ.Focused)
                        SetKeyboard(tbPLZ.Keyboard);
                    else if (tbOrt.Focused)
                        SetKeyboard(tbOrt.Keyboard);
                    else if (tbTelefonNr.Focused)
                        SetKeyboard(tbTelefonNr.Keyboard);
                    else if (tbUStNr.Focused)
                        SetKeyboard(tbUStNr.Keyboard);
                    else
                        SetKeyboard(myKeyboards.keyb_KUNDEN_num);
                }
                else
                {
                    // Reads from the dataset's field rather than the form's Field. An empty value
                    // is passed on as 0.
                    myGlobals.theApp.formKUNDENSel.selKundenNr = (Dataset.Field("KundenNr").IsEmpty)? 0: Dataset.Field("KundenNr").lVal.Value;
                    myGlobals.theApp.SwitchToForm(myGlobals.theApp.formKUNDENSel);
                }
            }
            catch(Exception ee)
            {
                myGlobals.theApp.WriteToLogFile( this.ToString() + " btClose_Click ", ee);
            }
        }

        /// <summary>
        /// Proposes a number for a new record. Unless Bof is set, it queries all numbers in
        /// descending order into dsAUSWERTUNG_POS and takes the first row plus one; for example, if
        /// the highest number is 57, the proposal is 58. When Bof is set, numbering starts at 1.
        /// </summary>
        private void SetFields()
        {
            if (!Dataset.Bof)
            {
                string strSQL = "SELECT KundenNr AS [m3] FROM " + Dataset.TableName + " ORDER BY m3 DESC";

                // dsAUSWERTUNG_POS is an application-wide dataset, so it is cleared and reset
                // before being reused for this query.
                myGlobals.theApp.dsAUSWERTUNG_POS.ClearTable(null);
                myGlobals.theApp.dsAUSWERTUNG_POS.Reset(null);
                myGlobals.theApp.dsAUSWERTUNG_POS.ExecSql(strSQL);
                myGlobals.theApp.dsAUSWERTUNG_POS.MoveFirst();

                Field("KundenNr").lVal = myGlobals.theApp.dsAUSWERTUNG_POS.Load("m3").lVal + 1;
                tbKundenNr.Text = Field("KundenNr").lVal.Value.ToString();
            }
            else
            {
                Field("KundenNr").lVal = 1;
                tbKundenNr.Text =Field("KundenNr").lVal.Value.ToString(); 
            }
        }

        /// <summary>
        /// Returns true when the entered KundenNr may be saved. It returns false when another
        /// record already has that number, and also when reading or scanning throws; btEnter_Click
        /// reports both cases as a duplicate.
        /// </summary>
        private bool pf_KundenNr()
        {
            bool bRet = false;
            long lAktKundenNr;
            try
            {
                // 0 marks a new record, because at Eof there is no stored row.
                if (Dataset.Eof)
                    lAktKundenNr = 0;
                else
                    lAktKundenNr = Dataset.Load("KundenNr").lVal.Value;
            }
            catch(Exception ee)
            {
                myGlobals.theApp.WriteToLogFile( this.ToString() + " pf_KundenNr 2 " , ee);
                return false;
            }

            try
            {
                // The scan runs only when the number was changed on a stored record or the record
                // is new. Re-saving record 12 with 12 therefore passes without a search. Changing
                // it to 15 when 15 exists finds a match and fails.
                if (Field("KundenNr").lVal.Value != lAktKundenNr || lAktKundenNr == 0)
                {
                    Dataset.MoveFirst();
                    while(!Dataset.Eof)
                    {
                        if (Dataset.Load("KundenNr").lVal == Field("KundenNr").lVal)
                        {
                            bRet = true;
                            break;
                        }
                        Dataset.MoveNext();
                    }

                    // The scan moved the cursor, so it is put back: to Eof for a new record, or
                    // onto the row with the original number.
                    if (lAktKundenNr == 0)
                    {
                        Dataset.MoveLast();
                        if (!Dataset.Eof)
                            Dataset.MoveNext();
                    }
                    else
                    {
                        Dataset.MoveFirst();
                        while(!Dataset.Eof)
                        {
                            if (Dataset.Load("KundenNr").lVal.Value == lAktKundenNr )
                                break;
                            Dataset.MoveNext();
                        }
                    }
                }
            }
            catch(Exception ee)
            {
                myGlobals.theApp.WriteToLogFile( this.ToString() + " pf_KundenNr 3 " , ee);
                return false;
            }

            if (bRet)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Save sequence: take focus off the edited box, require Name1, default Kuerzel, require
        /// KundenNr ≥ 1, check uniqueness, then save and advance. Exceptions in the first three
        /// checks are only logged and do not stop the save.
        /// </summary>
        public override void btEnter_Click(object sender, System.EventArgs e)
        {
            // Focus moves to the form before fields are checked, while Calc is held off.
            m_bCalc = false;
            this.Focus();
            m_bCalc = true;

            try
            {
                if (Field("Name1").IsEmpty || Field("Name1").strVal.Length < 1)
                {
                    myGlobals.theApp.ShowMessageOk("Name fehlt!","OK");
                    tbName1.Focus();
                    return;
                }
            }
            catch(Exception ee)
            {
                myGlobals.theApp.WriteToLogFile( this.ToString() + " btEnter_Click 1 ", ee);
            }

            try
            {
                // An existing non-empty Kuerzel is kept. A null or empty one becomes Name1 cut to
                // 10 characters and trimmed; for example, "Holzhandel Nord" becomes "Holzhandel",
                // and "Säge " becomes "Säge".
                if (!Field("Kuerzel").IsEmpty)
                {
                    if (Field("Kuerzel").strVal.Length < 1)
                    {
                        if (Field("Name1").strVal.Length > 10)
                        {
                            Field("Kuerzel").strVal = Field("Name1").strVal.Substring(0,10).Trim();
                            tbKuerzel.Text = Field("Kuerzel").strVal;
                        }
                        else
                        {
                            Field("Kuerzel").strVal = Field("Name1").strVal.Trim();
                            tbKuerzel.Text = Field("Kuerzel").strVal;
                        }
                    }
                }
                else
                {
                    if (Field("Name1").strVal.Length > 10)
                    {
                        Field("Kuerzel").strVal = Field("Name1").strVal.Substring(0,10).Trim();
                        tbKuerzel.Text = Field("Kuerzel").strVal;
                    }
                    else
                    {
                        Field("Kuerzel").strVal = Field("Name1").strVal.Trim();
                        tbKuerzel.Text = Field("Kuerzel").strVal;
                    }

                }

            }
            catch(Exception ee)
            {
                myGlobals.theApp.WriteToLogFile( this.ToString() + " btEnter_Click 2 ", ee);
            }

            try
            {
                // A null number is rejected, and so is any value below 1.
                if (Field("KundenNr").IsEmpty || Field("KundenNr").lVal < 1)
                {
                    myGlobals.theApp.ShowMessageOk("Kundennummer fehlt!","OK");
                    tbKundenNr.Focus();
                    return;
                }
            }
            catch(Exception ee)
            {
                myGlobals.theApp.WriteToLogFile( this.ToString() + " btEnter_Click 3 ", ee);
            }

            if (!pf_KundenNr())
            {
                myGlobals.theApp.ShowMessageOk("Kundennummer existiert bereits!","OK");
                tbKundenNr.Focus();
                return;
            }

            // Calls this class's MoveNext, which moves only when the dataset is not at Eof.
            SaveDs();
            MoveNext();
        }

        /// <summary>
        /// Reacts only to edits of Name1, and only on a new record (Eof). Kuerzel follows the first
        /// 10 characters of the name, trimmed, or is cleared when the name is empty. Stored records
        /// keep their Kuerzel.
        /// </summary>
        public override void Calc(string lastfield)
        {
            if (!this.m_bCalc)
                return;

            if (lastfield == "Name1")
            {
                try
                {
                    if (Dataset.Eof)
                    {
                        if (tbName1.Text.Length > 0)
                        {
                            if (tbName1.Text.Length > 10)
                            {
                                Field("Kuerzel").strVal = tbName1.Text.Substring(0,10).Trim();
                                tbKuerzel.Text = Field("Kuerzel").strVal;
                            }
                            else
                            {
                                Field("Kuerzel").strVal = tbName1.Text.Trim();
                                tbKuerzel.Text = Field("Kuerzel").strVal;
                            }
                        }
                        else
                        {
                            Field("Kuerzel").strVal = "";
                            tbKuerzel.Text = Field("Kuerzel").strVal;
                        }
                    }
                }
                catch(Exception ee)
                {
                    myGlobals.theApp.WriteToLogFile( this.ToString() + " Calc 1 ", ee);
                }
            }
        }

        /// <summary>
        /// Does nothing at Eof. Stepping past the last record shows a new record with a proposed
        /// number via SetFields. The inner catch lets focus still return to CentralField if reading
        /// fails.
        /// </summary>
        public override void MoveNext()
        {
            try
            {
                if (!Dataset.Eof)
                {
                    this.Focus();
                    Dataset.MoveNext();
                    try
                    {
                        ClearFields();
                        if (!Dataset.Eof)
                            Read();
                        else
                            SetFields();
                    }
                    catch(Exception ee)
                    {
                        myGlobals.theApp.WriteToLogFile( this.ToString() + " MoveNext 2" , ee);
                    }
                    // CentralField is tbName1 or tbLand, depending on the selected tab.
                    this.CentralField.Focus();
                }
            }
            catch( Exception ee)
            {
                myGlobals.theApp.WriteToLogFile( this.ToString() + " MoveNext 3" , ee);
            }
        }

        /// <summary>
        /// Does nothing at Bof. Unlike MoveNext, it always reads after stepping and has no
        /// SetFields branch.
        /// </summary>
        public override void MovePrev()
        {
            try
            {
                if (!Dataset.Bof)
                {
                    this.Focus();
                    Dataset.MovePrev();
                    ClearFields();
                    Read();
                    this.CentralField.Focus();
                }
            }
            catch(Exception ee)
            {
                myGlobals.theApp.WriteToLogFile( this.ToString() + " MovePrev ", ee);
            }
        }

        /// <summary>
        /// Jumps past the last record to a new entry with a proposed number. It does nothing if the
        /// cursor is already at Eof.
        /// </summary>
        private void btEnde_Click(object sender, System.EventArgs e)
        {
            if (!Dataset.Eof)
            {
                Dataset.MoveLast();
                if (!Dataset.Eof)
                    Dataset.MoveNext();
                ClearFields();
                SetFields();
                this.CentralField.Focus();
            }
        }

        /// <summary>
        /// Shows the first record unless Bof is already set.
        /// </summary>
        private void btAnfang_Click(object sender, System.EventArgs e)
        {
            if (!Dataset.Bof)
            {
                Dataset.MoveFirst();
                ClearFields();
                Read();
                this.CentralField.Focus();
            }
        }

        /// <summary>
        /// After paging, the menu keyboard is put back so the user can keep paging with it.
        /// </summary>
        private void btMNext_Click(object sender, System.EventArgs e)
        {
            MoveNext();
            SetKeyboard(myKeyboards.keyb_KUNDEN_menu);
        }

        private void btMPrev_Click(object sender, System.EventArgs e)
        {
            MovePrev();
            SetKeyboard(myKeyboards.keyb_KUNDEN_menu);
        }

        /// <summary>
        /// Only a stored record (not Eof) can be deleted, and only after the user answers Yes.
        /// Afterwards, whichever row the dataset lands on is shown, or a new entry if it lands at
        /// Eof.
        /// </summary>
        private void btLoeschen_Click(object sender, System.EventArgs e)
        {
            if (!Dataset.Eof)
            {
                if (myGlobals.theApp.ShowMessageYesNo("Kunde löschen?") == DialogResult.Yes)
                {
                    try
                    {
                        Dataset.DeleteDs();
                        ClearFields();
                        if (!Dataset.Eof)
                            Read();
                        else
                            SetFields();
                        this.CentralField.Focus();
                    }
                    catch(Exception ee)
                    {
                        myGlobals.theApp.WriteToLogFile( this.ToString() + " btLoeschen_Click 1 " , ee);
                    }
                }
            }
        }

        /// <summary>
        /// Toggles between the menu keyboard and the keyboard of the focused text box, falling back
        /// to the numeric keyboard, using the same lookup as btClose_Click.
        /// </summary>
        private void btMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (ActKeyboard == myKeyboards.keyb_KUNDEN_menu)
                {
                    if (tbName1.Focused)
                        SetKeyboard(tbName1.Keyboard);
                    else if (tbName2.Focused)
                        SetKeyboard(tbName2.Keyboard);
                    else if (tbKundenNr.Focused)
                        SetKeyboard(tbKundenNr.Keyboard);
                    else if (tbKuerzel.Focused)
                        SetKeyboard(tbKuerzel.Keyboard);
                    else if (tbStrasse.Focused)
                        SetKeyboard(tbStrasse.Keyboard);
                    else if (tbLand.Focused)
                        SetKeyboard(tbLand.Keyboard);
                    else if (tbPLZ.Focused)
                        SetKeyboard(tbPLZ.Keyboard);
                    else if (tbOrt.Focused)
                        SetKeyboard(tbOrt.Keyboard);
                    else if (tbTelefonNr.Focused)
                        SetKeyboard(tbTelefonNr.Keyboard);
                    else if (tbUStNr.Focused)
                        SetKeyboard(tbUStNr.Keyboard);
                    else
                        SetKeyboard(myKeyboards.keyb_KUNDEN_num);
                }
                else
                {
                    SetKeyboard(myKeyboards.keyb_KUNDEN_menu);
                }
            }
            catch(Exception ee)
            {
                myGlobals.theApp.WriteToLogFile( this.ToString() + " btMenu_Click ", ee);
            }
        }

        private void btkeyb_sonder_Click(object sender, System.EventArgs e)
        {
            SetKeyboard(myKeyboards.keyb_KUNDEN_sonder);
        }

        private void btkeyb_alpha_Click(object sender, System.EventArgs e)
        {
            SetKeyboard(myKeyboards.keyb_KUNDEN_alpha);
        }

        /// <summary>
        /// Overrides the inherited handler so that it uses this form's numeric keyboard.
        /// </summary>
        public override void bt123_Click(object sender, System.EventArgs e)
        {
            SetKeyboard(myKeyboards.keyb_KUNDEN_num);
        }

        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetTabKeyboard();
        }

        /// <summary>
        /// Tab 0 shows page 1 with tbName1 as the central field; any other tab shows page 2 with
        /// tbLand. Focus is requested again after ShowPage so the central field holds it once its
        /// page is displayed.
        /// </summary>
        private void SetTabKeyboard()
        {
            if (tabControl1.SelectedIndex == 0)
            {
                try
                {
                    this.CentralField = this.tbName1;
                    this.CentralField.Focus();
                    this.Page = 1;
                    this.ShowPage();
                    this.CentralField.Focus();
                }
                catch(Exception ee)
                {
                    myGlobals.theApp.WriteToLogFile( this.ToString() + " SetTabKeyboard 1 ", ee);
                }
            }
            else
            {
                try
                {
                    this.CentralField = this.tbLand;
                    this.CentralField.Focus();
                    this.Page = 2;
                    this.ShowPage();
                    this.CentralField.Focus();
                }
                catch(Exception ee)
                {
                    myGlobals.theApp.WriteToLogFile( this.ToString() + " SetTabKeyboard 2 ", ee);
                }
            }
        }

        /// <summary>
        /// Scans linearly from the first row and stops on a match. With no match, the dataset ends
        /// at Eof, which InitDialog treats as a new record. If an exception occurs, the cursor
        /// stays wherever the scan reached.
        /// </summary>
        private void MoveToRecord(long KundenNr)
        {
            try
            {
                Dataset.MoveFirst();
                while(!Dataset.Eof)
                {
                    if (KundenNr == Dataset.Load("KundenNr").lVal.Value)
                    {
                        return;
                    }
                    else
                        Dataset.MoveNext();
                }
            }
            catch(Exception ee)
            {
                myGlobals.theApp.WriteToLogFile( this.ToString() + " MoveToRecord ", ee);
            }
        }


    }
}
