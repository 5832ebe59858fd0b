using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;

using Sense.Db;
using Sense.Forms;

namespace DorvoTec
{
    /// <summary>
    /// Members used here without being declared, such as Dataset, Field, Read, ClearFields, SaveDs,
    /// CentralField, ActKeyboard, Keyboard, SetKeyboard, Page, ShowPage and ResizeControl, come
    /// from FormDb or its bases.
    /// </summary>
    public class FormPOS : Sense.Db.FormDb
    {
        /// <summary>
        /// Preview grid: lbPrevR_C is row R, column C. Row 1 holds the record directly before the
        /// cursor, row 2 the one before that and row 3 the third one back. Columns 1 to 6 line up
        /// under lbCol1..lbCol6, and the mode decides how many of them are used.
        /// </summary>
        Label lbPrev1_1;
        Label lbPrev1_2;
        Label lbPrev1_3;
        Label lbPrev1_4;
        Label lbPrev1_5;
        Label lbPrev2_5;
        Label lbPrev2_4;
        Label lbPrev2_3;
        Label lbPrev2_2;
        Label lbPrev2_1;
        Label lbPrev3_5;
        Label lbPrev3_4;
        Label lbPrev3_3;
        Label lbPrev3_2;
        Label lbPrev3_1;
        /// <summary>
        /// Column headers. InitDialog sets their text and bounds for each mode and hides columns 3
        /// to 6 unless the mode uses them.
        /// </summary>
        Label lbCol1;
        Label lbCol2;
        Label lbCol3;
        Label lbCol4;
        Label lbCol5;
        /// <summary>
        /// lbTitle holds the customer short name, measurement number and order number from
        /// dsAUFMASS. lbTitle2 holds package, block, wood type and quality for the current package
        /// or parallel pair.
        /// </summary>
        Label lbTitle;
        Label lbTitle2;

        /// <summary>
        /// InitializeComponent never assigns this, so it can stay null; Dispose checks for that
        /// before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// When false, the next InitDialog call only restores focus and then sets it back to true.
        /// Within this class it is only ever set to true.
        /// </summary>
        public bool m_bInitDialog;

        /// <summary>
        /// Entry boxes, bound to dsPOS fields in the constructor. Thickness, length and width are
        /// bound to the _Temp fields that hold the values as typed, and SaveDataset converts these
        /// into Staerke, Laenge and Breite.
        /// </summary>
        private TextBoxDb tbNr;
        private TextBoxDb tbStaerke;
        private TextBoxDb tbLaenge;
        private TextBoxDb tbtk_QualitaetID;
        private TextBoxDb tbBreite;
        private TextBoxDb tbQuerschnitt1;
        private TextBoxDb tbQuerschnitt2;
        private TextBoxDb tbStueck;
        private Label lbCol6;
        private Label lbPrev3_6;
        private Label lbPrev2_6;
        private Label lbPrev1_6;
        /// <summary>
        /// Quantity box, laid out and checked only in mode 5, where the entered value itself
        /// becomes the volume.
        /// </summary>
        private TextBoxDb tbMenge;
        /// <summary>
        /// One-shot save timer. MyCalc enables it once the width is complete, and its Tick disables
        /// it again before calling SaveDataset. The constructor sets the interval to 50 ms.
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Mode 3 position of the current record. m_iPARLine is the pair index 0..PAR-1 into
        /// pk_PaketNr, pk_BlockNr and the Kuerzel arrays, and m_iPARPage is the round. MoveNext and
        /// MovePrev step them with wrap-around, and SetPARPosition derives both from a record
        /// index.
        /// </summary>
        private int m_iPARPage;
        private int m_iPARLine;

        /// <summary>
        /// Preset length taken from the first record of the package. SetFields copies it into every
        /// new record when LaengeVorbelegung is J.
        /// </summary>
        private long m_VorbLaenge;

        /// <summary>
        /// Last known width: set from the record before the cursor in SetPrev and from each saved
        /// record in SaveDataset. btWiederholung reuses it, and 0 means there is nothing to repeat.
        /// </summary>
        private long m_WiederhBreite;
        /// <summary>
        /// On-screen buttons, each wired to its _Click handler in InitializeComponent.
        /// </summary>
        private ButtonKeyb btMenu;
        private ButtonKeyb btLoeschen;
        private ButtonKeyb btMPrev;
        private ButtonKeyb btMNext;
        private ButtonKeyb btAnfang;
        private ButtonKeyb btEnde;
        private ButtonKeyb btm3;
        private ButtonKeyb btWechsel;
        private ButtonKeyb btWechselButton;
        private ButtonKeyb btWechsel1;
        private ButtonKeyb btWechsel2;
        private ButtonKeyb btWechsel3;
        private ButtonKeyb btWiederholung;
        /// <summary>
        /// Clock in the top right corner, written as hh:mm by timer2_Tick.
        /// </summary>
        private Label lbTitleTime;
        /// <summary>
        /// Clock timer. The constructor gives it a 10000 ms interval, and InitDialog starts it and
        /// btClose_Click stops it.
        /// </summary>
        private System.Windows.Forms.Timer timer2;

        /// <summary>
        /// Box that had focus when btm3_Click left for the evaluation form. InitDialog's short path
        /// focuses it again and then clears it.
        /// </summary>
        private TextBoxDb m_ActTextBoxDb;

        /// <summary>
        /// Disposes the container when called from code, then lets FormDb dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initial layout only: InitDialog later moves most labels and boxes with Bounds for each
        /// mode. Each SetChildIndex(x, 0) brings x to the front, so the controls near the end of
        /// that list lie on top. btEnter, which comes from the base class, gets size 0. timer1's
        /// 250 ms interval here is replaced by 50 ms in the constructor, and KeyPreview lets the
        /// form see keys before the focused box does.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbNr = new Sense.Db.TextBoxDb();
            this.tbStaerke = new Sense.Db.TextBoxDb();
            this.tbLaenge = new Sense.Db.TextBoxDb();
            this.tbtk_QualitaetID = new Sense.Db.TextBoxDb();
            this.tbBreite = new Sense.Db.TextBoxDb();
            this.lbPrev1_1 = new System.Windows.Forms.Label();
            this.lbPrev1_2 = new System.Windows.Forms.Label();
            this.lbPrev1_3 = new System.Windows.Forms.Label();
            this.lbPrev1_4 = new System.Windows.Forms.Label();
            this.lbPrev1_5 = new System.Windows.Forms.Label();
            this.lbPrev2_5 = new System.Windows.Forms.Label();
            this.lbPrev2_4 = new System.Windows.Forms.Label();
            this.lbPrev2_3 = new System.Windows.Forms.Label();
            this.lbPrev2_2 = new System.Windows.Forms.Label();
            this.lbPrev2_1 = new System.Windows.Forms.Label();
            this.lbPrev3_5 = new System.Windows.Forms.Label();
            this.lbPrev3_4 = new System.Windows.Forms.Label();
            this.lbPrev3_3 = new System.Windows.Forms.Label();
            this.lbPrev3_2 = new System.Windows.Forms.Label();
            this.lbPrev3_1 = new System.Windows.Forms.Label();
            this.lbCol1 = new System.Windows.Forms.Label();
            this.lbCol2 = new System.Windows.Forms.Label();
            this.lbCol3 = new System.Windows.Forms.Label();
            this.lbCol4 = new System.Windows.Forms.Label();
            this.lbCol5 = new System.Windows.Forms.Label();
            this.lbTitle = new System.Windows.Forms.Label();
            this.lbTitle2 = new System.Windows.Forms.Label();
            this.tbQuerschnitt1 = new Sense.Db.TextBoxDb();
            this.tbQuerschnitt2 = new Sense.Db.TextBoxDb();
            this.tbStueck = new Sense.Db.TextBoxDb();
            this.lbCol6 = new System.Windows.Forms.Label();
            this.lbPrev3_6 = new System.Windows.Forms.Label();
            this.lbPrev2_6 = new System.Windows.Forms.Label();
            this.lbPrev1_6 = new System.Windows.Forms.Label();
            this.tbMenge = new Sense.Db.TextBoxDb();
            this.timer1 = new System.Windows.Forms.Timer();
            this.btMenu = new Sense.Forms.ButtonKeyb();
            this.btLoeschen = new Sense.Forms.ButtonKeyb();
            this.btMPrev = new Sense.Forms.ButtonKeyb();
            this.btMNext = new Sense.Forms.ButtonKeyb();
            this.btAnfang = new Sense.Forms.ButtonKeyb();
            this.btEnde = new Sense.Forms.ButtonKeyb();
            this.btm3 = new Sense.Forms.ButtonKeyb();
            this.btWechsel = new Sense.Forms.ButtonKeyb();
            this.btWechselButton = new Sense.Forms.ButtonKeyb();
            this.btWechsel1 = new Sense.Forms.ButtonKeyb();
            this.btWechsel2 = new Sense.Forms.ButtonKeyb();
            this.btWechsel3 = new Sense.Forms.ButtonKeyb();
            this.btWiederholung = new Sense.Forms.ButtonKeyb();
            this.lbTitleTime = new System.Windows.Forms.Label();
            this.timer2 = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // btEnter
            // 
            this.btEnter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btEnter.Location = new System.Drawing.Point(0, 0);
            this.btEnter.Size = new System.Drawing.Size(0, 0);
            // 
            // tbNr
            // 
            this.tbNr.AfterInputField = null;
            this.tbNr.Caret = 0; 
            this.tbNr.DbField = null;
            this.tbNr.DecimalPlaces = 0;
            this.tbNr.Keyboard = null;
            this.tbNr.Label = null;
            this.tbNr.Location = new System.Drawing.Point(3, 187);
            this.tbNr.Name = "tbNr";
            this.tbNr.Page = ((uint)(0u));
            this.tbNr.Size = new System.Drawing.Size(39, 21);
            this.tbNr.TabIndex = 9;
            this.tbNr.Text = "tbNr";
            this.tbNr.ValidateFor = Sense.Forms.ValidationType.Integer; 
            // 
            // tbStaerke
            // 
            this.tbStaerke.AfterInputField = null;
            this.tbStaerke.Caret = 0; 
            this.tbStaerke.DbField = null;
            this.tbStaerke.DecimalPlaces = 0;
            this.tbStaerke.Keyboard = null;
            this.tbStaerke.Label = null;
            this.tbStaerke.Location = new System.Drawing.Point(48, 187);
            this.tbStaerke.Name = "tbStaerke";
            this.tbStaerke.Page = ((uint)(0u));
            this.tbStaerke.Size = new System.Drawing.Size(56, 21);
            this.tbStaerke.TabIndex = 1;
            this.tbStaerke.Text = "tbStaerke";
            this.tbStaerke.ValidateFor = Sense.Forms.ValidationType.Integer; 
            // 
            // tbLaenge
            // 
            this.tbLaenge.AfterInputField = null;
            this.tbLaenge.Caret = 0; 
            this.tbLaenge.DbField = null;
            this.tbLaenge.DecimalPlaces = 0;
            this.tbLaenge.Keyboard = null;
            this.tbLaenge.Label = null;
            this.tbLaenge.Location = new System.Drawing.Point(167, 237);
            this.tbLaenge.Name = "tbLaenge";
            this.tbLaenge.Page = ((uint)(0u));
            this.tbLaenge.Size = new System.Drawing.Size(59, 21);
            this.tbLaenge.TabIndex = 2;
            this.tbLaenge.Text = "tbLaenge";
            this.tbLaenge.ValidateFor = Sense.Forms.ValidationType.Integer; 
            // 
            // tbtk_QualitaetID
            // 
            this.tbtk_QualitaetID.AfterInputField = null;
            this.tbtk_QualitaetID.Caret = 0; 
            this.tbtk_QualitaetID.DbField = null;
            this.tbtk_QualitaetID.DecimalPlaces = 0;
            this.tbtk_QualitaetID.Keyboard = null;
            this.tbtk_QualitaetID.Label = null;
            this.tbtk_QualitaetID.Location = new System.Drawing.Point(4, 214);
            this.tbtk_QualitaetID.Name = "tbtk_QualitaetID";
            this.tbtk_QualitaetID.Page = ((uint)(0u));
            this.tbtk_QualitaetID.Size = new System.Drawing.Size(100, 21);
            this.tbtk_QualitaetID.TabIndex = 3;
            this.tbtk_QualitaetID.Text = "tbtk_QualitaetID";
            this.tbtk_QualitaetID.ValidateFor = Sense.Forms.ValidationType.Integer; 
            // 
            // tbBreite
            // 
            this.tbBreite.AfterInputField = null;
            this.tbBreite.Caret = 0; 
            this.tbBreite.DbField = null;
            this.tbBreite.DecimalPlaces = 0;
            this.tbBreite.Keyboard = null;
            this.tbBreite.Label = null;
            this.tbBreite.Location = new System.Drawing.Point(112, 237);
            this.tbBreite.Name = "tbBreite";
            this.tbBreite.Page = ((uint)(0u));
            this.tbBreite.Size = new System.Drawing.Size(49, 21);
            this.tbBreite.TabIndex = 4;
            this.tbBreite.Text = "tbBreite";
            this.tbBreite.ValidateFor = Sense.Forms.ValidationType.Integer;
            this.tbBreite.TextChanged += new EventHandler(tbBreite_TextChanged);
            this.tbBreite.LostFocus += new EventHandler(tbBreite_LostFocus);
            // 
            // lbPrev1_1
            // 
            this.lbPrev1_1.Location = new System.Drawing.Point(2, 109);
            this.lbPrev1_1.Name = "lbPrev1_1";
            this.lbPrev1_1.Size = new System.Drawing.Size(63, 20);
            this.lbPrev1_1.Text = "lbPrev1_1";
            // 
            // lbPrev1_2
            // 
            this.lbPrev1_2.Location = new System.Drawing.Point(65, 109);
            this.lbPrev1_2.Name = "lbPrev1_2";
            this.lbPrev1_2.Size = new System.Drawing.Size(63, 20);
            this.lbPrev1_2.Text = "lbPrev1_2";
            // 
            // lbPrev1_3
            // 
            this.lbPrev1_3.Location = new System.Drawing.Point(118, 109);
            this.lbPrev1_3.Name = "lbPrev1_3";
            this.lbPrev1_3.Size = new System.Drawing.Size(63, 20);
            this.lbPrev1_3.Text = "lbPrev1_3";
            // 
            // lbPrev1_4
            // 
            this.lbPrev1_4.Location = new System.Drawing.Point(176, 109);
            this.lbPrev1_4.Name = "lbPrev1_4";
            this.lbPrev1_4.Size = new System.Drawing.Size(68, 20);
            this.lbPrev1_4.Text = "lbPrev1_4";
            // 
            // lbPrev1_5
            // 
            this.lbPrev1_5.Location = new System.Drawing.Point(108, 214);
            this.lbPrev1_5.Name = "lbPrev1_5";
            this.lbPrev1_5.Size = new System.Drawing.Size(63, 20);
            this.lbPrev1_5.Text = "lbPrev1_5";
            // 
            // lbPrev2_5
            // 
            this.lbPrev2_5.Location = new System.Drawing.Point(108, 188);
            this.lbPrev2_5.Name = "lbPrev2_5";
            this.lbPrev2_5.Size = new System.Drawing.Size(63, 20);
            this.lbPrev2_5.Text = "lbPrev2_5";
            // 
            // lbPrev2_4
            // 
            this.lbPrev2_4.Location = new System.Drawing.Point(177, 89);
            this.lbPrev2_4.Name = "lbPrev2_4";
            this.lbPrev2_4.Size = new System.Drawing.Size(68, 20);
            this.lbPrev2_4.Text = "lbPrev2_4";
            // 
            // lbPrev2_3
            // 
            this.lbPrev2_3.Location = new System.Drawing.Point(119, 89);
            this.lbPrev2_3.Name = "lbPrev2_3";
            this.lbPrev2_3.Size = new System.Drawing.Size(63, 20);
            this.lbPrev2_3.Text = "lbPrev2_3";
            // 
            // lbPrev2_2
            // 
            this.lbPrev2_2.Location = new System.Drawing.Point(66, 89);
            this.lbPrev2_2.Name = "lbPrev2_2";
            this.lbPrev2_2.Size = new System.Drawing.Size(63, 20);
            this.lbPrev2_2.Text = "lbPrev2_2";
            // 
            // lbPrev2_1
            // 
            this.lbPrev2_1.Location = new System.Drawing.Point(3, 89);
            this.lbPrev2_1.Name = "lbPrev2_1";
            this.lbPrev2_1.Size = new System.Drawing.Size(63, 20);
            this.lbPrev2_1.Text = "lbPrev2_1";
            // 
            // lbPrev3_5
            // 
            this.lbPrev3_5.Location = new System.Drawing.Point(108, 168);
            this.lbPrev3_5.Name = "lbPrev3_5";
            this.lbPrev3_5.Size = new System.Drawing.Size(63, 20);
            this.lbPrev3_5.Text = "lbPrev3_5";
            // 
            // lbPrev3_4
            // 
            this.lbPrev3_4.Location = new System.Drawing.Point(177, 63);
            this.lbPrev3_4.Name = "lbPrev3_4";
            this.lbPrev3_4.Size = new System.Drawing.Size(68, 20);
            this.lbPrev3_4.Text = "lbPrev3_4";
            // 
            // lbPrev3_3
            // 
            this.lbPrev3_3.Location = new System.Drawing.Point(119, 63);
            this.lbPrev3_3.Name = "lbPrev3_3";
            this.lbPrev3_3.Size = new System.Drawing.Size(63, 20);
            this.lbPrev3_3.Text = "lbPrev3_3";
            // 
            // lbPrev3_2
            // 
            this.lbPrev3_2.Location = new System.Drawing.Point(66, 63);
            this.lbPrev3_2.Name = "lbPrev3_2";
            this.lbPrev3_2.Size = new System.Drawing.Size(63, 20);
            this.lbPrev3_2.Text = "lbPrev3_2";
            // 
            // lbPrev3_1
            // 
            this.lbPrev3_1.Location = new System.Drawing.Point(3, 63);
            this.lbPrev3_1.Name = "lbPrev3_1";
            this.lbPrev3_1.Size = new System.Drawing.Size(63, 20);
            this.lbPrev3_1.Text = "lbPrev3_1";
            // 
            // lbCol1
            // 
            this.lbCol1.BackColor = System.Drawing.Color.Black;
            this.lbCol1.ForeColor = System.Drawing.SystemColors.Window;
            this.lbCol1.Location = new System.Drawing.Point(3, 40);
            this.lbCol1.Name = "lbCol1";
            this.lbCol1.Size = new System.Drawing.Size(63, 23);
            this.lbCol1.Text = "lbCol1";
            this.lbCol1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbCol2
            // 
            this.lbCol2.BackColor = System.Drawing.Color.Black;
            this.lbCol2.ForeColor = System.Drawing.SystemColors.Window;
            this.lbCol2.Location = new System.Drawing.Point(66, 40);
            this.lbCol2.Name = "lbCol2";
            this.lbCol2.Size = new System.Drawing.Size(63, 23);
            this.lbCol2.Text = "lbCol2";
            this.lbCol2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbCol3
            // 
            this.lbCol3.BackColor = System.Drawing.Color.Black;
            this.lbCol3.ForeColor = System.Drawing.SystemColors.Window;
            this.lbCol3.Location = new System.Drawing.Point(119, 40);
            this.lbCol3.Name = "lbCol3";
            this.lbCol3.Size = new System.Drawing.Size(63, 23);
            this.lbCol3.Text = "lbCol3";
            this.lbCol3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbCol4
            // 
            this.lbCol4.BackColor = System.Drawing.Color.Black;
            this.lbCol4.ForeColor = System.Drawing.SystemColors.Window;
            this.lbCol4.Location = new System.Drawing.Point(182, 40);
            this.lbCol4.Name = "lbCol4";
            this.lbCol4.Size = new System.Drawing.Size(63, 23);
            this.lbCol4.Text = "lbCol4";
            this.lbCol4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbCol5
            // 
            this.lbCol5.BackColor = System.Drawing.Color.Black;
            this.lbCol5.ForeColor = System.Drawing.SystemColors.Window;
            this.lbCol5.Location = new System.Drawing.Point(108, 145);
            this.lbCol5.Name = "lbCol5";
            this.lbCol5.Size = new System.Drawing.Size(63, 23);
            this.lbCol5.Text = "lbCol5";
            this.lbCol5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbTitle
            // 
            this.lbTitle.Location = new System.Drawing.Point(18, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(100, 20);
            this.lbTitle.Text = "lbTitle";
            // 
            // lbTitle2
            // 
            this.lbTitle2.Location = new System.Drawing.Point(49, 20);
            this.lbTitle2.Name = "lbTitle2";
            this.lbTitle2.Size = new System.Drawing.Size(100, 20);
            this.lbTitle2.Text = "lbTitle2";
            // 
            // tbQuerschnitt1
            // 
            this.tbQuerschnitt1.AfterInputField = null;
            this.tbQuerschnitt1.Caret = 0; 
            this.tbQuerschnitt1.DbField = null;
            this.tbQuerschnitt1.DecimalPlaces = 0;
            this.tbQuerschnitt1.Keyboard = null;
            this.tbQuerschnitt1.Label = null;
            this.tbQuerschnitt1.Location = new System.Drawing.Point(4, 237);
            this.tbQuerschnitt1.Name = "tbQuerschnitt1";
            this.tbQuerschnitt1.Page = ((uint)(0u));
            this.tbQuerschnitt1.Size = new System.Drawing.Size(100, 21);
            this.tbQuerschnitt1.TabIndex = 32;
            this.tbQuerschnitt1.Text = "tbQuerschnitt1";
            this.tbQuerschnitt1.ValidateFor = Sense.Forms.ValidationType.Integer; 
            // 
            // tbQuerschnitt2
            // 
            this.tbQuerschnitt2.AfterInputField = null;
            this.tbQuerschnitt2.Caret = 0; 
            this.tbQuerschnitt2.DbField = null;
            this.tbQuerschnitt2.DecimalPlaces = 0;
            this.tbQuerschnitt2.Keyboard = null;
            this.tbQuerschnitt2.Label = null;
            this.tbQuerschnitt2.Location = new System.Drawing.Point(132, 264);
            this.tbQuerschnitt2.Name = "tbQuerschnitt2";
            this.tbQuerschnitt2.Page = ((uint)(0u));
            this.tbQuerschnitt2.Size = new System.Drawing.Size(100, 21);
            this.tbQuerschnitt2.TabIndex = 33;
            this.tbQuerschnitt2.Text = "tbQuerschnitt2";
            this.tbQuerschnitt2.ValidateFor = Sense.Forms.ValidationType.Integer; 
            // 
            // tbStueck
            // 
            this.tbStueck.AfterInputField = null;
            this.tbStueck.Caret = 0; 
            this.tbStueck.DbField = null;
            this.tbStueck.DecimalPlaces = 0;
            this.tbStueck.Keyboard = null;
            this.tbStueck.Label = null;
            this.tbStueck.Location = new System.Drawing.Point(69, 264);
            this.tbStueck.Name = "tbStueck";
            this.tbStueck.Page = ((uint)(0u));
            this.tbStueck.Size = new System.Drawing.Size(57, 21);
            this.tbStueck.TabIndex = 35;
            this.tbStueck.Text = "tbStueck";
            this.tbStueck.ValidateFor = Sense.Forms.ValidationType.Integer;
            this.tbStueck.LostFocus += new EventHandler(tbStueck_LostFocus); 
            // 
            // lbCol6
            // 
            this.lbCol6.BackColor = System.Drawing.Color.Black;
            this.lbCol6.ForeColor = System.Drawing.SystemColors.Window;
            this.lbCol6.Location = new System.Drawing.Point(167, 145);
            this.lbCol6.Name = "lbCol6";
            this.lbCol6.Size = new System.Drawing.Size(63, 23);
            this.lbCol6.Text = "lbCol6";
            this.lbCol6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbPrev3_6
            // 
            this.lbPrev3_6.Location = new System.Drawing.Point(167, 168);
            this.lbPrev3_6.Name = "lbPrev3_6";
            this.lbPrev3_6.Size = new System.Drawing.Size(63, 20);
            this.lbPrev3_6.Text = "lbPrev3_6";
            // 
            // lbPrev2_6
            // 
            this.lbPrev2_6.Location = new System.Drawing.Point(167, 188);
            this.lbPrev2_6.Name = "lbPrev2_6";
            this.lbPrev2_6.Size = new System.Drawing.Size(63, 20);
            this.lbPrev2_6.Text = "lbPrev2_6";
            // 
            // lbPrev1_6
            // 
            this.lbPrev1_6.Location = new System.Drawing.Point(167, 214);
            this.lbPrev1_6.Name = "lbPrev1_6";
            this.lbPrev1_6.Size = new System.Drawing.Size(63, 20);
            this.lbPrev1_6.Text = "lbPrev1_6";
            // 
            // tbMenge
            // 
            this.tbMenge.AfterInputField = null;
            this.tbMenge.Caret = 0; 
            this.tbMenge.DbField = null;
            this.tbMenge.DecimalPlaces = 0;
            this.tbMenge.Keyboard = null;
            this.tbMenge.Label = null;
            this.tbMenge.Location = new System.Drawing.Point(3, 264);
            this.tbMenge.Name = "tbMenge";
            this.tbMenge.Page = ((uint)(0u));
            this.tbMenge.Size = new System.Drawing.Size(60, 21);
            this.tbMenge.TabIndex = 57;
            this.tbMenge.Text = "tbMenge";
            this.tbMenge.ValidateFor = Sense.Forms.ValidationType.Integer;
            this.tbMenge.LostFocus += new EventHandler(tbMenge_LostFocus);
            // 
            // timer1
            // 
            this.timer1.Interval = 250;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btMenu
            // 
            this.btMenu.Location = new System.Drawing.Point(4, 304);
            this.btMenu.Name = "btMenu";
            this.btMenu.Size = new System.Drawing.Size(72, 20);
            this.btMenu.TabIndex = 84;
            this.btMenu.Text = "btMenu";
            this.btMenu.Click += new System.EventHandler(this.btMenu_Click);
            // 
            // btLoeschen
            // 
            this.btLoeschen.Location = new System.Drawing.Point(4, 330);
            this.btLoeschen.Name = "btLoeschen";
            this.btLoeschen.Size = new System.Drawing.Size(72, 20);
            this.btLoeschen.TabIndex = 111;
            this.btLoeschen.Text = "btLoeschen";
            this.btLoeschen.Click += new System.EventHandler(this.btLoeschen_Click);
            // 
            // btMPrev
            // 
            this.btMPrev.Location = new System.Drawing.Point(82, 304);
            this.btMPrev.Name = "btMPrev";
            this.btMPrev.Size = new System.Drawing.Size(72, 20);
            this.btMPrev.TabIndex = 138;
            this.btMPrev.Text = "btMPrev";
            this.btMPrev.Click += new System.EventHandler(this.btMPrev_Click);
            // 
            // btMNext
            // 
            this.btMNext.Location = new System.Drawing.Point(82, 330);
            this.btMNext.Name = "btMNext";
            this.btMNext.Size = new System.Drawing.Size(72, 20);
            this.btMNext.TabIndex = 139;
            this.btMNext.Text = "btMNext";
            this.btMNext.Click += new System.EventHandler(this.btMNext_Click);
            // 
            // btAnfang
            // 
            this.btAnfang.Location = new System.Drawing.Point(160, 304);
            this.btAnfang.Name = "btAnfang";
            this.btAnfang.Size = new System.Drawing.Size(72, 20);
            this.btAnfang.TabIndex = 140;
            this.btAnfang.Text = "btAnfang";
            this.btAnfang.Click += new System.EventHandler(this.btAnfang_Click);
            // 
            // btEnde
            // 
            this.btEnde.Location = new System.Drawing.Point(160, 330);
            this.btEnde.Name = "btEnde";
            this.btEnde.Size = new System.Drawing.Size(72, 20);
            this.btEnde.TabIndex = 141;
            this.btEnde.Text = "btEnde";
            this.btEnde.Click += new System.EventHandler(this.btEnde_Click);
            // 
            // btm3
            // 
            this.btm3.Location = new System.Drawing.Point(4, 356);
            this.btm3.Name = "btm3";
            this.btm3.Size = new System.Drawing.Size(72, 20);
            this.btm3.TabIndex = 168;
            this.btm3.Text = "btm3";
            this.btm3.Click += new System.EventHandler(this.btm3_Click);
            // 
            // btWechsel
            // 
            this.btWechsel.Location = new System.Drawing.Point(82, 356);
            this.btWechsel.Name = "btWechsel";
            this.btWechsel.Size = new System.Drawing.Size(72, 20);
            this.btWechsel.TabIndex = 195;
            this.btWechsel.Text = "btWechsel";
            this.btWechsel.Click += new System.EventHandler(this.btWechsel_Click);
            // 
            // btWechselButton
            // 
            this.btWechselButton.Location = new System.Drawing.Point(4, 382);
            this.btWechselButton.Name = "btWechselButton";
            this.btWechselButton.Size = new System.Drawing.Size(114, 20);
            this.btWechselButton.TabIndex = 222;
            this.btWechselButton.Text = "btWechselButton";
            this.btWechselButton.Click += new System.EventHandler(this.btWechselButton_Click);
            // 
            // btWechsel1
            // 
            this.btWechsel1.Location = new System.Drawing.Point(4, 408);
            this.btWechsel1.Name = "btWechsel1";
            this.btWechsel1.Size = new System.Drawing.Size(78, 21);
            this.btWechsel1.TabIndex = 223;
            this.btWechsel1.Text = "btWechsel1";
            this.btWechsel1.Click += new System.EventHandler(this.btWechsel1_Click);
            // 
            // btWechsel2
            // 
            this.btWechsel2.Location = new System.Drawing.Point(89, 409);
            this.btWechsel2.Name = "btWechsel2";
            this.btWechsel2.Size = new System.Drawing.Size(82, 20);
            this.btWechsel2.TabIndex = 224;
            this.btWechsel2.Text = "btWechsel2";
            this.btWechsel2.Click += new System.EventHandler(this.btWechsel2_Click);
            // 
            // btWechsel3
            // 
            this.btWechsel3.Location = new System.Drawing.Point(4, 435);
            this.btWechsel3.Name = "btWechsel3";
            this.btWechsel3.Size = new System.Drawing.Size(78, 21);
            this.btWechsel3.TabIndex = 225;
            this.btWechsel3.Text = "btWechsel3";
            this.btWechsel3.Click += new System.EventHandler(this.btWechsel3_Click);
            // 
            // btWiederholung
            // 
            this.btWiederholung.Location = new System.Drawing.Point(124, 383);
            this.btWiederholung.Name = "btWiederholung";
            this.btWiederholung.Size = new System.Drawing.Size(102, 20);
            this.btWiederholung.TabIndex = 252;
            this.btWiederholung.Text = "btWiederholung";
            this.btWiederholung.Click += new System.EventHandler(this.btWiederholung_Click);
            // 
            // lbTitleTime
            // 
            this.lbTitleTime.BackColor = System.Drawing.Color.Black;
            this.lbTitleTime.ForeColor = System.Drawing.SystemColors.Window;
            this.lbTitleTime.Location = new System.Drawing.Point(140, 0);
            this.lbTitleTime.Name = "lbTitleTime";
            this.lbTitleTime.Size = new System.Drawing.Size(100, 20);
            this.lbTitleTime.Text = "lbTitleTime";
            this.lbTitleTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // FormPOS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 486);
            this.Controls.Add(this.lbTitleTime);
            this.Controls.Add(this.btWiederholung);
            this.Controls.Add(this.btWechsel3);
            this.Controls.Add(this.btWechsel2);
            this.Controls.Add(this.btWechsel1);
            this.Controls.Add(this.btWechselButton);
            this.Controls.Add(this.btWechsel);
            this.Controls.Add(this.btm3);
            this.Controls.Add(this.btEnde);
            this.Controls.Add(this.btAnfang);
            this.Controls.Add(this.btMNext);
            this.Controls.Add(this.btMPrev);
            this.Controls.Add(this.btLoeschen);
            this.Controls.Add(this.btMenu);
            this.Controls.Add(this.tbMenge);
            this.Controls.Add(this.lbPrev1_6);
            this.Controls.Add(this.lbPrev2_6);
            this.Controls.Add(this.lbPrev3_6);
            this.Controls.Add(this.lbCol6);
            this.Controls.Add(this.tbStueck);
            this.Controls.Add(this.tbQuerschnitt2);
            this.Controls.Add(this.tbQuerschnitt1);
            this.Controls.Add(this.lbTitle2);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.lbCol5);
            this.Controls.Add(this.lbCol4);
            this.Controls.Add(this.lbCol3);
            this.Controls.Add(this.lbCol2);
            this.Controls.Add(this.lbCol1);
            this.Controls.Add(this.lbPrev3_5);
            this.Controls.Add(this.lbPrev3_4);
            this.Controls.Add(this.lbPrev3_3);
            this.Controls.Add(this.lbPrev3_2);
            this.Controls.Add(this.lbPrev3_1);
            this.Controls.Add(this.lbPrev2_5);
            this.Controls.Add(this.lbPrev2_4);
            this.Controls.Add(this.lbPrev2_3);
            this.Controls.Add(this.lbPrev2_2);
            this.Controls.Add(this.lbPrev2_1);
            this.Controls.Add(this.lbPrev1_5);
            this.Controls.Add(this.lbPrev1_4);
            this.Controls.Add(this.lbPrev1_3);
            this.Controls.Add(this.lbPrev1_2);
            this.Controls.Add(this.lbPrev1_1);
            this.Controls.Add(this.tbStaerke);
            this.Controls.Add(this.tbLaenge);
            this.Controls.Add(this.tbtk_QualitaetID);
            this.Controls.Add(this.tbBreite);
            this.Controls.Add(this.tbNr);
            this.KeyPreview = true;
            this.Name = "FormPOS";
            this.Text = "Mobile - Schnittholz";
            this.Controls.SetChildIndex(this.btEnter, 0);
            this.Controls.SetChildIndex(this.tbNr, 0);
            this.Controls.SetChildIndex(this.tbBreite, 0);
            this.Controls.SetChildIndex(this.tbtk_QualitaetID, 0);
            this.Controls.SetChildIndex(this.tbLaenge, 0);
            this.Controls.SetChildIndex(this.tbStaerke, 0);
            this.Controls.SetChildIndex(this.lbPrev1_1, 0);
            this.Controls.SetChildIndex(this.lbPrev1_2, 0);
            this.Controls.SetChildIndex(this.lbPrev1_3, 0);
            this.Controls.SetChildIndex(this.lbPrev1_4, 0);
            this.Controls.SetChildIndex(this.lbPrev1_5, 0);
            this.Controls.SetChildIndex(this.lbPrev2_1, 0);
            this.Controls.SetChildIndex(this.lbPrev2_2, 0);
            this.Controls.SetChildIndex(this.lbPrev2_3, 0);
            this.Controls.SetChildIndex(this.lbPrev2_4, 0);
            this.Controls.SetChildIndex(this.lbPrev2_5, 0);
            this.Controls.SetChildIndex(this.lbPrev3_1, 0);
            this.Controls.SetChildIndex(this.lbPrev3_2, 0);
            this.Controls.SetChildIndex(this.lbPrev3_3, 0);
            this.Controls.SetChildIndex(this.lbPrev3_4, 0);
            this.Controls.SetChildIndex(this.lbPrev3_5, 0);
            this.Controls.SetChildIndex(this.lbCol1, 0);
            this.Controls.SetChildIndex(this.lbCol2, 0);
            this.Controls.SetChildIndex(this.lbCol3, 0);
            this.Controls.SetChildIndex(this.lbCol4, 0);
            this.Controls.SetChildIndex(this.lbCol5, 0);
            this.Controls.SetChildIndex(this.lbTitle, 0);
            this.Controls.SetChildIndex(this.lbTitle2, 0);
            this.Controls.SetChildIndex(this.tbQuerschnitt1, 0);
            this.Controls.SetChildIndex(this.tbQuerschnitt2, 0);
            this.Controls.SetChildIndex(this.tbStueck, 0);
            this.Controls.SetChildIndex(this.lbCol6, 0);
            this.Controls.SetChildIndex(this.lbPrev3_6, 0);
            this.Controls.SetChildIndex(this.lbPrev2_6, 0);
            this.Controls.SetChildIndex(this.lbPrev1_6, 0);
            this.Controls.SetChildIndex(this.tbMenge, 0);
            this.Controls.SetChildIndex(this.btMenu, 0);
            this.Controls.SetChildIndex(this.btLoeschen, 0);
            this.Controls.SetChildIndex(this.btMPrev, 0);
            this.Controls.SetChildIndex(this.btMNext, 0);
            this.Controls.SetChildIndex(this.btAnfang, 0);
            this.Controls.SetChildIndex(this.btEnde, 0);
            this.Controls.SetChildIndex(this.btm3, 0);
            this.Controls.SetChildIndex(this.btWechsel, 0);
            this.Controls.SetChildIndex(this.btWechselButton, 0);
            this.Controls.SetChildIndex(this.btWechsel1, 0);
            this.Controls.SetChildIndex(this.btWechsel2, 0);
            this.Controls.SetChildIndex(this.btWechsel3, 0);
            this.Controls.SetChildIndex(this.btWiederholung, 0);
            this.Controls.SetChildIndex(this.lbTitleTime, 0);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Creates the controls, binds the entry boxes to dsPOS, applies fonts and prepares the
        /// timers. Per-mode layout and loading of the records wait for InitDialog. Errors while
        /// binding are logged and not rethrown, so the form is still created.
        /// </summary>
        public FormPOS()
        {
            // Starting true makes the first InitDialog call do the full load, not the focus-only
            // path.
            m_bInitDialog = true;

            InitializeComponent();

            // Dataset is the shared dsPOS, so every cursor move in this class also moves that
            // application-wide dataset.
            Dataset = myGlobals.theApp.dsPOS;

            // Title row: lbTitle takes 200 px, the clock the last 40 px of the 240 px width, and
            // lbTitle2 the whole second row at y 20.
            lbTitle.Bounds = new Rectangle(0, 0, 200, 20);

            lbTitleTime.Bounds = new Rectangle(200, 0, 40, 20);

            lbTitle2.Bounds = new Rectangle(0, 20, 240, 20);

            // All labels and entry boxes use the shared myGlobals.myFont; the buttons keep their
            // own.
            lbTitle.Font = myGlobals.myFont;
            lbTitleTime.Font = myGlobals.myFont;
            lbTitle2.Font = myGlobals.myFont;

            lbCol1.Font = myGlobals.myFont;
            lbCol2.Font = myGlobals.myFont;
            lbCol3.Font = myGlobals.myFont;
            lbCol4.Font = myGlobals.myFont;
            lbCol5.Font = myGlobals.myFont;
            lbCol6.Font = myGlobals.myFont;

            lbPrev1_1.Font = myGlobals.myFont;
            lbPrev1_2.Font = myGlobals.myFont;
            lbPrev1_3.Font = myGlobals.myFont;
            lbPrev1_4.Font = myGlobals.myFont;
            lbPrev1_5.Font = myGlobals.myFont;
            lbPrev1_6.Font = myGlobals.myFont;

            lbPrev2_1.Font = myGlobals.myFont;
            lbPrev2_2.Font = myGlobals.myFont;
            lbPrev2_3.Font = myGlobals.myFont;
            lbPrev2_4.Font = myGlobals.myFont;
            lbPrev2_5.Font = myGlobals.myFont;
            lbPrev2_6.Font = myGlobals.myFont;

            lbPrev3_1.Font = myGlobals.myFont;
            lbPrev3_2.Font = myGlobals.myFont;
            lbPrev3_3.Font = myGlobals.myFont;
            lbPrev3_4.Font = myGlobals.myFont;
            lbPrev3_5.Font = myGlobals.myFont;
            lbPrev3_6.Font = myGlobals.myFont;

            tbNr.Font = myGlobals.myFont;
            tbStaerke.Font = myGlobals.myFont;
            tbLaenge.Font = myGlobals.myFont;
            tbtk_QualitaetID.Font = myGlobals.myFont;
            tbBreite.Font = myGlobals.myFont;
            tbQuerschnitt1.Font = myGlobals.myFont;
            tbQuerschnitt2.Font = myGlobals.myFont;
            tbStueck.Font = myGlobals.myFont;
            tbMenge.Font = myGlobals.myFont;

            try
            {
                // Binds each box to its dsPOS field and on-screen keyboard. Only
                // tk_EinzelqualitaetID gets the quality keyboard, whose pages
                // FillBOOK_EinzelQualitaet sets up; all other boxes get the numeric one.
                tbNr.SetProperties(Dataset.Field("Nr"),                 15, myKeyboards.keyb_POS_num, null, null);
                tbStaerke.SetProperties(Dataset.Field("Staerke_Temp"),   9, myKeyboards.keyb_POS_num, null, null);
                tbLaenge.SetProperties(Dataset.Field("Laenge_Temp"),    11, myKeyboards.keyb_POS_num, null, null);
                tbtk_QualitaetID.SetProperties(Dataset.Field("tk_EinzelqualitaetID"), 11, myKeyboards.keyb_POS_einzelqualitaet, null, null);
                tbBreite.SetProperties(Dataset.Field("Breite_Temp"),     9, myKeyboards.keyb_POS_num, null, null);
                tbQuerschnitt1.SetProperties(Dataset.Field("Querschnitt1"), 2, myKeyboards.keyb_POS_num, null, null);
                tbQuerschnitt2.SetProperties(Dataset.Field("Querschnitt2"), 2, myKeyboards.keyb_POS_num, null, null);
                tbStueck.SetProperties(Dataset.Field("Stueck"),         10, myKeyboards.keyb_POS_num, null, null);
                tbMenge.SetProperties(Dataset.Field("Menge"),            4, myKeyboards.keyb_POS_num, null, null);

                // The numeric keyboard is both the form's default and the one active at start.
                ActKeyboard = Keyboard = myKeyboards.keyb_POS_num;

                ClearFields();
            }
            catch (Exception ex) { myGlobals.theApp.WriteToLogFile(this.ToString() + " Konstruktor ", ex); }

            // Nr cannot be typed; only SetFields sets it, so numbering always continues from the
            // last record.
            tbNr.Enabled = false;

            // Both timers start off. timer1 runs only after MyCalc starts it and timer2 only from
            // InitDialog. With 10000 ms the hh:mm clock lags the real minute by at most ten
            // seconds.
            timer1.Enabled = false;
            timer1.Interval = 50;
            timer2.Enabled = false;
            timer2.Interval = 10000;
        }

        /// <summary>
        /// Also called by btWechsel1..3_Click after they change the package globals. On the full
        /// path it reloads parameters and the quality list, builds both titles and the column
        /// layout for the mode, and queries the records. It then puts the cursor on a new record
        /// after the last one and refreshes previews, prefill, focus and page setup.
        /// </summary>
        public override void InitDialog()
        {
            // The base class runs first, before this form's own setup.
            base.InitDialog();

            // Short path: focus returns to the remembered box, and nothing is reloaded or moved.
            if (!m_bInitDialog)
            {
                m_bInitDialog = true;
                // m_ActTextBoxDb is dropped after use so that a later short call does not focus a
                // stale box.
                if (m_ActTextBoxDb != null)
                {
                    m_ActTextBoxDb.Focus();
                }
                m_ActTextBoxDb = null;
                return;
            }

            // Calling the tick handler directly shows the time at once, not after the first 10 s
            // interval.
            lbTitleTime.Text = "";
            timer2.Enabled = true;
            timer2_Tick(null, null);

            // Reset so that btWiederholung does nothing until SetPrev or a save provides a width
            // from this package.
            m_WiederhBreite = 0;
            //------------------------------------------------------------------ PARAMETER
            PARAMETER.FillParameter(myGlobals.pk_IDFile);

            // Reloads the quality lookup arrays and keyboard page count on every full InitDialog,
            // so qualities added meanwhile are offered.
            FillBOOK_EinzelQualitaet();

            //------------------------------------------------------------------ lbTitle
            try
            {
                // Only the first dsAUFMASS record of the file feeds the title. An empty AuftragsNr
                // shows as a single space, so the title always has three parts separated by bars.
                string strSQL = "SELECT * FROM " + myGlobals.theApp.dsAUFMASS.TableName + " WHERE pk_IDFile = " + myGlobals.pk_IDFile.ToString();

                myGlobals.theApp.dsAUFMASS.ExecSql(strSQL);

                myGlobals.theApp.dsAUFMASS.MoveFirst();

                lbTitle.Text = "";
                lbTitle.Text += myGlobals.theApp.dsAUFMASS.Load("KundenKuerzel").strVal;

                lbTitle.Text += " | " + myGlobals.theApp.dsAUFMASS.Load("AufmassNr").lVal;
                lbTitle.Text += " | " + (myGlobals.theApp.dsAUFMASS.Load("AuftragsNr").IsEmpty ? " " : myGlobals.theApp.dsAUFMASS.Load("AuftragsNr").strVal);
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 1 ", ex);
            }

            // Each mode branch below fills this query; for an Erfassungsart outside 1 to 6 it
            // stays empty.
            string strSQLMySelect = "";

            // Columns 3 to 6 start hidden in the header and all preview rows. Each mode branch
            // shows only the columns it uses, and mode 5 shows none of them.
            lbCol3.Visible = lbCol4.Visible = lbCol5.Visible = lbCol6.Visible = false;

            lbPrev3_3.Visible = lbPrev3_4.Visible = lbPrev3_5.Visible = lbPrev3_6.Visible = false;
            lbPrev2_3.Visible = lbPrev2_4.Visible = lbPrev2_5.Visible = lbPrev2_6.Visible = false;
            lbPrev1_3.Visible = lbPrev1_4.Visible = lbPrev1_5.Visible = lbPrev1_6.Visible = false;
            

            //------------------------------------------------------------------ jede Erfassungsart
            if (myGlobals.Erfassungsart == 1)
            {
                // Mode 1, a package without blocks: with single quality on, five columns Nr,
                // thickness, length, quality and width; without it, four columns, and the quality
                // box is not placed.
                if (PARAMETER.QualitaetEinzel == "J")
                {
                    // Grid geometry shared by all modes: headers at y 40 with height 34 for two
                    // text lines, preview rows 3, 2 and 1 at y 74, 91 and 108 with height 17, and
                    // the entry row at y 125. Columns start at x 0, 45, 80, 115 and 150, so Nr is
                    // 45 px wide, the middle columns 35 px and the width column 55 px.
                    lbCol1.Bounds = new Rectangle(0,   40,  45, 34);
                    lbCol2.Bounds = new Rectangle(45,  40,  35, 34);
                    lbCol3.Bounds = new Rectangle(80,  40,  35, 34);
                    lbCol4.Bounds = new Rectangle(115, 40,  35, 34);
                    lbCol5.Bounds = new Rectangle(150, 40,  55, 34);

                    lbPrev3_1.Bounds = new Rectangle(0,   74,  45, 17);
                    lbPrev3_2.Bounds = new Rectangle(45,  74,  35, 17);
                    lbPrev3_3.Bounds = new Rectangle(80,  74,  35, 17);
                    lbPrev3_4.Bounds = new Rectangle(115, 74,  35, 17);
                    lbPrev3_5.Bounds = new Rectangle(150, 74,  55, 17);

                    lbPrev2_1.Bounds = new Rectangle(0,  91,  45, 17);
                    lbPrev2_2.Bounds = new Rectangle(45, 91,  35, 17);
                    lbPrev2_3.Bounds = new Rectangle(80, 91,  35, 17);
                    lbPrev2_4.Bounds = new Rectangle(115,91,  35, 17);
                    lbPrev2_5.Bounds = new Rectangle(150,91,  55, 17);

                    lbPrev1_1.Bounds = new Rectangle(0,   108, 45, 17);
                    lbPrev1_2.Bounds = new Rectangle(45,  108, 35, 17);
                    lbPrev1_3.Bounds = new Rectangle(80,  108, 35, 17);
                    lbPrev1_4.Bounds = new Rectangle(115, 108, 35, 17);
                    lbPrev1_5.Bounds = new Rectangle(150, 108, 55, 17);

                    tbNr.Bounds =         new Rectangle(0,    125, 45, 17);
                    tbStaerke.Bounds =    new Rectangle(45,   125, 35, 17);
                    tbLaenge.Bounds =     new Rectangle(80,   125, 35, 17);
                    tbtk_QualitaetID.Bounds = new Rectangle(115, 125, 35, 17);
                    tbBreite.Bounds =     new Rectangle(150,  125, 55, 17);

                    // Column 5 is only shown when the quality column pushes the width into it.
                    lbCol3.Visible = lbCol4.Visible = lbCol5.Visible = true;

                    lbPrev3_3.Visible = lbPrev3_4.Visible = lbPrev3_5.Visible = true;
                    lbPrev2_3.Visible = lbPrev2_4.Visible = lbPrev2_5.Visible = true;
                    lbPrev1_3.Visible = lbPrev1_4.Visible = lbPrev1_5.Visible = true;
                }
                else
                {
                    lbCol1.Bounds = new Rectangle(0,   40,  45, 34);
                    lbCol2.Bounds = new Rectangle(45,  40,  35, 34);
                    lbCol3.Bounds = new Rectangle(80,  40,  35, 34);
                    lbCol4.Bounds = new Rectangle(115, 40,  55, 34);

                    lbPrev3_1.Bounds = new Rectangle(0,   74,  45, 17);
                    lbPrev3_2.Bounds = new Rectangle(45,  74,  35, 17);
                    lbPrev3_3.Bounds = new Rectangle(80,  74,  35, 17);
                    lbPrev3_4.Bounds = new Rectangle(115, 74,  55, 17);

                    lbPrev2_1.Bounds = new Rectangle(0,   91,  45, 17);
                    lbPrev2_2.Bounds = new Rectangle(45,  91,  35, 17);
                    lbPrev2_3.Bounds = new Rectangle(80,  91,  35, 17);
                    lbPrev2_4.Bounds = new Rectangle(115, 91,  55, 17);

                    lbPrev1_1.Bounds = new Rectangle(0,   108, 45, 17);
                    lbPrev1_2.Bounds = new Rectangle(45,  108, 35, 17);
                    lbPrev1_3.Bounds = new Rectangle(80,  108, 35, 17);
                    lbPrev1_4.Bounds = new Rectangle(115, 108, 55, 17);

                    tbNr.Bounds =         new Rectangle(0,   125,  45, 17);
                    tbStaerke.Bounds =    new Rectangle(45,  125,  35, 17);
                    tbLaenge.Bounds =     new Rectangle(80,  125,  35, 17);
                    tbBreite.Bounds =     new Rectangle(115, 125,  55, 17);

                    lbCol3.Visible = lbCol4.Visible = true;

                    lbPrev3_3.Visible = lbPrev3_4.Visible = true;
                    lbPrev2_3.Visible = lbPrev2_4.Visible = true;
                    lbPrev1_3.Visible = lbPrev1_4.Visible = true;
                }

                // ResizeControl is applied after Bounds are set, to each control placed above; the
                // column-5 controls and the quality box only when single quality is on.
                ResizeControl(lbCol1);
                ResizeControl(lbCol2);
                ResizeControl(lbCol3);
                ResizeControl(lbCol4);

                ResizeControl(lbPrev3_1);
                ResizeControl(lbPrev3_2);
                ResizeControl(lbPrev3_3);
                ResizeControl(lbPrev3_4);

                ResizeControl(lbPrev2_1);
                ResizeControl(lbPrev2_2);
                ResizeControl(lbPrev2_3);
                ResizeControl(lbPrev2_4);

                ResizeControl(lbPrev1_1);
                ResizeControl(lbPrev1_2);
                ResizeControl(lbPrev1_3);
                ResizeControl(lbPrev1_4);

                ResizeControl(tbNr);
                ResizeControl(tbStaerke);
                ResizeControl(tbLaenge);
                ResizeControl(tbBreite);

                if (PARAMETER.QualitaetEinzel == "J")
                {
                    ResizeControl(lbCol5);

                    ResizeControl(lbPrev3_5);
                    ResizeControl(lbPrev2_5);
                    ResizeControl(lbPrev1_5);

                    ResizeControl(tbtk_QualitaetID);
                }

                //------------------------------------------------------------------ lbTitle2
                lbTitle2.Text = "P:" + myGlobals.pk_PaketNr[0].ToString() + "|B: " + "|H:" + GetHolzartKuerzelFromKopf(myGlobals.pk_IDFile, myGlobals.pk_PaketNr[0], 0) + "|Q:" + GetQualitaetKuerzelFromKopf(myGlobals.pk_IDFile, myGlobals.pk_PaketNr[0], 0);


                //------------------------------------------------------------------ lbColX
                if (PARAMETER.QualitaetEinzel == "J")
                {
                    // Header texts name the value in each column and the unit it is shown in; the
                    // quality column is QU.
                    lbCol1.Text = "Nr.";
                    lbCol3.Text = "L\u00c4\ncm";
                    lbCol4.Text = "QU";
                    lbCol5.Text = "BR\ncm";
                }
                else
                {
                    lbCol1.Text = "Nr.";
                    lbCol3.Text = "L\u00c4\ncm";
                    lbCol4.Text = "BR\ncm";
                }

                // The thickness header shows "10." when StaerkeEingabe is J, where the thickness
                // is stored as typed, and "mm" otherwise, where SaveDataset multiplies it by 10.
                if (PARAMETER.StaerkeEingabe == "J")
                {
                    lbCol2.Text = "ST\n10.";
                }
                else
                {
                    lbCol2.Text = "ST\nmm";
                }

                try
                {
                    // All records of the package, ordered by Nr so that the record order matches
                    // the numbering SetFields continues.
                    strSQLMySelect = "SELECT * FROM " + Dataset.TableName + " WHERE pk_IDFile = " + myGlobals.pk_IDFile.ToString() + " AND pk_PaketNr = " + myGlobals.pk_PaketNr[0].ToString() + " ORDER BY Nr ASC";
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 3 ", ex);
                }

            }

            // Modes 2 (one block) and 3 (parallel blocks) share layout and header texts and differ
            // in title and query.
            if ((myGlobals.Erfassungsart == 2) || (myGlobals.Erfassungsart == 3))
            {
                // Mode 3 starts at pair 0 of round 0 until the records read below move it on. Mode
                // 2 uses only pair 0, and zeroing PAR keeps the query loop below from adding other
                // pairs.
                if (myGlobals.Erfassungsart == 3)
                {
                    m_iPARPage = 0;
                    m_iPARLine = 0;
                }
                else
                {
                    myGlobals.PAR = 0;
                }


                // Same geometry and column choice as mode 1.
                if (PARAMETER.QualitaetEinzel == "J")
                {
                    lbCol1.Bounds = new Rectangle(0,   40,  45, 34);
                    lbCol2.Bounds = new Rectangle(45,  40,  35, 34);
                    lbCol3.Bounds = new Rectangle(80,  40,  35, 34);
                    lbCol4.Bounds = new Rectangle(115, 40,  35, 34);
                    lbCol5.Bounds = new Rectangle(150, 40,  55, 34);

                    lbPrev3_1.Bounds = new Rectangle(0,   74,  45, 17);
                    lbPrev3_2.Bounds = new Rectangle(45,  74,  35, 17);
                    lbPrev3_3.Bounds = new Rectangle(80,  74,  35, 17);
                    lbPrev3_4.Bounds = new Rectangle(115, 74,  35, 17);
                    lbPrev3_5.Bounds = new Rectangle(150, 74,  55, 17);

                    lbPrev2_1.Bounds = new Rectangle(0,  91,  45, 17);
                    lbPrev2_2.Bounds = new Rectangle(45, 91,  35, 17);
                    lbPrev2_3.Bounds = new Rectangle(80, 91,  35, 17);
                    lbPrev2_4.Bounds = new Rectangle(115,91,  35, 17);
                    lbPrev2_5.Bounds = new Rectangle(150,91,  55, 17);

                    lbPrev1_1.Bounds = new Rectangle(0,   108, 45, 17);
                    lbPrev1_2.Bounds = new Rectangle(45,  108, 35, 17);
                    lbPrev1_3.Bounds = new Rectangle(80,  108, 35, 17);
                    lbPrev1_4.Bounds = new Rectangle(115, 108, 35, 17);
                    lbPrev1_5.Bounds = new Rectangle(150, 108, 55, 17);

                    tbNr.Bounds =         new Rectangle(0,   125,  45, 17);
                    tbStaerke.Bounds =    new Rectangle(45,  125,  35, 17);
                    tbLaenge.Bounds =     new Rectangle(80,  125,  35, 17);
                    tbtk_QualitaetID.Bounds = new Rectangle(115, 125, 35, 17);
                    tbBreite.Bounds =     new Rectangle(150, 125,  55, 17);

                    lbCol3.Visible = lbCol4.Visible = lbCol5.Visible = true;

                    lbPrev3_3.Visible = lbPrev3_4.Visible = lbPrev3_5.Visible = true;
                    lbPrev2_3.Visible = lbPrev2_4.Visible = lbPrev2_5.Visible = true;
                    lbPrev1_3.Visible = lbPrev1_4.Visible = lbPrev1_5.Visible = true;
                }
                else
                {
                    lbCol1.Bounds = new Rectangle(0,   40,  45, 34);
                    lbCol2.Bounds = new Rectangle(45,  40,  35, 34);
                    lbCol3.Bounds = new Rectangle(80,  40,  35, 34);
                    lbCol4.Bounds = new Rectangle(115, 40,  55, 34);

                    lbPrev3_1.Bounds = new Rectangle(0,   74,  45, 17);
                    lbPrev3_2.Bounds = new Rectangle(45,  74,  35, 17);
                    lbPrev3_3.Bounds = new Rectangle(80,  74,  35, 17);
                    lbPrev3_4.Bounds = new Rectangle(115, 74,  55, 17);

                    lbPrev2_1.Bounds = new Rectangle(0,   91,  45, 17);
                    lbPrev2_2.Bounds = new Rectangle(45,  91,  35, 17);
                    lbPrev2_3.Bounds = new Rectangle(80,  91,  35, 17);
                    lbPrev2_4.Bounds = new Rectangle(115, 91,  55, 17);

                    lbPrev1_1.Bounds = new Rectangle(0,   108, 45, 17);
                    lbPrev1_2.Bounds = new Rectangle(45,  108, 35, 17);
                    lbPrev1_3.Bounds = new Rectangle(80,  108, 35, 17);
                    lbPrev1_4.Bounds = new Rectangle(115, 108, 55, 17);

                    tbNr.Bounds =         new Rectangle(0,   125,  45, 17);
                    tbStaerke.Bounds =    new Rectangle(45,  125,  35, 17);
                    tbLaenge.Bounds =     new Rectangle(80,  125,  35, 17);
                    tbBreite.Bounds =     new Rectangle(115, 125,  55, 17);

                    lbCol3.Visible = lbCol4.Visible = true;

                    lbPrev3_3.Visible = lbPrev3_4.Visible = true;
                    lbPrev2_3.Visible = lbPrev2_4.Visible = true;
                    lbPrev1_3.Visible = lbPrev1_4.Visible = true;
                }

                ResizeControl(lbCol1);
                ResizeControl(lbCol2);
                ResizeControl(lbCol3);
                ResizeControl(lbCol4);

                ResizeControl(lbPrev3_1);
                ResizeControl(lbPrev3_2);
                ResizeControl(lbPrev3_3);
                ResizeControl(lbPrev3_4);

                ResizeControl(lbPrev2_1);
                ResizeControl(lbPrev2_2);
                ResizeControl(lbPrev2_3);
                ResizeControl(lbPrev2_4);

                ResizeControl(lbPrev1_1);
                ResizeControl(lbPrev1_2);
                ResizeControl(lbPrev1_3);
                ResizeControl(lbPrev1_4);

                ResizeControl(tbNr);
                ResizeControl(tbStaerke);
                ResizeControl(tbLaenge);
                ResizeControl(tbBreite);

                if (PARAMETER.QualitaetEinzel == "J")
                {
                    ResizeControl(lbCol5);

                    ResizeControl(lbPrev3_5);
                    ResizeControl(lbPrev2_5);
                    ResizeControl(lbPrev1_5);

                    ResizeControl(tbtk_QualitaetID);
                }

                // Mode 2 reads wood type and quality from the header record of the block.
                if (myGlobals.Erfassungsart == 2)
                {
                    lbTitle2.Text = "P:" + myGlobals.pk_PaketNr[0].ToString() + "|B:" + myGlobals.pk_BlockNr[0].ToString() + "|H:" + GetHolzartKuerzelFromKopf(myGlobals.pk_IDFile, myGlobals.pk_PaketNr[0], myGlobals.pk_BlockNr[0]) + "|Q:" + GetQualitaetKuerzelFromKopf(myGlobals.pk_IDFile, myGlobals.pk_PaketNr[0], myGlobals.pk_BlockNr[0]);
                }
                if (myGlobals.Erfassungsart == 3)
                {
                    // Mode 3 takes wood type and quality from the arrays filled for the parallel
                    // pairs instead of querying the header table. This is the label for pair 0;
                    // the records read below, MoveNext and MovePrev rewrite it as the pair changes.
                    lbTitle2.Text = "P:" + myGlobals.pk_PaketNr[0].ToString() + "|B:" + myGlobals.pk_BlockNr[0].ToString() + "|H:" + myGlobals.HolzartKuerzel[0] + "|Q:" + myGlobals.QualitaetKuerzel[0];
                }

                if (PARAMETER.QualitaetEinzel == "J")
                {
                    lbCol1.Text = "Nr.";
                    lbCol3.Text = "L\u00c4\ncm";
                    lbCol4.Text = "QU";
                    lbCol5.Text = "BR\ncm";
                }
                else
                {
                    lbCol1.Text = "Nr.";
                    lbCol3.Text = "L\u00c4\ncm";
                    lbCol4.Text = "BR\ncm";
                }

                if (PARAMETER.StaerkeEingabe == "J")
                {
                    lbCol2.Text = "ST\n10.";
                }
                else
                {
                    lbCol2.Text = "ST\nmm";
                }

                try
                {
                    // One condition per pair, OR-joined. With PAR 3 the query covers pair 0 plus
                    // two OR clauses for pairs 1 and 2. With PAR 1 or less, as in mode 2, only
                    // pair 0 remains.
                    strSQLMySelect = "SELECT * FROM " + Dataset.TableName + " WHERE (pk_IDFile = " + myGlobals.pk_IDFile.ToString() + " AND pk_PaketNr = " + myGlobals.pk_PaketNr[0].ToString() + " AND pk_BlockNr = " + myGlobals.pk_BlockNr[0].ToString() + ")";

                    for (int i = 1; i < myGlobals.PAR; i++)
                    {
                        strSQLMySelect = strSQLMySelect + " OR (pk_IDFile = " + myGlobals.pk_IDFile.ToString() + " AND pk_PaketNr = " + myGlobals.pk_PaketNr[i].ToString() + " AND pk_BlockNr = " + myGlobals.pk_BlockNr[i].ToString() + ")";
                    }

                    strSQLMySelect = strSQLMySelect + " ORDER BY Nr ASC";
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 4 ", ex);
                }
            }

            // Mode 4, cross sections: Nr, optional quality, Querschnitt1, Querschnitt2, length and
            // piece count, all 35 px wide after Nr. That gives six columns with quality and five
            // without.
            if (myGlobals.Erfassungsart == 4)
            {
                if (PARAMETER.QualitaetEinzel == "J")
                {
                    lbCol1.Bounds = new Rectangle(0,   40,  45, 34);
                    lbCol2.Bounds = new Rectangle(45,  40,  35, 34);
                    lbCol3.Bounds = new Rectangle(80,  40,  35, 34);
                    lbCol4.Bounds = new Rectangle(115, 40,  35, 34);
                    lbCol5.Bounds = new Rectangle(150, 40,  35, 34);
                    lbCol6.Bounds = new Rectangle(185, 40,  35, 34);

                    lbPrev3_1.Bounds = new Rectangle(0,   74,  45, 17);
                    lbPrev3_2.Bounds = new Rectangle(45,  74,  35, 17);
                    lbPrev3_3.Bounds = new Rectangle(80,  74,  35, 17);
                    lbPrev3_4.Bounds = new Rectangle(115, 74,  35, 17);
                    lbPrev3_5.Bounds = new Rectangle(150, 74,  35, 17);
                    lbPrev3_6.Bounds = new Rectangle(185, 74,  35, 17);

                    lbPrev2_1.Bounds = new Rectangle(0,   91,  45, 17);
                    lbPrev2_2.Bounds = new Rectangle(45,  91,  35, 17);
                    lbPrev2_3.Bounds = new Rectangle(80,  91,  35, 17);
                    lbPrev2_4.Bounds = new Rectangle(115, 91,  35, 17);
                    lbPrev2_5.Bounds = new Rectangle(150, 91,  35, 17);
                    lbPrev2_6.Bounds = new Rectangle(185, 91,  35, 17);

                    lbPrev1_1.Bounds = new Rectangle(0,   108, 45, 17);
                    lbPrev1_2.Bounds = new Rectangle(45,  108, 35, 17);
                    lbPrev1_3.Bounds = new Rectangle(80,  108, 35, 17);
                    lbPrev1_4.Bounds = new Rectangle(115, 108, 35, 17);
                    lbPrev1_5.Bounds = new Rectangle(150, 108, 35, 17);
                    lbPrev1_6.Bounds = new Rectangle(185, 108, 35, 17);

                    tbNr.Bounds =          new Rectangle(0,   125, 45, 17);
                    // The quality box moves to column 2 here, before the cross sections, unlike
                    // the other modes where it follows the length.
                    tbtk_QualitaetID.Bounds = new Rectangle(45,  125, 35, 17);
                    tbQuerschnitt1.Bounds =new Rectangle(80,  125, 35, 17);
                    tbQuerschnitt2.Bounds =new Rectangle(115, 125, 35, 17);
                    tbLaenge.Bounds =      new Rectangle(150, 125, 35, 17);
                    tbStueck.Bounds =      new Rectangle(185, 125, 35, 17);

                    lbCol3.Visible = lbCol4.Visible = lbCol5.Visible = lbCol6.Visible = true;

                    lbPrev3_3.Visible = lbPrev3_4.Visible = lbPrev3_5.Visible = lbPrev3_6.Visible = true;
                    lbPrev2_3.Visible = lbPrev2_4.Visible = lbPrev2_5.Visible = lbPrev2_6.Visible = true;
                    lbPrev1_3.Visible = lbPrev1_4.Visible = lbPrev1_5.Visible = lbPrev1_6.Visible = true;
                }
                else
                {
                    lbCol1.Bounds = new Rectangle(0,   40,  45, 34);
                    lbCol2.Bounds = new Rectangle(45,  40,  35, 34);
                    lbCol3.Bounds = new Rectangle(80,  40,  35, 34);
                    lbCol4.Bounds = new Rectangle(115, 40,  35, 34);
                    lbCol5.Bounds = new Rectangle(150, 40,  35, 34);

                    lbPrev3_1.Bounds = new Rectangle(0,   74,  45, 17);
                    lbPrev3_2.Bounds = new Rectangle(45,  74,  35, 17);
                    lbPrev3_3.Bounds = new Rectangle(80,  74,  35, 17);
                    lbPrev3_4.Bounds = new Rectangle(115, 74,  35, 17);
                    lbPrev3_5.Bounds = new Rectangle(150, 74,  35, 17);

                    lbPrev2_1.Bounds = new Rectangle(0,   91,  45, 17);
                    lbPrev2_2.Bounds = new Rectangle(45,  91,  35, 17);
                    lbPrev2_3.Bounds = new Rectangle(80,  91,  35, 17);
                    lbPrev2_4.Bounds = new Rectangle(115, 91,  35, 17);
                    lbPrev2_5.Bounds = new Rectangle(150, 91,  35, 17);

                    lbPrev1_1.Bounds = new Rectangle(0,   108, 45, 17);
                    lbPrev1_2.Bounds = new Rectangle(45,  108, 35, 17);
                    lbPrev1_3.Bounds = new Rectangle(80,  108, 35, 17);
                    lbPrev1_4.Bounds = new Rectangle(115, 108, 35, 17);
                    lbPrev1_5.Bounds = new Rectangle(150, 108, 35, 17);

                    tbNr.Bounds =          new Rectangle(0,    125, 45, 17);
                    tbQuerschnitt1.Bounds =new Rectangle(45,   125, 35, 17);
                    tbQuerschnitt2.Bounds =new Rectangle(80,   125, 35, 17);
                    tbLaenge.Bounds =      new Rectangle(115,  125, 35, 17);
                    tbStueck.Bounds =      new Rectangle(150,  125, 35, 17);

                    lbCol3.Visible = lbCol4.Visible = lbCol5.Visible = true;

                    lbPrev3_3.Visible = lbPrev3_4.Visible = lbPrev3_5.Visible = true;
                    lbPrev2_3.Visible = lbPrev2_4.Visible = lbPrev2_5.Visible = true;
                    lbPrev1_3.Visible = lbPrev1_4.Visible = lbPrev1_5.Visible = true;
                }

                ResizeControl(lbCol1);
                ResizeControl(lbCol2);
                ResizeControl(lbCol3);
                ResizeControl(lbCol4);
                ResizeControl(lbCol5);

                ResizeControl(lbPrev3_1);
                ResizeControl(lbPrev3_2);
                ResizeControl(lbPrev3_3);
                ResizeControl(lbPrev3_4);
                ResizeControl(lbPrev3_5);

                ResizeControl(lbPrev2_1);
                ResizeControl(lbPrev2_2);
                ResizeControl(lbPrev2_3);
                ResizeControl(lbPrev2_4);
                ResizeControl(lbPrev2_5);

                ResizeControl(lbPrev1_1);
                ResizeControl(lbPrev1_2);
                ResizeControl(lbPrev1_3);
                ResizeControl(lbPrev1_4);
                ResizeControl(lbPrev1_5);

                ResizeControl(tbNr);
                ResizeControl(tbQuerschnitt1);
                ResizeControl(tbQuerschnitt2);
                ResizeControl(tbLaenge);
                ResizeControl(tbStueck);

                if (PARAMETER.QualitaetEinzel == "J")
                {
                    ResizeControl(lbCol6);

                    ResizeControl(lbPrev3_6);
                    ResizeControl(lbPrev2_6);
                    ResizeControl(lbPrev1_6);

                    ResizeControl(tbtk_QualitaetID);
                }

                //------------------------------------------------------------------ lbTitle2
                lbTitle2.Text = "P:" + myGlobals.pk_PaketNr[0].ToString() + "|B: " + "|H:" + GetHolzartKuerzelFromKopf(myGlobals.pk_IDFile, myGlobals.pk_PaketNr[0], 0) + "|Q:" + GetQualitaetKuerzelFromKopf(myGlobals.pk_IDFile, myGlobals.pk_PaketNr[0], 0);

                //------------------------------------------------------------------ lbColX
                if (PARAMETER.QualitaetEinzel == "J")
                {
                    // Headers in the order of the entry row; with single quality on, everything
                    // shifts one column right.
                    lbCol1.Text = "Nr.";
                    lbCol2.Text = "QU";
                    lbCol3.Text = "Q.1\nmm";
                    lbCol4.Text = "Q.2\nmm";
                    lbCol5.Text = "L\u00c4\ncm";
                    lbCol6.Text = "STK";
                }
                else
                {
                    lbCol1.Text = "Nr.";
                    lbCol2.Text = "Q.1\nmm";
                    lbCol3.Text = "Q.2\nmm";
                    lbCol4.Text = "L\u00c4\ncm";
                    lbCol5.Text = "STK";
                }

                try
                {
                    strSQLMySelect = "SELECT * FROM " + Dataset.TableName + " WHERE pk_IDFile = " + myGlobals.pk_IDFile.ToString() + " AND pk_PaketNr = " + myGlobals.pk_PaketNr[0].ToString() + " ORDER BY Nr ASC";
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 5 ", ex);
                }
            }

            // Mode 5: only Nr and the quantity Menge, in two columns 45 and 55 px wide, with no
            // width or quality columns.
            if (myGlobals.Erfassungsart == 5)
            {

                lbCol1.Bounds = new Rectangle(0,   40,  45, 34);
                lbCol2.Bounds = new Rectangle(45,  40,  55, 34);

                lbPrev3_1.Bounds = new Rectangle(0,   74,  45, 17);
                lbPrev3_2.Bounds = new Rectangle(45,  74,  55, 17);

                lbPrev2_1.Bounds = new Rectangle(0,   91,  45, 17);
                lbPrev2_2.Bounds = new Rectangle(45,  91,  55, 17);

                lbPrev1_1.Bounds = new Rectangle(0,   108, 45, 17);
                lbPrev1_2.Bounds = new Rectangle(45,  108, 55, 17);

                tbNr.Bounds =         new Rectangle(0,   125,  45, 17);
                tbMenge.Bounds =      new Rectangle(45,  125,  55, 17);

                ResizeControl(lbCol1);
                ResizeControl(lbCol2);

                ResizeControl(lbPrev3_1);
                ResizeControl(lbPrev3_2);

                ResizeControl(lbPrev2_1);
                ResizeControl(lbPrev2_2);

                ResizeControl(lbPrev1_1);
                ResizeControl(lbPrev1_2);

                ResizeControl(tbNr);
                ResizeControl(tbMenge);

                //------------------------------------------------------------------ lbTitle2
                lbTitle2.Text = "P:" + myGlobals.pk_PaketNr[0].ToString() + "|B: " + "|H:" + GetHolzartKuerzelFromKopf(myGlobals.pk_IDFile, myGlobals.pk_PaketNr[0], 0) + "|Q:" + GetQualitaetKuerzelFromKopf(myGlobals.pk_IDFile, myGlobals.pk_PaketNr[0], 0);

                //------------------------------------------------------------------ lbColX
                lbCol1.Text = "POS";
                // The quantity column is headed m3 because SaveDataset stores Menge directly as
                // the volume.
                lbCol2.Text = "m3";


                try
                {
                    strSQLMySelect = "SELECT * FROM " + Dataset.TableName + " WHERE pk_IDFile = " + myGlobals.pk_IDFile.ToString() + " AND pk_PaketNr = " + myGlobals.pk_PaketNr[0].ToString() + " ORDER BY Nr ASC";
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 6 ", ex);
                }
            }

            // Mode 6: like mode 1 plus a 30 px piece count column at the end, with length and
            // width typed and shown in metres.
            if (myGlobals.Erfassungsart == 6)
            {
                if (PARAMETER.QualitaetEinzel == "J")
                {
                    lbCol1.Bounds = new Rectangle(0,   40,  45, 34);
                    lbCol2.Bounds = new Rectangle(45,  40,  35, 34);
                    lbCol3.Bounds = new Rectangle(80,  40,  35, 34);
                    lbCol4.Bounds = new Rectangle(115, 40,  35, 34);
                    lbCol5.Bounds = new Rectangle(150, 40,  55, 34);
                    lbCol6.Bounds = new Rectangle(205, 40,  30, 34);

                    lbPrev3_1.Bounds = new Rectangle(0,   74,  45, 17);
                    lbPrev3_2.Bounds = new Rectangle(45,  74,  35, 17);
                    lbPrev3_3.Bounds = new Rectangle(80,  74,  35, 17);
                    lbPrev3_4.Bounds = new Rectangle(115, 74,  35, 17);
                    lbPrev3_5.Bounds = new Rectangle(150, 74,  55, 17);
                    lbPrev3_6.Bounds = new Rectangle(205, 74,  30, 17);

                    lbPrev2_1.Bounds = new Rectangle(0,  91,  45, 17);
                    lbPrev2_2.Bounds = new Rectangle(45, 91,  35, 17);
                    lbPrev2_3.Bounds = new Rectangle(80, 91,  35, 17);
                    lbPrev2_4.Bounds = new Rectangle(115,91,  35, 17);
                    lbPrev2_5.Bounds = new Rectangle(150,91,  55, 17);
                    lbPrev2_6.Bounds = new Rectangle(205,91,  30, 17);

                    lbPrev1_1.Bounds = new Rectangle(0,   108, 45, 17);
                    lbPrev1_2.Bounds = new Rectangle(45,  108, 35, 17);
                    lbPrev1_3.Bounds = new Rectangle(80,  108, 35, 17);
                    lbPrev1_4.Bounds = new Rectangle(115, 108, 35, 17);
                    lbPrev1_5.Bounds = new Rectangle(150, 108, 55, 17);
                    lbPrev1_6.Bounds = new Rectangle(205, 108, 30, 17);

                    tbNr.Bounds =         new Rectangle(0,   125,  45, 17);
                    tbStaerke.Bounds =    new Rectangle(45,  125,  35, 17);
                    tbLaenge.Bounds =     new Rectangle(80,  125,  35, 17);
                    tbtk_QualitaetID.Bounds = new Rectangle(115, 125, 35, 17);
                    tbBreite.Bounds =     new Rectangle(150, 125,  55, 17);
                    tbStueck.Bounds =     new Rectangle(205, 125,  30, 17);

                    lbCol3.Visible = lbCol4.Visible = lbCol5.Visible = lbCol6.Visible = true;

                    lbPrev3_3.Visible = lbPrev3_4.Visible = lbPrev3_5.Visible = lbPrev3_6.Visible = true;
                    lbPrev2_3.Visible = lbPrev2_4.Visible = lbPrev2_5.Visible = lbPrev2_6.Visible = true;
                    lbPrev1_3.Visible = lbPrev1_4.Visible = lbPrev1_5.Visible = lbPrev1_6.Visible = true;
                }
                else
                {
                    lbCol1.Bounds = new Rectangle(0,   40,  45, 34);
                    lbCol2.Bounds = new Rectangle(45,  40,  35, 34);
                    lbCol3.Bounds = new Rectangle(80,  40,  35, 34);
                    lbCol4.Bounds = new Rectangle(115, 40,  55, 34);
                    lbCol5.Bounds = new Rectangle(170, 40,  30, 34);

                    lbPrev3_1.Bounds = new Rectangle(0,   74,  45, 17);
                    lbPrev3_2.Bounds = new Rectangle(45,  74,  35, 17);
                    lbPrev3_3.Bounds = new Rectangle(80,  74,  35, 17);
                    lbPrev3_4.Bounds = new Rectangle(115, 74,  55, 17);
                    lbPrev3_5.Bounds = new Rectangle(170, 74,  30, 17);

                    lbPrev2_1.Bounds = new Rectangle(0,   91,  45, 17);
                    lbPrev2_2.Bounds = new Rectangle(45,  91,  35, 17);
                    lbPrev2_3.Bounds = new Rectangle(80,  91,  35, 17);
                    lbPrev2_4.Bounds = new Rectangle(115, 91,  55, 17);
                    lbPrev2_5.Bounds = new Rectangle(170, 91,  30, 17);

                    lbPrev1_1.Bounds = new Rectangle(0,   108, 45, 17);
                    lbPrev1_2.Bounds = new Rectangle(45,  108, 35, 17);
                    lbPrev1_3.Bounds = new Rectangle(80,  108, 35, 17);
                    lbPrev1_4.Bounds = new Rectangle(115, 108, 55, 17);
                    lbPrev1_5.Bounds = new Rectangle(170, 108, 30, 17);

                    tbNr.Bounds =         new Rectangle(0,    125, 45, 17);
                    tbStaerke.Bounds =    new Rectangle(45,   125, 35, 17);
                    tbLaenge.Bounds =     new Rectangle(80,   125, 35, 17);
                    tbBreite.Bounds =     new Rectangle(115,  125, 55, 17);
                    tbStueck.Bounds =     new Rectangle(170,  125, 30, 17);

                    lbCol3.Visible = lbCol4.Visible = lbCol5.Visible = true;

                    lbPrev3_3.Visible = lbPrev3_4.Visible = lbPrev3_5.Visible = true;
                    lbPrev2_3.Visible = lbPrev2_4.Visible = lbPrev2_5.Visible = true;
                    lbPrev1_3.Visible = lbPrev1_4.Visible = lbPrev1_5.Visible = true;
                }

                ResizeControl(lbCol1);
                ResizeControl(lbCol2);
                ResizeControl(lbCol3);
                ResizeControl(lbCol4);
                ResizeControl(lbCol5);

                ResizeControl(lbPrev3_1);
                ResizeControl(lbPrev3_2);
                ResizeControl(lbPrev3_3);
                ResizeControl(lbPrev3_4);
                ResizeControl(lbPrev3_5);

                ResizeControl(lbPrev2_1);
                ResizeControl(lbPrev2_2);
                ResizeControl(lbPrev2_3);
                ResizeControl(lbPrev2_4);
                ResizeControl(lbPrev2_5);

                ResizeControl(lbPrev1_1);
                ResizeControl(lbPrev1_2);
                ResizeControl(lbPrev1_3);
                ResizeControl(lbPrev1_4);
                ResizeControl(lbPrev1_5);

                ResizeControl(tbNr);
                ResizeControl(tbStaerke);
                ResizeControl(tbLaenge);
                ResizeControl(tbBreite);
                ResizeControl(tbStueck);

                if (PARAMETER.QualitaetEinzel == "J")
                {
                    ResizeControl(lbCol6);

                    ResizeControl(lbPrev3_6);
                    ResizeControl(lbPrev2_6);
                    ResizeControl(lbPrev1_6);

                    ResizeControl(tbtk_QualitaetID);
                }

                //------------------------------------------------------------------ lbTitle2
                lbTitle2.Text = "P:" + myGlobals.pk_PaketNr[0].ToString() + "|B: " + "|H:" + GetHolzartKuerzelFromKopf(myGlobals.pk_IDFile, myGlobals.pk_PaketNr[0], 0) + "|Q:" + GetQualitaetKuerzelFromKopf(myGlobals.pk_IDFile, myGlobals.pk_PaketNr[0], 0);

                //------------------------------------------------------------------ lbColX
                if (PARAMETER.QualitaetEinzel == "J")
                {
                    lbCol1.Text = "Nr.";
                    // Length and width headers read m here because SetPage gives those fields two
                    // decimals and SetPrevString divides the stored values down to metres.
                    lbCol3.Text = "L\u00c4\nm";
                    lbCol4.Text = "QU";
                    lbCol5.Text = "BR\nm";
                    lbCol6.Text = "STK";
                }
                else
                {
                    lbCol1.Text = "Nr.";
                    lbCol3.Text = "L\u00c4\nm";
                    lbCol4.Text = "BR\nm";
                    lbCol5.Text = "STK";
                }

                // Same thickness header rule as modes 1 to 3.
                if (PARAMETER.StaerkeEingabe == "J")
                {
                    lbCol2.Text = "ST\n10.";
                }
                else
                {
                    lbCol2.Text = "ST\nmm";
                }

                try
                {
                    strSQLMySelect = "SELECT * FROM " + Dataset.TableName + " WHERE pk_IDFile = " + myGlobals.pk_IDFile.ToString() + " AND pk_PaketNr = " + myGlobals.pk_PaketNr[0].ToString() + " ORDER BY Nr ASC";
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 7 ", ex);
                }
            }

            //------------------------------------------------------------------ Datenbank
            try
            {
                // Runs the query built by the mode branch and replaces the content of Dataset.
                Dataset.ExecSql(strSQLMySelect);

                // With length presetting on, the first record of the package gives the length
                // carried into new records, also when the package is opened again.
                if ((PARAMETER.LaengeVorbelegung == "J") && !Dataset.Eof) m_VorbLaenge = Dataset.Load("Laenge_Temp").IsEmpty ? 0 : Dataset.Load("Laenge_Temp").lVal.Value;

                // MoveLast, then one MoveNext unless already at Eof, leaves the cursor past the
                // last record, where a new record is entered.
                Dataset.MoveLast();

                if (!Dataset.Eof) Dataset.MoveNext();

                // The new record past the saved ones belongs to the pair after the last saved one.
                if (myGlobals.Erfassungsart == 3) SetPARPosition(Dataset.RecordCount);
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 8 ", ex);
            }

            // Order matters: ClearFields empties the entry fields; SetPrev fills previews from the
            // records before the cursor and takes the width to repeat; SetFields prefills the new
            // record; SetFocus picks CentralField; SetPage fixes digit formats, the input chain
            // and the page for the mode.
            ClearFields();

            SetPrev();
            SetFields();
            SetFocus();
            SetPage();

            // For a non-empty dataset focus ends on CentralField. In mode 3 in round 0 this
            // replaces the thickness focus SetFocus chose.
            if (!IsFirstDS())
            {
                CentralField.Focus();
            }
        }

        /// <summary>
        /// Sets the digit formats of the width, thickness and length fields from the mode and
        /// PARAMETER, and decides on which pages the quality box appears. It also chains the entry
        /// boxes with AfterInputField in input order and selects the page: 1 for modes 1 to 3, 2
        /// for mode 4, 4 for mode 5 and 8 for mode 6.
        /// </summary>
        private void SetPage()
        {
            //------------------------------------------------------------------ Breite
            try
            {
                // Fields[12] is the width field bound to tbBreite. Before and After are the digits
                // before and after the decimal point, and Length is the total that MyCalc compares
                // with the typed text. Mode 6 gets one digit before and two after the point.
                if (myGlobals.Erfassungsart == 6)
                {
                    Dataset.Fields[12].Before = 1;
                    Dataset.Fields[12].After = 2;
                    Dataset.Fields[12].Length = 4;
                    tbBreite.DbField = Dataset.Fields[12];
                }
                else
                {
                    // Decimal width with BreiteLaenge Z gives two digits and one decimal.
                    // Otherwise Z, D or V give 2, 3 or 4 whole digits, and any other value leaves
                    // the field format as it was.
                    if ((PARAMETER.BreiteDezimal == "J") && (PARAMETER.BreiteLaenge == "Z"))
                    {
                        Dataset.Fields[12].Before = 2;
                        Dataset.Fields[12].After = 1;
                        Dataset.Fields[12].Length = 4;
                        tbBreite.DbField = Dataset.Fields[12];
                    }
                    else
                    {
                        if (PARAMETER.BreiteLaenge == "Z")
                        {
                            Dataset.Fields[12].Before = 2;
                            Dataset.Fields[12].After = 0;
                            Dataset.Fields[12].Length = 2;
                            tbBreite.DbField = Dataset.Fields[12];
                        }
                        if (PARAMETER.BreiteLaenge == "D")
                        {
                            Dataset.Fields[12].Before = 3;
                            Dataset.Fields[12].After = 0;
                            Dataset.Fields[12].Length = 3;
                            tbBreite.DbField = Dataset.Fields[12];
                        }
                        if (PARAMETER.BreiteLaenge == "V")
                        {
                            Dataset.Fields[12].Before = 4;
                            Dataset.Fields[12].After = 0;
                            Dataset.Fields[12].Length = 4;
                            tbBreite.DbField = Dataset.Fields[12];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPage 1 ", ex);
            }

            // The mask holds bits 0x01, 0x02 and 0x08, which are the Page values set below for
            // modes 1 to 3, 4 and 6, but not 0x04 for mode 5. The value 0x200 matches none of
            // them.
            if (PARAMETER.QualitaetEinzel == "J")
            {
                tbtk_QualitaetID.Page = ((uint)(0x01 | 0x02 | 0x08));
            }
            else
            {
                tbtk_QualitaetID.Page = ((uint)(0x200));
            }

            //------------------------------------------------------------------ Staerke
            try
            {
                // Fields[13] is the thickness field: StaerkeLaenge 2 or 3 gives that many whole
                // digits, and any other value leaves the format unchanged.
                if (PARAMETER.StaerkeLaenge == "2")
                {
                    Dataset.Fields[13].Before = 2;
                    Dataset.Fields[13].After = 0;
                    Dataset.Fields[13].Length = 2;
                    tbStaerke.DbField = Dataset.Fields[13];
                }
                if (PARAMETER.StaerkeLaenge == "3")
                {
                    Dataset.Fields[13].Before = 3;
                    Dataset.Fields[13].After = 0;
                    Dataset.Fields[13].Length = 3;
                    tbStaerke.DbField = Dataset.Fields[13];
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPage 2 ", ex);
            }
            //------------------------------------------------------------------ Laenge
            try
            {
                // Fields[14] is the length field: one digit plus two decimals in mode 6, three
                // whole digits otherwise.
                if (myGlobals.Erfassungsart == 6)
                {
                    Dataset.Fields[14].Before = 1;
                    Dataset.Fields[14].After = 2;
                    Dataset.Fields[14].Length = 4;
                    tbLaenge.DbField = Dataset.Fields[14];
                }
                else
                {
                    Dataset.Fields[14].Before = 3;
                    Dataset.Fields[14].After = 0;
                    Dataset.Fields[14].Length = 3;
                    tbLaenge.DbField = Dataset.Fields[14];
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPage 2-1 ", ex);
            }

            // Modes 1 to 3 chain thickness, length, optional quality and width. Width ends the
            // chain, and MyCalc saves once it is full.
            if ((myGlobals.Erfassungsart == 1) || (myGlobals.Erfassungsart == 2) || (myGlobals.Erfassungsart == 3))
            {
                try
                {
                    if (PARAMETER.QualitaetEinzel == "J")
                    {
                        tbStaerke.AfterInputField = tbLaenge;
                        tbLaenge.AfterInputField = tbtk_QualitaetID;
                        tbtk_QualitaetID.AfterInputField = tbBreite;
                        tbBreite.AfterInputField = null;
                    }
                    else
                    {
                        tbStaerke.AfterInputField = tbLaenge;
                        tbLaenge.AfterInputField = tbBreite;
                        tbBreite.AfterInputField = null;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPage 3 ", ex);
                }

                // Page 1 is the page for modes 1 to 3; ShowPage applies it.
                Page = 1;
                try
                {
                    ShowPage();
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPage 4 ", ex);
                }
            }

            if (myGlobals.Erfassungsart == 4)
            {
                // TabIndex 34 puts length between Querschnitt2 (33) and Stueck (35), matching the
                // chain below. Other modes restore 2, right after thickness (1).
                tbLaenge.TabIndex = 34;

                try
                {
                    if (PARAMETER.QualitaetEinzel == "J")
                    {
                        tbtk_QualitaetID.AfterInputField = tbQuerschnitt1;
                        tbQuerschnitt1.AfterInputField = tbQuerschnitt2;
                        tbQuerschnitt2.AfterInputField = tbLaenge;
                        tbLaenge.AfterInputField = tbStueck;
                        tbStueck.AfterInputField = null;
                    }
                    else
                    {
                        tbQuerschnitt1.AfterInputField = tbQuerschnitt2;
                        tbQuerschnitt2.AfterInputField = tbLaenge;
                        tbLaenge.AfterInputField = tbStueck;
                        tbStueck.AfterInputField = null;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPage 5 ", ex);
                }

                Page = 2;
                try
                {
                    ShowPage();
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPage 6 ", ex);
                }
            }
            else
            {
                tbLaenge.TabIndex = 2;
            }
            if (myGlobals.Erfassungsart == 5)
            {
                try
                {
                    tbMenge.AfterInputField = null;
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPage 7 ", ex);
                }

                // Mode 5 has a single entry box, so its chain is just tbMenge with no successor.
                Page = 4;
                try
                {
                    ShowPage();
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPage 8 ", ex);
                }

            }
            // Mode 6 chains like modes 1 to 3 but adds the piece count after the width. With no
            // auto-save in this mode, Enter saves.
            if (myGlobals.Erfassungsart == 6)
            {
                try
                {
                    if (PARAMETER.QualitaetEinzel == "J")
                    {
                        tbStaerke.AfterInputField = tbLaenge;
                        tbLaenge.AfterInputField = tbtk_QualitaetID;
                        tbtk_QualitaetID.AfterInputField = tbBreite;
                        tbBreite.AfterInputField = tbStueck;
                        tbStueck.AfterInputField = null;
                    }
                    else
                    {
                        tbStaerke.AfterInputField = tbLaenge;
                        tbLaenge.AfterInputField = tbBreite;
                        tbBreite.AfterInputField = tbStueck;
                        tbStueck.AfterInputField = null;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPage 9 ", ex);
                }

                // Page 8 is the mode 6 page.
                Page = 8;
                try
                {
                    ShowPage();
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPage 10 ", ex);
                }
            }
        }

        /// <summary>
        /// Refills the three preview rows from the records before the cursor and leaves the cursor
        /// where it was. It steps back one record at a time while not at Bof, formats each record
        /// into its row, then steps forward as often as it stepped back.
        /// </summary>
        private void SetPrev()
        { 
            // Rows without a record stay empty; on the second record only row 1 is filled.
            SetPrevEmpty();

            try
            {
                if (!Dataset.Bof)
                {
                    Dataset.MovePrev();

                    SetPrevString(lbPrev1_1, lbPrev1_2, lbPrev1_3, lbPrev1_4, lbPrev1_5, lbPrev1_6);

                    // The record directly before the cursor supplies the width to repeat; an empty
                    // width gives 0, which btWiederholung treats as nothing to repeat.
                    m_WiederhBreite = Dataset.Load("Breite_Temp").IsEmpty ? 0 : Dataset.Load("Breite_Temp").lVal.Value;

                    if (!Dataset.Bof)
                    {
                        Dataset.MovePrev();

                        SetPrevString(lbPrev2_1, lbPrev2_2, lbPrev2_3, lbPrev2_4, lbPrev2_5, lbPrev2_6);
                        if (!Dataset.Bof)
                        {
                            Dataset.MovePrev();

                            SetPrevString(lbPrev3_1, lbPrev3_2, lbPrev3_3, lbPrev3_4, lbPrev3_5, lbPrev3_6);

                            // Each MoveNext undoes one MovePrev, innermost first, so the cursor
                            // ends on the record it started from.
                            Dataset.MoveNext();
                        }

                        Dataset.MoveNext();
                    }

                    Dataset.MoveNext();
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPrev ", ex);
            }
        }

        /// <summary>
        /// Steps to the next record and keeps the previews in step: the rows shift toward row 3,
        /// row 1 takes the record being left, then the cursor moves. At Eof nothing happens, since
        /// the new record has no successor.
        /// </summary>
        public override void MoveNext()
        {
            try
            {
                if (!Dataset.Eof)
                {
                    // Takes focus off the entry boxes before their fields are cleared and
                    // refilled.
                    Focus();

                    //------------------------------------------------------------------ Blockw. PAR lbTitle2
                    if (myGlobals.Erfassungsart == 3)
                    {
                        // With PAR 3 the pair goes 0, 1, 2 and then back to 0 with the round
                        // incremented.
                        if (m_iPARLine < (myGlobals.PAR - 1))
                        {
                            m_iPARLine++;
                        }
                        else
                        {
                            m_iPARLine = 0;
                            m_iPARPage++;
                        }

                        lbTitle2.Text = "P:" + myGlobals.pk_PaketNr[m_iPARLine].ToString() + "|B:" + myGlobals.pk_BlockNr[m_iPARLine].ToString() + "|H:" + myGlobals.HolzartKuerzel[m_iPARLine] + "|Q:" + myGlobals.QualitaetKuerzel[m_iPARLine];
                    }

                    // Row 3 drops its old record; rows 2 and 3 take the texts of rows 1 and 2.
                    lbPrev3_1.Text = lbPrev2_1.Text;
                    lbPrev3_2.Text = lbPrev2_2.Text;
                    lbPrev3_3.Text = lbPrev2_3.Text;
                    lbPrev3_4.Text = lbPrev2_4.Text;
                    lbPrev3_5.Text = lbPrev2_5.Text;
                    lbPrev3_6.Text = lbPrev2_6.Text;

                    lbPrev2_1.Text = lbPrev1_1.Text;
                    lbPrev2_2.Text = lbPrev1_2.Text;
                    lbPrev2_3.Text = lbPrev1_3.Text;
                    lbPrev2_4.Text = lbPrev1_4.Text;
                    lbPrev2_5.Text = lbPrev1_5.Text;
                    lbPrev2_6.Text = lbPrev1_6.Text;

                    // Row 1 is formatted from the record still under the cursor, before the cursor
                    // moves.
                    SetPrevString(lbPrev1_1, lbPrev1_2, lbPrev1_3, lbPrev1_4, lbPrev1_5, lbPrev1_6);

                    Dataset.MoveNext();

                    try
                    {
                        ClearFields();

                        // Past the last record the form shows a new record prefilled by SetFields;
                        // otherwise the saved record is loaded for editing.
                        if (Dataset.Eof)
                        {
                            SetFields();
                        }
                        else
                        {
                            Read();
                        }
                    }
                    catch (Exception ex)
                    {
                        myGlobals.theApp.WriteToLogFile(this.ToString() + " MoveNext 2", ex);
                    }

                    SetFocus();
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " MoveNext 3", ex);
            }
        }

        /// <summary>
        /// Steps back one record. The previews shift the other way, and row 3 then needs the record
        /// three before the target, so it is read by stepping back three more records and
        /// returning.
        /// </summary>
        public override void MovePrev()
        {
            try
            {
                if (!Dataset.Bof)
                {
                    Focus();

                    //------------------------------------------------------------------ Blockw. PAR lbTitle2
                    if (myGlobals.Erfassungsart == 3)
                    {
                        // With PAR 3, pair 0 of round 2 becomes pair 2 of round 1.
                        if ((m_iPARLine - 1) < 0)
                        {
                            m_iPARLine = (myGlobals.PAR - 1);
                            m_iPARPage--;
                        }
                        else
                        {
                            m_iPARLine--;
                        }

                        lbTitle2.Text = "P:" + myGlobals.pk_PaketNr[m_iPARLine].ToString() + "|B:" + myGlobals.pk_BlockNr[m_iPARLine].ToString() + "|H:" + myGlobals.HolzartKuerzel[m_iPARLine] + "|Q:" + myGlobals.QualitaetKuerzel[m_iPARLine];
                    }

                    // Row 1 takes row 2, and row 2 takes row 3.
                    lbPrev1_1.Text = lbPrev2_1.Text;
                    lbPrev1_2.Text = lbPrev2_2.Text;
                    lbPrev1_3.Text = lbPrev2_3.Text;
                    lbPrev1_4.Text = lbPrev2_4.Text;
                    lbPrev1_5.Text = lbPrev2_5.Text;
                    lbPrev1_6.Text = lbPrev2_6.Text;

                    lbPrev2_1.Text = lbPrev3_1.Text;
                    lbPrev2_2.Text = lbPrev3_2.Text;
                    lbPrev2_3.Text = lbPrev3_3.Text;
                    lbPrev2_4.Text = lbPrev3_4.Text;
                    lbPrev2_5.Text = lbPrev3_5.Text;
                    lbPrev2_6.Text = lbPrev3_6.Text;

                    // Row 3 is cleared first so that it stays empty when fewer than three records
                    // lie before the target.
                    lbPrev3_1.Text = "";
                    lbPrev3_2.Text = "";
                    lbPrev3_3.Text = "";
                    lbPrev3_4.Text = "";
                    lbPrev3_5.Text = "";
                    lbPrev3_6.Text = "";

                    ClearFields();

                    // The first MovePrev lands on the target record. The nested steps reach three
                    // records before the target for row 3 and come back by the same count, so Read
                    // below loads the target.
                    Dataset.MovePrev();
                    if (!Dataset.Bof)
                    {
                        Dataset.MovePrev();
                        if (!Dataset.Bof)
                        {
                            Dataset.MovePrev();
                            if (!Dataset.Bof)
                            {
                                Dataset.MovePrev();

                                SetPrevString(lbPrev3_1, lbPrev3_2, lbPrev3_3, lbPrev3_4, lbPrev3_5, lbPrev3_6);

                                Dataset.MoveNext();
                            }

                            Dataset.MoveNext();
                        }

                        Dataset.MoveNext();
                    }

                    Read();

                    SetFocus();
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " MovePrev ", ex);
            }
        }

        /// <summary>
        /// Prefills a new record. It steps back onto the record before the cursor unless the
        /// dataset is empty, copies the values that carry over, sets the fresh ones, and steps
        /// forward again at the end. Nr always continues the numbering, and the width is blanked in
        /// every mode that uses it.
        /// </summary>
        private void SetFields()
        {
            // The local variable hides the method of the same name; it is computed once, before
            // the cursor moves.
            bool IsFirstDS = this.IsFirstDS();

            // From here on Dataset.Load reads the previous record, while Field(...) sets the
            // values of the entry being prepared.
            if (!IsFirstDS) Dataset.MovePrev();

            // Modes other than 3 number records one after another; mode 3 below numbers by round.
            if ((myGlobals.Erfassungsart == 1) || (myGlobals.Erfassungsart == 2) || (myGlobals.Erfassungsart == 4) || (myGlobals.Erfassungsart == 5) || (myGlobals.Erfassungsart == 6))
            {
                try
                {
                    if (IsFirstDS)
                    {
                        // An empty dataset starts at 1; otherwise Nr is the previous Nr plus 1, so
                        // 17 follows 16.
                        Field("Nr").lVal = 1;
tbNr.Text = Field("Nr").lVal.Value.ToString();
                    }
                    else
                    {
                        Field("Nr").lVal = Dataset.Load("Nr").lVal + 1;
tbNr.Text = Field("Nr").lVal.Value.ToString();
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetFields 2 ", ex);
                }

                // Modes 1 and 2 carry over thickness, length and quality, start the piece count at
                // 1 and leave only the width to type.
                if ((myGlobals.Erfassungsart == 1) || (myGlobals.Erfassungsart == 2))
                {
                    try
                    {
                        if (!IsFirstDS)
                        {
                            // Thickness repeats from the previous record.
                            Field(tbStaerke.DbField.Name).lVal = Dataset.Load("Staerke_Temp").lVal;
tbStaerke.Text = Field(tbStaerke.DbField.Name).lVal.Value.ToString();

                            // With length presetting on, every new record gets the length of the
                            // first record of the package (m_VorbLaenge). Otherwise it copies the
                            // length of the previous record.
                            if (PARAMETER.LaengeVorbelegung == "J")
                            {
                                Field(tbLaenge.DbField.Name).lVal = m_VorbLaenge;
tbLaenge.Text = Field(tbLaenge.DbField.Name).lVal.Value.ToString();
                            }
                            else
                            {
                                Field(tbLaenge.DbField.Name).lVal = Dataset.Load("Laenge_Temp").lVal;
tbLaenge.Text = Field(tbLaenge.DbField.Name).lVal.Value.ToString();
                            }

                            // The quality repeats only with single quality on; otherwise it is
                            // cleared so that no quality id is stored.
                            if (PARAMETER.QualitaetEinzel == "J")
                            {
                                Field(tbtk_QualitaetID.DbField.Name).lVal = Dataset.Load("tk_EinzelqualitaetID").lVal;
tbtk_QualitaetID.Text = Field(tbtk_QualitaetID.DbField.Name).lVal.Value.ToString();
                            }
                            else
                            {
                                Field(tbtk_QualitaetID.DbField.Name).lVal = null;
                                tbtk_QualitaetID.Text = "";
                            }
                        }

                        // Piece count 1 for every new record in modes 1 and 2, including the first
                        // one.
                        Field(tbStueck.DbField.Name).lVal = 1;
tbStueck.Text = Field(tbStueck.DbField.Name).lVal.Value.ToString();

                        // The width is always blank, and MyCalc's auto-save waits for it to be
                        // typed.
                        Field(tbBreite.DbField.Name).lVal = null;
                        tbBreite.Text = "";
                    }
                    catch (Exception ex)
                    {
                        myGlobals.theApp.WriteToLogFile(this.ToString() + " SetFields 3 ", ex);
                    }
                }

                // Mode 4 carries over quality, both cross sections and length, so usually only the
                // piece count changes.
                if (myGlobals.Erfassungsart == 4)
                {
                    try
                    {
                        if (!IsFirstDS)
                        {
                            if (PARAMETER.QualitaetEinzel == "J")
                            {
                                Field(tbtk_QualitaetID.DbField.Name).lVal = Dataset.Load("tk_EinzelqualitaetID").lVal;
tbtk_QualitaetID.Text = Field(tbtk_QualitaetID.DbField.Name).lVal.Value.ToString();
                            }
                            else
                            {
                                Field(tbtk_QualitaetID.DbField.Name).lVal = null;
                                tbtk_QualitaetID.Text = "";
                            }

                            Field(tbQuerschnitt1.DbField.Name).lVal = Dataset.Load("Querschnitt1").lVal;
tbQuerschnitt1.Text = Field(tbQuerschnitt1.DbField.Name).lVal.Value.ToString();

                            Field(tbQuerschnitt2.DbField.Name).lVal = Dataset.Load("Querschnitt2").lVal;
tbQuerschnitt2.Text = Field(tbQuerschnitt2.DbField.Name).lVal.Value.ToString();

                            if (PARAMETER.LaengeVorbelegung == "J")
                            {
                                Field(tbLaenge.DbField.Name).lVal = m_VorbLaenge;
tbLaenge.Text = Field(tbLaenge.DbField.Name).lVal.Value.ToString();
                            }
                            else
                            {
                                Field(tbLaenge.DbField.Name).lVal = Dataset.Load("Laenge_Temp").lVal;
tbLaenge.Text = Field(tbLaenge.DbField.Name).lVal.Value.ToString();
                            }
                        }

                        // The piece count starts at 1 but can be changed, and pf_QUE rejects 0.
                        Field(tbStueck.DbField.Name).lVal = 1;
tbStueck.Text = Field(tbStueck.DbField.Name).lVal.Value.ToString();

                    }
                    catch (Exception ex)
                    {
                        myGlobals.theApp.WriteToLogFile(this.ToString() + " SetFields 4 ", ex);
                    }
                }

                // Mode 5 stores piece count 1 so that each quantity record adds one piece to the
                // Stueck sums.
                if (myGlobals.Erfassungsart == 5)
                {
                    try
                    {
                        Field(tbStueck.DbField.Name).lVal = 1;
tbStueck.Text = Field(tbStueck.DbField.Name).lVal.Value.ToString();

                        Field(tbMenge.DbField.Name).lVal = null;
                        tbMenge.Text = "";
                    }
                    catch (Exception ex)
                    {
                        myGlobals.theApp.WriteToLogFile(this.ToString() + " SetFields 5 ", ex);
                    }
                }

                if (myGlobals.Erfassungsart == 6)
                {
                    try
                    {
                        // Mode 6 does not repeat the thickness; it must be typed for each record
                        // and is where focus starts.
                        Field(tbStaerke.DbField.Name).lVal = null;
                        tbStaerke.Text = "";

                        if (!IsFirstDS)
                        {
                            if (PARAMETER.LaengeVorbelegung == "J")
                            {
                                Field(tbLaenge.DbField.Name).lVal = m_VorbLaenge;
tbLaenge.Text = Field(tbLaenge.DbField.Name).lVal.Value.ToString();
                            }
                            else
                            {
                                Field(tbLaenge.DbField.Name).lVal = Dataset.Load("Laenge_Temp").lVal;
tbLaenge.Text = Field(tbLaenge.DbField.Name).lVal.Value.ToString();
                            }

                            if (PARAMETER.QualitaetEinzel == "J")
                            {
                                Field(tbtk_QualitaetID.DbField.Name).lVal = Dataset.Load("tk_EinzelqualitaetID").lVal;
tbtk_QualitaetID.Text = Field(tbtk_QualitaetID.DbField.Name).lVal.Value.ToString();
                            }
                            else
                            {
                                Field(tbtk_QualitaetID.DbField.Name).lVal = null;
                                tbtk_QualitaetID.Text = "";
                            }
                        }

                        // Width and piece count start empty in mode 6, so pf_PLA forces both to be
                        // entered.
                        Field(tbBreite.DbField.Name).lVal = null;
                        tbBreite.Text = "";

                        Field(tbStueck.DbField.Name).lVal = null;
                        tbStueck.Text = "";
                    }
                    catch (Exception ex)
                    {
                        myGlobals.theApp.WriteToLogFile(this.ToString() + " SetFields 6 ", ex);
                    }
                }
            }

            // Mode 3: numbering is per round, and values are copied from the same pair in the
            // previous round, not from the record directly before.
            if (myGlobals.Erfassungsart == 3)
            {
                //********** Nr **********
                try
                {
                    // Pair 0 opens a new round with the previous Nr plus 1, and the other pairs
                    // reuse the previous Nr. All PAR records of a round therefore share one Nr:
                    // with PAR 2 the numbers run 1, 1, 2, 2, 3 and so on.
                    if (m_iPARLine == 0)
                    {
                        if (IsFirstDS)
                        {
                            Field(tbNr.DbField.Name).lVal = 1;
tbNr.Text = Field(tbNr.DbField.Name).lVal.Value.ToString();
                        }
                        else
                        {
                            Field(tbNr.DbField.Name).lVal = Dataset.Load("Nr").lVal + 1;
tbNr.Text = Field(tbNr.DbField.Name).lVal.Value.ToString();
                        }
                    }
                    else
                    {
                        if (IsFirstDS)
                        {
                            Field(tbNr.DbField.Name).lVal = 1;
tbNr.Text = Field(tbNr.DbField.Name).lVal.Value.ToString();
                        }
                        else
                        {
                            Field(tbNr.DbField.Name).lVal = Dataset.Load("Nr").lVal;
tbNr.Text = Field(tbNr.DbField.Name).lVal.Value.ToString();
                        }
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetFields 7 ", ex);
                }


                // Round 0: no earlier record of this pair exists, so thickness, length, quality
                // and width start empty.
                if (m_iPARPage == 0)
                {
                    //********** Staerke **********
                    try
                    {
                        Field(tbStaerke.DbField.Name).lVal = null;
                        tbStaerke.Text = "";

                        Field(tbLaenge.DbField.Name).lVal = null;
                        tbLaenge.Text = "";

                        Field(tbtk_QualitaetID.DbField.Name).lVal = null;
                        tbtk_QualitaetID.Text = "";

                        Field(tbBreite.DbField.Name).lVal = null;
                        tbBreite.Text = "";
                    }
                    catch (Exception ex)
                    {
                        myGlobals.theApp.WriteToLogFile(this.ToString() + " SetFields 8 ", ex);
                    }
                }
                else
                {
                    //********** Staerke **********

                    if (!IsFirstDS) Dataset.MoveNext();

                    // From the new position, PAR steps back land on the same pair one round
                    // earlier. With PAR 3 the new record at index 7 reads index 4, both pair 1.
                    for (int i = 0; i < myGlobals.PAR; i++)
                    {
                        Dataset.MovePrev();
                    }

                    try
                    {
                        // Thickness, length and quality come from that record, and the width stays
                        // blank.
                        Field(tbStaerke.DbField.Name).lVal = Dataset.Load("Staerke_Temp").lVal;
tbStaerke.Text = Field(tbStaerke.DbField.Name).lVal.Value.ToString();

                        Field(tbLaenge.DbField.Name).lVal = Dataset.Load("Laenge_Temp").lVal;
tbLaenge.Text = Field(tbLaenge.DbField.Name).lVal.Value.ToString();

                        if (PARAMETER.QualitaetEinzel == "J")
                        {
                            Field(tbtk_QualitaetID.DbField.Name).lVal = Dataset.Load("tk_EinzelqualitaetID").lVal;
tbtk_QualitaetID.Text = Field(tbtk_QualitaetID.DbField.Name).lVal.Value.ToString();
                        }
                        else
                        {
                            Field(tbtk_QualitaetID.DbField.Name).lVal = null;
                            tbtk_QualitaetID.Text = "";
                        }

                        Field(tbBreite.DbField.Name).lVal = null;
                        tbBreite.Text = "";
                    }
                    catch (Exception ex)
                    {
                        myGlobals.theApp.WriteToLogFile(this.ToString() + " SetFields 9 ", ex);
                    }

                    // PAR steps forward, then one step back, restore the position SetFields had
                    // after its first MovePrev, so the closing MoveNext brings the cursor home.
                    for (int i = 0; i < myGlobals.PAR; i++)
                    {
                        Dataset.MoveNext();
                    }

                    if (!IsFirstDS) Dataset.MovePrev();
                }

                // Each record of a parallel round is one piece.
                Field(tbStueck.DbField.Name).lVal = 1;
tbStueck.Text = Field(tbStueck.DbField.Name).lVal.Value.ToString();
            }

            // Undoes the MovePrev at the start, so the cursor is back on the new record.
            if (!IsFirstDS) Dataset.MoveNext();
        }

        /// <summary>
        /// True only when the dataset holds no records at all, not when the cursor is on the first
        /// record. An exception counts as not empty.
        /// </summary>
        private bool IsFirstDS()
        {
            try
            {
                if (Dataset.RecordCount < 1)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " IsFirstDS ", ex);
                return false;
            }
        }

        /// <summary>
        /// Picks CentralField, the box focus returns to for each record, from the mode and
        /// PARAMETER. It focuses it, or the first field of an empty package instead.
        /// </summary>
        private void SetFocus()
        {
            bool IsFirstDS = this.IsFirstDS();

            //------------------------------------------------------------------ Centralfield
            if ((myGlobals.Erfassungsart == 1) || (myGlobals.Erfassungsart == 2))
            {
                try
                {
                    // An empty package starts at thickness, the head of the input chain.
                    if (IsFirstDS)
                    {
                        tbStaerke.Focus();
                    }

                    // LaengeCursor J makes length the central field; otherwise it is the quality,
                    // or the width when single quality is off.
                    if (PARAMETER.LaengeCursor == "J")
                    {
                        CentralField = tbLaenge;
                    }
                    else 
                    {
                        if (PARAMETER.QualitaetEinzel == "J")
                        {
                            CentralField = tbtk_QualitaetID;
                        }
                        else
                        {
                            CentralField = tbBreite;
                        }
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetFocus 1 ", ex);
                }
            }

            if (myGlobals.Erfassungsart == 3)
            {
                try
                {
                    // In round 0 nothing is prefilled, so focus goes to thickness, and setting the
                    // local flag keeps the last block from moving it to CentralField.
                    if (m_iPARPage == 0)
                    {
                        tbStaerke.Focus();
                        IsFirstDS = true;
                    }

                    if (PARAMETER.LaengeCursor == "J")
                    {
                        CentralField = tbLaenge; 
                    }
                    else
                    {
                        if (PARAMETER.QualitaetEinzel == "J")
                        {
                            CentralField = tbtk_QualitaetID;
                        }
                        else
                        {
                            CentralField = tbBreite;
                        }
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetFocus 3 ", ex);
                }
            }
            if (myGlobals.Erfassungsart == 4)
            {
                try
                {
                    // Mode 4 starts an empty package at the first box of its chain: quality, or
                    // Querschnitt1 without single quality.
                    if (IsFirstDS)
                    {
                        if (PARAMETER.QualitaetEinzel == "J")
                        {
                            tbtk_QualitaetID.Focus();
                        }
                        else
                        { 
                            tbQuerschnitt1.Focus();
                        }
                    }

                    // Later records in mode 4 return to Querschnitt1, the first cross section.
                    CentralField = tbQuerschnitt1; 
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetFocus 2 ", ex);
                }
            }
            if (myGlobals.Erfassungsart == 5)
            {
                try
                {
                    CentralField = tbMenge; 
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetFocus 2 ", ex);
                }
            }
            if (myGlobals.Erfassungsart == 6)
            {
                    try
                    {
                        CentralField = tbStaerke; 
                    }
                    catch (Exception ex)
                    {
                        myGlobals.theApp.WriteToLogFile(this.ToString() + " SetFocus 1 ", ex);
                    }
            }

            // CentralField is whatever the last mode branch set. With no matching mode and a
            // non-first record, it keeps the value from an earlier call. Modes 5 and 6 start
            // their first record at CentralField too (Menge, Staerke).
            if (!IsFirstDS || myGlobals.Erfassungsart > 4)
            {
                CentralField.Focus();
            }
        }

        /// <summary>
        /// Blanks all eighteen preview labels, so rows without a record end up empty after SetPrev.
        /// </summary>
        private void SetPrevEmpty()
        {
            lbPrev3_1.Text = "";
            lbPrev3_2.Text = "";
            lbPrev3_3.Text = "";
            lbPrev3_4.Text = "";
            lbPrev3_5.Text = "";
            lbPrev3_6.Text = "";

            lbPrev2_1.Text = "";
            lbPrev2_2.Text = "";
            lbPrev2_3.Text = "";
            lbPrev2_4.Text = "";
            lbPrev2_5.Text = "";
            lbPrev2_6.Text = "";

            lbPrev1_1.Text = "";
            lbPrev1_2.Text = "";
            lbPrev1_3.Text = "";
            lbPrev1_4.Text = "";
            lbPrev1_5.Text = "";
            lbPrev1_6.Text = "";
        }

        /// <summary>
        /// Formats the record under the cursor into one preview row. Labels follow the column
        /// layout InitDialog set for the mode, and stored values are converted back to the units
        /// they are typed in. Labels of columns the mode does not use are left as they are.
        /// </summary>
        private void SetPrevString(Label lb1, Label lb2, Label lb3, Label lb4, Label lb5, Label lb6)
        {
            // Modes 1, 2, 3 and 6 share the board layout. Quality goes to column 4 when on, which
            // pushes the width to column 5.
            if ((myGlobals.Erfassungsart == 1) || (myGlobals.Erfassungsart == 2) || (myGlobals.Erfassungsart == 3) || (myGlobals.Erfassungsart == 6))
            {
                try
                {
                    // An empty Nr shows as an empty label, since ToString on an empty nullable
                    // returns "".
                    lb1.Text = Dataset.Load("Nr").lVal.ToString();

                    if (PARAMETER.QualitaetEinzel == "J")
                    {
                        lb4.Text = Dataset.Load("tk_EinzelqualitaetID").lVal.ToString();
                    }

                    // Mode 6 shows the width in metres with two decimals; a stored 1250 shows as
                    // 1.25.
                    if (myGlobals.Erfassungsart == 6)
                    {
                        // Breite mm -> m
                        double BreiteDezimal = Dataset.Load("Breite").lVal.Value / 1000.0;
                        BreiteDezimal = myGlobals.MyRound(BreiteDezimal, 2);

                        if (PARAMETER.QualitaetEinzel == "J")
                        {
                            lb5.Text = BreiteDezimal.ToString();
                        } 
                        else
                        {
                            lb4.Text = BreiteDezimal.ToString();
                        }
                    }
                    else
                    {
                        // Decimal centimetre width is stored unchanged by SaveDataset, and
                        // dividing by 10.0 shows a stored 125 as 12.5.
                        if (PARAMETER.BreiteDezimal == "J" && PARAMETER.BreiteLaenge == "Z")
                        {
                            // mm -> cm
                            double BreiteDezimal = Dataset.Load("Breite").lVal.Value / 10.0;
                            BreiteDezimal = myGlobals.MyRound(BreiteDezimal, 2);

                            if (PARAMETER.QualitaetEinzel == "J")
                            {
                                lb5.Text = BreiteDezimal.ToString();
                            }
                            else
                            {
                                lb4.Text = BreiteDezimal.ToString();
                            }
                        }
                        else
                        {
                            // mm -> cm
                            long BreiteZahl = Dataset.Load("Breite").lVal.Value / 10;

                            if (PARAMETER.QualitaetEinzel == "J")
                            {
                                lb5.Text = BreiteZahl.ToString();
                            }
                            else
                            {
                                lb4.Text = BreiteZahl.ToString();
                            }
                        }
                    }

                    // Mode 6 shows the length in metres with two decimals; a stored 350 shows as
                    // 3.5.
                    if (myGlobals.Erfassungsart == 6)
                    {
                        // Laenge cm -> m
                        double LaengeDezimal = Dataset.Load("Laenge").lVal.Value / 100.0;
                        LaengeDezimal = myGlobals.MyRound(LaengeDezimal, 2);
                        lb3.Text = LaengeDezimal.ToString();
                    }
                    else
                    {
                        // Other modes show the stored length unchanged.
                        lb3.Text = Dataset.Load("Laenge").lVal.ToString();
                    }

                    // The piece count appears only in mode 6, in the last column used.
                    if (myGlobals.Erfassungsart == 6)
                    {
                        if (PARAMETER.QualitaetEinzel == "J")
                        {
                            lb6.Text = Dataset.Load("Stueck").lVal.ToString();
                        }
                        else
                        {
                            lb5.Text = Dataset.Load("Stueck").lVal.ToString();
                        }
                    }

                    // With StaerkeEingabe J the thickness is shown as stored; otherwise the factor
                    // 10 applied in SaveDataset is divided out, so 240 shows as 24.
                    if (PARAMETER.StaerkeEingabe == "J")
                    {
                        lb2.Text = Dataset.Load("Staerke").lVal.ToString();
                    }
                    else
                    {
                        // mm -> 10
                        long Staerke = Dataset.Load("Staerke").lVal.Value / 10;
                        lb2.Text = Staerke.ToString();
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPrevString 1 ", ex);
                }
            }

            // Mode 4 fills the columns in entry order; the piece count uses the field's own
            // formatting.
            if (myGlobals.Erfassungsart == 4)
            {
                try
                {
                    if (PARAMETER.QualitaetEinzel == "J")
                    {
                        lb1.Text = Dataset.Load("Nr").lVal.ToString();
                        lb2.Text = Dataset.Load("tk_EinzelqualitaetID").lVal.ToString(); 
                        lb3.Text = Dataset.Load("Querschnitt1").lVal.ToString();
                        lb4.Text = Dataset.Load("Querschnitt2").lVal.ToString();
                        lb5.Text = Dataset.Load("Laenge").lVal.ToString();
                        lb6.Text = Dataset.Load("Stueck").GetFormatedValue();
                    }
                    else
                    {
                        lb1.Text = Dataset.Load("Nr").lVal.ToString();
                        lb2.Text = Dataset.Load("Querschnitt1").lVal.ToString();
                        lb3.Text = Dataset.Load("Querschnitt2").lVal.ToString();
                        lb4.Text = Dataset.Load("Laenge").lVal.ToString();
                        lb5.Text = Dataset.Load("Stueck").GetFormatedValue();
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPrevString 2 ", ex);
                }
            }

            // Mode 5 shows Nr and the quantity in the field's own format.
            if (myGlobals.Erfassungsart == 5)
            {
                try
                {
                    lb1.Text = Dataset.Load("Nr").lVal.ToString();
                    lb2.Text = Dataset.Load("Menge").GetFormatedValue();
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPrevString 3 ", ex);
                }
            }
        }

        /// <summary>
        /// Base-class hook that receives a field name; all the work is in MyCalc.
        /// </summary>
        public override void Calc(string lastfield)
        {
            MyCalc(lastfield);
        }

        private void tbBreite_LostFocus(object sender, EventArgs e)
        {
        }

        private void tbBreite_TextChanged(object sender, EventArgs e)
        {
        }

        private void tbStueck_LostFocus(object sender, EventArgs e)
        {
        }
  
        private void tbMenge_LostFocus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Starts the auto-save in modes 1 to 3 once the width box holds as many characters as the
        /// field Length set in SetPage, for example two characters when BreiteLaenge is Z. The save
        /// itself runs later, in timer1_Tick, after this call has returned. Modes 4 to 6 save only
        /// through btEnter_Click.
        /// </summary>
        private void MyCalc(string lastfield)
        {
            if ((myGlobals.Erfassungsart == 1) || (myGlobals.Erfassungsart == 2))
            {
                if (lastfield == "Breite_Temp")
                {
                    // Fewer characters leave the timer off, so a partly typed width is never
                    // saved.
                    if (tbBreite.Text.Length >= tbBreite.DbField.Length)
                    {
                        timer1.Enabled = true;
                    }
                }
            }
            if (myGlobals.Erfassungsart == 3)
            {
                if (lastfield == "Breite_Temp")
                {
                    if (tbBreite.Text.Length >= tbBreite.DbField.Length)
                    {
                         timer1.Enabled = true;
                    }
                }
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so that one completed width causes one save; if validation fails,
            // SaveDataset just returns with focus on the missing field.
            timer1.Enabled = false;
               SaveDataset();
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Minutes and hours are zero-padded, so 9:05 shows as 09:05.
            lbTitleTime.Text = string.Format("{0:00}:{1:00}", DateTime.Now.Hour, DateTime.Now.Minute);
        }
       
        /// <summary>
        /// Close either dismisses the menu or switch keyboard, returning to the keyboard of the
        /// focused box, or leaves the form. Leaving asks for confirmation in mode 3, stops the
        /// clock, runs Sichern when AUTOMATIC_DATABACKUP is set, and switches to formINPUTAFTER or
        /// formAUSWAHLERFASSUNG.
        /// </summary>
        public override void btClose_Click(object sender, EventArgs e)
        {
            if ((ActKeyboard == myKeyboards.keyb_POS_menu) || (ActKeyboard == myKeyboards.keyb_POS_wechsel))
            {
                try
                {
                    // The first focused box in this chain decides the keyboard, and with none
                    // focused the numeric keyboard is shown. bt123_Click, btMenu_Click and
                    // btWechselButton_Click use the same chain.
                    if (tbStaerke.Focused)
                    {
                        SetKeyboard(tbStaerke.Keyboard);
                    }
                    else if (tbLaenge.Focused)
                    {
                        SetKeyboard(tbLaenge.Keyboard);
                    }
                    else if (tbtk_QualitaetID.Focused)
                    {
                        SetKeyboard(tbtk_QualitaetID.Keyboard);
                    }
                    else if (tbBreite.Focused)
                    {
                        SetKeyboard(tbBreite.Keyboard);
                    }
                    else if (tbQuerschnitt1.Focused)
                    {
                        SetKeyboard(tbQuerschnitt1.Keyboard);
                    }
                    else if (tbQuerschnitt2.Focused)
                    {
                        SetKeyboard(tbQuerschnitt2.Keyboard);
                    }
                    else if (tbStueck.Focused)
                    {
                        SetKeyboard(tbStueck.Keyboard);
                    }
                    else if (tbMenge.Focused)
                    {
                        SetKeyboard(tbMenge.Keyboard);
                    }
                    else
                    {
                        SetKeyboard(myKeyboards.keyb_POS_num);
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " btClose_Click 1 ", ex);
                }
            }
            else
            {
                // No keeps the form open. Yes calls DeletePOSWithBreiteNull before leaving; pf_PAR
                // lets mode 3 save records with width 0.
                if (myGlobals.Erfassungsart == 3)
                {
                    if (myGlobals.theApp.ShowMessageYesNo("Blockw. Parallel-Erfassung beenden?") == DialogResult.Yes)
                    {
                        myGlobals.theApp.DeletePOSWithBreiteNull();
                    }
                    else
                    {
                        return;
                    }
                }

                // The clock stops only when the form is really left, not when a keyboard is
                // closed.
                timer2.Enabled = false;

                if (myGlobals.theApp.AUTOMATIC_DATABACKUP)
                {
                    myGlobals.theApp.Sichern(true);
                }

                // Modes 1 and 2 with QualitaetUmbenennen J go to formINPUTAFTER for the
                // Nennstaerke/QualitaetEinzel pairs J/J, N/N and J/N. Every other case, and every
                // other mode, returns to formAUSWAHLERFASSUNG.
                if ((myGlobals.Erfassungsart == 1) || (myGlobals.Erfassungsart == 2))
                {
                    if ((PARAMETER.Nennstaerke == "J") && (PARAMETER.QualitaetEinzel == "J") && (PARAMETER.QualitaetUmbenennen == "J"))
                    {
                        myGlobals.theApp.SwitchToForm(myGlobals.theApp.formINPUTAFTER);
                    }
                    else if ((PARAMETER.Nennstaerke == "N") && (PARAMETER.QualitaetEinzel == "N") && (PARAMETER.QualitaetUmbenennen == "J"))
                    {
                        myGlobals.theApp.SwitchToForm(myGlobals.theApp.formINPUTAFTER);
                    }
                    else if ((PARAMETER.Nennstaerke == "J") && (PARAMETER.QualitaetEinzel == "N") && (PARAMETER.QualitaetUmbenennen == "J"))
                    {
                        myGlobals.theApp.SwitchToForm(myGlobals.theApp.formINPUTAFTER);
                    }
                    else
                    {
                        myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUSWAHLERFASSUNG);
                    }
                }
                else
                {
                    myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUSWAHLERFASSUNG);
                }
            }
        }

        /// <summary>
        /// Validation for modes 1 and 2: thickness, length and width must be set and non-zero, and
        /// with single quality on the quality id must exist. On the first failure it focuses that
        /// box and returns false, and SaveDataset stops. Other modes pass unchecked.
        /// </summary>
        private bool pf_PAK_BLO()
        {
            //------------------------------------------------------------------ PAK BLO
            if ((myGlobals.Erfassungsart == 1) || (myGlobals.Erfassungsart == 2))
            {
                try
                {
                    // The empty if branch is the pass case; only the else branch acts.
                    if (!Field("Staerke_Temp").IsEmpty && Field("Staerke_Temp").lVal.Value != 0)
                    {
                    }
                    else
                    {
                        tbStaerke.Focus();

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // An exception while reading the field counts as a failed check.
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_PAK_BLO_PAR 1 ", ex);
                    return false;
                }

                try
                {
                    if (!Field("Laenge_Temp").IsEmpty && Field("Laenge_Temp").lVal.Value != 0)
                    {
                    }
                    else
                    {
                        tbLaenge.Focus();

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_PAK_BLO_PAR 2 ", ex);
                    return false;
                }

                try
                {
                    if (!Field("Breite_Temp").IsEmpty && Field("Breite_Temp").lVal.Value != 0)
                    {
                    }
                    else
                    {
                        tbBreite.Focus();

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_PAK_BLO_PAR 3 ", ex);
                    return false;
                }

                if (PARAMETER.QualitaetEinzel == "J")
                {
                    // The quality must be given and exist in dsEINZELQUALITAET. The lookup also
                    // copies its description into the record.
                    if (!pf_tk_EinzelqualitaetID(Field("tk_EinzelqualitaetID").lVal))
                    {
                        tbtk_QualitaetID.Focus();

                        return false;
                    }
                }

                // All checks passed, and with single quality on the record now also carries the
                // quality description.
                return true;
            }

            // Not mode 1 or 2: this validator does not apply.
            return true;
        }

        /// <summary>
        /// Validation for mode 3: like pf_PAK_BLO for thickness, length and quality, but the width
        /// may be left empty or 0.
        /// </summary>
        private bool pf_PAR()
        {
            //------------------------------------------------------------------ PAR
            if (myGlobals.Erfassungsart == 3)
            {
                try
                {
                    // Thickness and length must be set and non-zero, as in modes 1 and 2.
                    if (!Field("Staerke_Temp").IsEmpty && Field("Staerke_Temp").lVal.Value != 0)
                    {
                    }
                    else
                    {
                        tbStaerke.Focus();

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_PAK_BLO_PAR 1 ", ex);
                    return false;
                }

                try
                {
                    if (!Field("Laenge_Temp").IsEmpty && Field("Laenge_Temp").lVal.Value != 0)
                    {
                    }
                    else
                    {
                        tbLaenge.Focus();

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_PAK_BLO_PAR 2 ", ex);
                    return false;
                }

                try
                {
                    // An empty width is stored as 0, so a record can be saved without a width.
                    if (!Field("Breite_Temp").IsEmpty)
                    {
                        if (Field("Breite_Temp").lVal.Value == 0)
                        {
                            Field("Breite_Temp").lVal = 0;
                        }
                    }
                    else
                    {
                        Field("Breite_Temp").lVal = 0;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_PAK_BLO_PAR 3 ", ex);
                    return false;
                }

                // The quality check is the same as in the other modes.
                if (PARAMETER.QualitaetEinzel == "J")
                {
                    if (!pf_tk_EinzelqualitaetID(Field("tk_EinzelqualitaetID").lVal))
                    {
                        tbtk_QualitaetID.Focus();

                        return false;
                    }
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// Linear search through the quality table. On a match it writes the description into
        /// EinzelqualitaetBezeichnung as a side effect. It leaves the table cursor on the match, or
        /// at Eof when there is none, as for an empty id.
        /// </summary>
        private bool pf_tk_EinzelqualitaetID(long? id)
        {
            // Each call starts from the first quality record.
            try
            {
                myGlobals.theApp.dsEINZELQUALITAET.MoveFirst();

                while (!myGlobals.theApp.dsEINZELQUALITAET.Eof)
                {
                    // Value throws for a quality record with an empty id; the catch then logs the
                    // error and returns false without searching the remaining records.
                    if (myGlobals.theApp.dsEINZELQUALITAET.Load("tk_EinzelqualitaetID").lVal.Value == id)
                    {
                        Field("EinzelqualitaetBezeichnung").strVal = myGlobals.theApp.dsEINZELQUALITAET.Load("Bezeichnung").strVal;

                        return true;
                    }

                    myGlobals.theApp.dsEINZELQUALITAET.MoveNext();
                }

                return false;

            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_tk_EinzelqualitaetID ", ex);
                return false;
            }
        }

        /// <summary>
        /// Validation for mode 4: both cross sections, length and piece count must be set and
        /// non-zero, plus the quality check with single quality on.
        /// </summary>
        private bool pf_QUE()
        {
            //------------------------------------------------------------------ QUE
            if (myGlobals.Erfassungsart == 4)
            {
                try
                {
                    if (!Field("Querschnitt1").IsEmpty && Field("Querschnitt1").lVal.Value != 0)
                    {
                    }
                    else
                    {
                        tbQuerschnitt1.Focus();

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_QUE 1 ", ex);
                    return false;
                }

                try
                {
                    if (!Field("Querschnitt2").IsEmpty && Field("Querschnitt2").lVal.Value != 0)
                    {
                    }
                    else
                    {
                        tbQuerschnitt2.Focus();

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_QUE 2 ", ex);
                    return false;
                }

                try
                {
                    if (!Field("Laenge_Temp").IsEmpty && Field("Laenge_Temp").lVal.Value != 0)
                    {
                    }
                    else
                    {
                        tbLaenge.Focus();

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_QUE 3 ", ex);
                    return false;
                }

                try
                {
                    if (!Field("Stueck").IsEmpty && Field("Stueck").lVal.Value != 0)
                    {
                    }
                    else
                    {
                        tbStueck.Focus();

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_QUE 4 ", ex);
                    return false;
                }

                // The quality check runs last, after all the numeric fields.
                if (PARAMETER.QualitaetEinzel == "J")
                {
                    if (!pf_tk_EinzelqualitaetID(Field("tk_EinzelqualitaetID").lVal))
                    {
                        tbtk_QualitaetID.Focus();

                        return false;
                    }
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// Validation for mode 5: only the quantity must be set and non-zero.
        /// </summary>
        private bool pf_m23()
        {
            if (myGlobals.Erfassungsart == 5)
            {
                try
                {
                    if (!Field("Menge").IsEmpty && Field("Menge").lVal.Value != 0)
                    {
                    }
                    else
                    {
                        tbMenge.Focus();

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_m23 1 ", ex);
                    return false;
                }

                return true;
            }

            return true;
            
        }

        /// <summary>
        /// Validation for mode 6: thickness, length, width and piece count must be set and
        /// non-zero, plus the quality check.
        /// </summary>
        private bool pf_PLA()
        {
            //------------------------------------------------------------------ PLA
            if (myGlobals.Erfassungsart == 6)
            {
                try
                {
                    if (!Field("Staerke_Temp").IsEmpty && Field("Staerke_Temp").lVal.Value != 0)
                    {
                    }
                    else
                    {
                        tbStaerke.Focus();

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_PLA 1 ", ex);
                    return false;
                }

                try
                {
                    if (!Field("Laenge_Temp").IsEmpty && Field("Laenge_Temp").lVal.Value != 0)
                    {
                    }
                    else
                    {
                        tbLaenge.Focus();

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_PLA 2 ", ex);
                    return false;
                }

                try
                {
                    if (!Field("Breite_Temp").IsEmpty && Field("Breite_Temp").lVal.Value != 0)
                    {
                    }
                    else
                    {
                        tbBreite.Focus();

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_PLA 3 ", ex);
                    return false;
                }

                try
                {
                    // Unlike modes 1 and 2, the piece count is checked, because SetFields leaves
                    // it empty in mode 6.
                    if (!Field("Stueck").IsEmpty && Field("Stueck").lVal.Value != 0)
                    {
                    }
                    else
                    {
                        tbStueck.Focus();

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_PLA 4 ", ex);
                    return false;
                }

                if (PARAMETER.QualitaetEinzel == "J")
                {
                    if (!pf_tk_EinzelqualitaetID(Field("tk_EinzelqualitaetID").lVal))
                    {
                        tbtk_QualitaetID.Focus();

                        return false;
                    }
                }

                return true;
            }

            return true;
        }

        public override void btEnter_Click(object sender, EventArgs e)
        {

            // Enter and the auto-save timer share this one save path.
            SaveDataset();
        }

        /// <summary>
        /// Saves the record being entered or edited. It runs the validators, of which only the one
        /// for the current mode can fail, then converts units from the _Temp fields, sets the keys,
        /// and computes volume and area before base.SaveDs. On success it may back up, moves on
        /// with MoveNext and plays a sound. Conversion and calculation errors are only logged, and
        /// the save still goes ahead.
        /// </summary>
        private void SaveDataset()
        {
            // Focus leaves the entry boxes before the fields are read.
            Focus();

            //------------------------------------------------------------------ PAK BLO
            if (!pf_PAK_BLO()) return; 

            //------------------------------------------------------------------ PAR
            if (!pf_PAR()) return;

            //------------------------------------------------------------------ QUE
            if (!pf_QUE()) return;

            //------------------------------------------------------------------ M23
            if (!pf_m23()) return;

            //------------------------------------------------------------------ PLA
            if (!pf_PLA()) return;



            //------------------------------------------------------------------ Breite
            try
            {
                // Mode 6 and whole-centimetre entry store ten times the typed width, so 24 becomes
                // 240.
                if (myGlobals.Erfassungsart == 6)
                {
                    Field("Breite").lVal = Field("Breite_Temp").lVal * 10;
                }
                else
                {
                    // Decimal centimetre entry stores the typed value unchanged, and SetPrevString
                    // divides it by 10.0 for display.
                    if ((PARAMETER.BreiteDezimal == "J") && (PARAMETER.BreiteLaenge == "Z"))
                    {
                        Field("Breite").lVal = Field("Breite_Temp").lVal;
                    }
                    else
                    {
                        Field("Breite").lVal = Field("Breite_Temp").lVal * 10;
                    }
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " SaveDataset 1 ", ex);
            }

            //------------------------------------------------------------------ Staerke
            try
            {
                // With StaerkeEingabe N a typed 24 is stored as 240; SetPrevString divides by 10
                // again.
                if (PARAMETER.StaerkeEingabe == "J")
                {
                    Field("Staerke").lVal = Field("Staerke_Temp").lVal;
                }
                else
                {
                    Field("Staerke").lVal = Field("Staerke_Temp").lVal * 10;
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " SaveDataset 2 ", ex);
            }
            //------------------------------------------------------------------ Laenge
            try
            {
                // Length is stored as typed in every mode.
                Field("Laenge").lVal = Field("Laenge_Temp").lVal;
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " SaveDataset 2-1 ", ex);
            }
            //------------------------------------------------------------------ pk_EinzelqualitaetID
            try
            {
                // Without single quality no quality id is stored, whatever the field held.
                if (PARAMETER.QualitaetEinzel == "N")
                {
                    Field("tk_EinzelqualitaetID").lVal = null;
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " SaveDataset 3 ", ex);
            }

            //------------------------------------------------------------------ IDFile - PaketNr
            if ((myGlobals.Erfassungsart == 1) || (myGlobals.Erfassungsart == 4) || (myGlobals.Erfassungsart == 5) || (myGlobals.Erfassungsart == 6))
            {
                // Modes without blocks store no block number.
                try
                {
                    Field("pk_IDFile").lVal = myGlobals.pk_IDFile;
                    Field("pk_PaketNr").lVal = myGlobals.pk_PaketNr[0];

                    Field("pk_BlockNr").lVal = null;
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SaveDataset 4 ", ex);
                }
            }

            // Mode 2 stores the single block.
            if (myGlobals.Erfassungsart == 2)
            {
                try
                {
                    Field("pk_IDFile").lVal = myGlobals.pk_IDFile;
                    Field("pk_PaketNr").lVal = myGlobals.pk_PaketNr[0];
                    Field("pk_BlockNr").lVal = myGlobals.pk_BlockNr[0];
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SaveDataset 5 ", ex);
                }
            }

            // Keys come from the pair of the current position, so each record of a round is stored
            // under its own package and block.
            if (myGlobals.Erfassungsart == 3)
            {
                try
                {
                    Field("pk_IDFile").lVal = myGlobals.pk_IDFile;
                    Field("pk_PaketNr").lVal = myGlobals.pk_PaketNr[m_iPARLine];
                    Field("pk_BlockNr").lVal = myGlobals.pk_BlockNr[m_iPARLine];
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SaveDataset 6 ", ex);
                }
            }

            //------------------------------------------------------------------ m3
            if ((myGlobals.Erfassungsart == 1) || (myGlobals.Erfassungsart == 2) || (myGlobals.Erfassungsart == 3))
            {
                // Modes 1 to 3 have no piece count in the volume.
                try
                {
                    // The divisors rescale the stored values before CalcM3: length 400, width 150
                    // and thickness 240 are passed as 4, 0.15 and 0.024. ConvertToLong turns the
                    // result into the stored long.
                    double m3 = myGlobals.CalcM3(Field("Laenge").lVal.Value / 100f, Field("Breite").lVal.Value / 1000f, Field("Staerke").lVal.Value / 10000f);

                    Field("m3").lVal = myGlobals.ConvertToLong(m3);
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " m3 berechnen - PAK BLO PAR", ex);
                }
            }

            // Mode 4 passes both cross sections and the piece count.
            if (myGlobals.Erfassungsart == 4)
            {
                try
                {
                    // Both cross sections are divided by 1000 and the piece count is passed as
                    // stored.
                    double m3 = myGlobals.CalcM3(Field("Laenge").lVal.Value / 100f, Field("Querschnitt1").lVal.Value / 1000f, Field("Querschnitt2").lVal.Value / 1000f, Field("Stueck").lVal.Value);

                    Field("m3").lVal = myGlobals.ConvertToLong(m3);
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " m3 berechnen - QUE ", ex);
                }
            }

            if (myGlobals.Erfassungsart == 5)
            {
                try
                {
                    // In mode 5 the entered quantity is itself the volume, and the area below is
                    // set to 0. Menge holds thousandths, m3 millionths.
                    Field("m3").lVal = Field("Menge").lVal * 1000;
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " m3 berechnen - m23 ", ex);
                }
            }

            // Mode 6 passes the piece count as well.
            if (myGlobals.Erfassungsart == 6)
            {
                try
                {
                    double m3 = myGlobals.CalcM3(Field("Laenge").lVal.Value / 100f, Field("Breite").lVal.Value / 1000f, Field("Staerke").lVal.Value / 10000f, Field("Stueck").lVal.Value);

                    Field("m3").lVal = myGlobals.ConvertToLong(m3);
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " m3 berechnen - PLA ", ex);
                }
            }

            //------------------------------------------------------------------ m2
            if ((myGlobals.Erfassungsart == 1) || (myGlobals.Erfassungsart == 2) || (myGlobals.Erfassungsart == 3))
            {
                // Modes 1 to 3 use length and width for the area, without a piece count.
                try
                {
                    double m2 = myGlobals.CalcM2(Field("Laenge").lVal.Value / 100f, Field("Breite").lVal.Value / 1000f);

                    Field("m2").lVal = myGlobals.ConvertToLong(m2);
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " m2 berechnen - PAK BLO PAR", ex);
                }
            }

            if (myGlobals.Erfassungsart == 4)
            {
                try
                {
                    // Only the second cross section enters the area in mode 4, together with the
                    // piece count.
                    double m2 = myGlobals.CalcM2(Field("Laenge").lVal.Value / 100f, Field("Querschnitt2").lVal.Value / 1000f, Field("Stueck").lVal.Value);

                    Field("m2").lVal = myGlobals.ConvertToLong(m2);
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " m2 berechnen - QUE ", ex);
                }
            }

            // No area for quantity records.
            if (myGlobals.Erfassungsart == 5)
            {
                try
                {
                    Field("m2").lVal = 0;
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " m2 berechnen - m23 ", ex);
                }
            }

            if (myGlobals.Erfassungsart == 6)
            {
                try
                {
                    double m2 = myGlobals.CalcM2(Field("Laenge").lVal.Value / 100f, Field("Breite").lVal.Value / 1000f, Field("Stueck").lVal.Value);

                    Field("m2").lVal = myGlobals.ConvertToLong(m2);
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " m2 berechnen - PLA ", ex);
                }
            }


            try
            {
                // The width just entered becomes the one btWiederholung repeats.
                m_WiederhBreite = Field("Breite_Temp").IsEmpty ? 0 : Field("Breite_Temp").lVal.Value;

                // Only the first record of an empty package sets the preset length, so the first
                // saved record decides it for all records that follow.
                if ((PARAMETER.LaengeVorbelegung == "J") && IsFirstDS())
                { 
                    m_VorbLaenge = Field("Laenge_Temp").lVal.Value; 
                }

                // Captured before SaveDs, so bIsEof tells whether a new record was being saved.
                bool bIsEof = Dataset.Eof;

                // Nothing after this runs when the base save fails: no backup, no move and no
                // sound.
                if (base.SaveDs())
                {
                    if (bIsEof)
                    {
                        // Every 50th saved new record, at counts 50, 100 and so on, triggers
                        // MyBackup when automatic backup is on; edits of existing records never
                        // do.
                        if (Dataset.RecordCount % 50 == 0)
                        {
                            if (myGlobals.theApp.AUTOMATIC_DATABACKUP)
                            {
                                myGlobals.theApp.MyBackup();
                            }
                        }
                    }

                    // Moves on to the next record or a freshly prefilled one and shifts the
                    // previews.
                    MoveNext();

                    try
                    {
                        // timersound.wav is looked up next to the executing assembly. CodeBase is
                        // a URI, so Uri.LocalPath turns it into a file path.
                        string PWDest = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                        PWDest += @"\timersound.wav";

                        // A missing file or playback error is logged and does not undo the save.
                        OpenNETCF.Media.SoundPlayer sp = new OpenNETCF.Media.SoundPlayer(PWDest);
                        sp.Play();
                    }
                    catch (Exception ex)
                    {
                        myGlobals.theApp.WriteToLogFile(this.ToString() + " SaveDataset 8 ", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " SaveDataset 7 ", ex);
            }
        }

        /// <summary>
        /// Copies at most 700 qualities into the global lookup arrays and sets the page count of
        /// the quality keyboard. The count is (i - 1) / page_length + 1. For example, with
        /// page_length 20, 40 entries give 2 pages and 41 give 3. With no entries there is still
        /// one page.
        /// </summary>
        private void FillBOOK_EinzelQualitaet()
        {
            // Each call starts from the first quality record.
            try
            {
                myGlobals.theApp.dsEINZELQUALITAET.MoveFirst();

                int i = 0;
                // i counts the entries copied and feeds the page count below.
                while ((i < myGlobals.theApp.dsEINZELQUALITAET.RecordCount) && (i < 700))
                {
                    myGlobals.lEinzelQualitaetID[i] = myGlobals.theApp.dsEINZELQUALITAET.Load("tk_EinzelqualitaetID").lVal.Value;
                    myGlobals.sEinzelQualitaetBezeichnung[i] = myGlobals.theApp.dsEINZELQUALITAET.Load("Bezeichnung").strVal;
                    myGlobals.theApp.dsEINZELQUALITAET.MoveNext();
                    i++;
                }

                // Either branch resets the keyboard to its first page.
                if (i == 0)
                {
                    myKeyboards.keyb_POS_einzelqualitaet.act_page = 1;
                    myKeyboards.keyb_POS_einzelqualitaet.tot_pages = 1;
                }
                else
                {
                    myKeyboards.keyb_POS_einzelqualitaet.act_page = 1;
                    myKeyboards.keyb_POS_einzelqualitaet.tot_pages = ((i - 1) / myKeyboards.keyb_POS_einzelqualitaet.page_length) + 1;
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " FillBOOK_EinzelQualitaet ", ex);
            }
        }

        /// <summary>
        /// Toggles between the numeric keyboard and the one of the focused box, such as the quality
        /// keyboard for tbtk_QualitaetID. From any other keyboard it returns to numeric.
        /// </summary>
        public override void bt123_Click(object sender, EventArgs e)
        {
            try
            {
                // On the numeric keyboard a press opens the focused box's own keyboard, which is
                // the numeric one again for most boxes.
                if (ActKeyboard == myKeyboards.keyb_POS_num)
                {
                    if (tbStaerke.Focused)
                    {
                        SetKeyboard(tbStaerke.Keyboard);
                    }
                    else if (tbLaenge.Focused)
                    {
                        SetKeyboard(tbLaenge.Keyboard);
                    }
                    else if (tbtk_QualitaetID.Focused)
                    {
                        SetKeyboard(tbtk_QualitaetID.Keyboard);
                    }
                    else if (tbBreite.Focused)
                    {
                        SetKeyboard(tbBreite.Keyboard);
                    }
                    else if (tbQuerschnitt1.Focused)
                    {
                        SetKeyboard(tbQuerschnitt1.Keyboard);
                    }
                    else if (tbQuerschnitt2.Focused)
                    {
                        SetKeyboard(tbQuerschnitt2.Keyboard);
                    }
                    else if (tbStueck.Focused)
                    {
                        SetKeyboard(tbStueck.Keyboard);
                    }
                    else if (tbMenge.Focused)
                    {
                        SetKeyboard(tbMenge.Keyboard);
                    }
                    else
                    {
                        SetKeyboard(myKeyboards.keyb_POS_num);
                    }
                }
                else
                {
                    // From the quality, menu or switch keyboard, a press returns to numeric.
                    SetKeyboard(myKeyboards.keyb_POS_num);
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " bt123_Click ", ex);
            }
        }

        /// <summary>
        /// Toggles the menu keyboard. Pressed while the menu is shown, it returns to the focused
        /// box's keyboard.
        /// </summary>
        private void btMenu_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActKeyboard == myKeyboards.keyb_POS_menu)
                {
                    if (tbStaerke.Focused)
                    {
                        SetKeyboard(tbStaerke.Keyboard);
                    }
                    else if (tbLaenge.Focused)
                    {
                        SetKeyboard(tbLaenge.Keyboard);
                    }
                    else if (tbtk_QualitaetID.Focused)
                    {
                        SetKeyboard(tbtk_QualitaetID.Keyboard);
                    }
                    else if (tbBreite.Focused)
                    {
                        SetKeyboard(tbBreite.Keyboard);
                    }
                    else if (tbQuerschnitt1.Focused)
                    {
                        SetKeyboard(tbQuerschnitt1.Keyboard);
                    }
                    else if (tbQuerschnitt2.Focused)
                    {
                        SetKeyboard(tbQuerschnitt2.Keyboard);
                    }
                    else if (tbStueck.Focused)
                    {
                        SetKeyboard(tbStueck.Keyboard);
                    }
                    else if (tbMenge.Focused)
                    {
                        SetKeyboard(tbMenge.Keyboard);
                    }
                    else
                    {
                        SetKeyboard(myKeyboards.keyb_POS_num);
                    }
                }
                else
                {
                    // Any other keyboard is replaced by the menu.
                    SetKeyboard(myKeyboards.keyb_POS_menu);
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " btMenu_Click ", ex);
            }
        }

        /// <summary>
        /// Opens formJUMP to change package in every mode except 3, where only a message is shown.
        /// </summary>
        private void btWechsel_Click(object sender, EventArgs e)
        {
            if ((myGlobals.Erfassungsart == 1) || (myGlobals.Erfassungsart == 2) || (myGlobals.Erfassungsart == 5) || (myGlobals.Erfassungsart == 4) || (myGlobals.Erfassungsart == 6))
            {
                myGlobals.theApp.SwitchToForm(myGlobals.theApp.formJUMP);
            }
            // Mode 3 cannot switch package, because the parallel pairs are fixed for the session.
            if (myGlobals.Erfassungsart == 3)
            {
                myGlobals.theApp.ShowMessageOk("Kein Paketwechsel in Blockw. Parallel-Erfassung möglich.", "OK");
            }
        }

        /// <summary>
        /// Toggles the switch keyboard, whose keys 2 to 4 carry the texts of the three stored
        /// packages. Mode 3 refuses with a message.
        /// </summary>
        private void btWechselButton_Click(object sender, EventArgs e)
        {
            if (myGlobals.Erfassungsart == 3)
            {
                myGlobals.theApp.ShowMessageOk("Kein Paketwechsel in Blockw. Parallel-Erfassung möglich.", "OK");

                return;
            }

            try
            {
                // Pressed while the switch keyboard is shown, it returns to the focused box's
                // keyboard.
                if (ActKeyboard == myKeyboards.keyb_POS_wechsel)
                {
                    if (tbStaerke.Focused)
                    {
                        SetKeyboard(tbStaerke.Keyboard);
                    }
                    else if (tbLaenge.Focused)
                    {
                        SetKeyboard(tbLaenge.Keyboard);
                    }
                    else if (tbtk_QualitaetID.Focused)
                    {
                        SetKeyboard(tbtk_QualitaetID.Keyboard);
                    }
                    else if (tbBreite.Focused)
                    {
                        SetKeyboard(tbBreite.Keyboard);
                    }
                    else if (tbQuerschnitt1.Focused)
                    {
                        SetKeyboard(tbQuerschnitt1.Keyboard);
                    }
                    else if (tbQuerschnitt2.Focused)
                    {
                        SetKeyboard(tbQuerschnitt2.Keyboard);
                    }
                    else if (tbStueck.Focused)
                    {
                        SetKeyboard(tbStueck.Keyboard);
                    }
                    else if (tbMenge.Focused)
                    {
                        SetKeyboard(tbMenge.Keyboard);
                    }
                    else
                    {
                        SetKeyboard(myKeyboards.keyb_POS_num);
                    }
                }
                else {
                    // The key texts are refreshed each time the keyboard opens. An empty preset
                    // leaves its key blank, and btWechsel1..3_Click ignore a preset with empty
                    // text.
                    if (myGlobals.Wechsel1.TEXT == "") myKeyboards.keyb_POS_wechsel.keys[2].Text1 = ""; else myKeyboards.keyb_POS_wechsel.keys[2].Text1 = myGlobals.Wechsel1.TEXT;
                    if (myGlobals.Wechsel2.TEXT == "") myKeyboards.keyb_POS_wechsel.keys[3].Text1 = ""; else myKeyboards.keyb_POS_wechsel.keys[3].Text1 = myGlobals.Wechsel2.TEXT;
                    if (myGlobals.Wechsel3.TEXT == "") myKeyboards.keyb_POS_wechsel.keys[4].Text1 = ""; else myKeyboards.keyb_POS_wechsel.keys[4].Text1 = myGlobals.Wechsel3.TEXT;

                    // The keys on this keyboard are wired to btWechsel1..3_Click as far as the
                    // presets go.
                    SetKeyboard(myKeyboards.keyb_POS_wechsel);
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " btWechselButton_Click ", ex);
            }
        }

        /// <summary>
        /// Looks in al for the entry with the same file, package and block as preset, and copies
        /// that entry's ID, TEXT and Erfassungsart into preset. Items of al must be cbData; any
        /// other type throws in the cast, which is logged.
        /// </summary>
        private void UpdatePreset(ArrayList al, cbData preset)
        {
            try
            {
                bool ex = false;
                // Placeholder value, overwritten by the first item in the loop.
                cbData cmp = new cbData("", 0, 0, 0, 0, 0);

                for (int i = 0; i < al.Count; i++)
                {
                    cmp = (cbData)al[i];

                    // Matching uses only the three key numbers; the first match ends the search.
                    if (cmp.pk_IDFile == preset.pk_IDFile && cmp.pk_PaketNr == preset.pk_PaketNr && cmp.pk_BlockNr == preset.pk_BlockNr)
                    {
                        preset.ID = cmp.ID;
                        preset.TEXT = cmp.TEXT;
                        preset.Erfassungsart = cmp.Erfassungsart;
                        ex = true;
                        break;
                    }
                }

                if (!ex)
                {
                    preset = new cbData("", 0, 0, 0, 0, 0);
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " UpdatePreset ", ex);
            }
        }

        /// <summary>
        /// Switches the form to stored package 1. An empty preset does nothing, and a header that
        /// no longer exists only shows a message. Otherwise the file, package, block and mode
        /// globals are set and InitDialog reloads everything for them.
        /// </summary>
        private void btWechsel1_Click(object sender, EventArgs e)
        {
            // An empty text marks an unused preset.
            if (myGlobals.Wechsel1.TEXT == "") return;

            // The header is checked first, so a deleted package never becomes the current one.
            if (!CheckIfKopfExists(myGlobals.Wechsel1.pk_IDFile, myGlobals.Wechsel1.pk_PaketNr, myGlobals.Wechsel1.pk_BlockNr))
            {
                myGlobals.theApp.ShowMessageOk("Paket nicht mehr vorhanden!");

                return;
            }

            // Only index 0 of the package and block arrays is set, which is all that modes 1, 2,
            // 4, 5 and 6 use.
            myGlobals.pk_IDFile = myGlobals.Wechsel1.pk_IDFile;
            myGlobals.pk_PaketNr[0] = myGlobals.Wechsel1.pk_PaketNr;
            myGlobals.pk_BlockNr[0] = myGlobals.Wechsel1.pk_BlockNr;
            myGlobals.Erfassungsart = myGlobals.Wechsel1.Erfassungsart;

            // Back to the numeric keyboard, since the switch keyboard is still shown.
            SetKeyboard(myKeyboards.keyb_POS_num);

            // m_bInitDialog is true here, so this is the full reload with layout, records and new
            // cursor position.
            InitDialog();
        }

        /// <summary>
        /// Same as btWechsel1_Click, for stored package 2.
        /// </summary>
        private void btWechsel2_Click(object sender, EventArgs e)
        {
            if (myGlobals.Wechsel2.TEXT == "") return;

            if (!CheckIfKopfExists(myGlobals.Wechsel2.pk_IDFile, myGlobals.Wechsel2.pk_PaketNr, myGlobals.Wechsel2.pk_BlockNr))
            {
                myGlobals.theApp.ShowMessageOk("Paket nicht mehr vorhanden!");

                return;
            }

            myGlobals.pk_IDFile = myGlobals.Wechsel2.pk_IDFile;
            myGlobals.pk_PaketNr[0] = myGlobals.Wechsel2.pk_PaketNr;
            myGlobals.pk_BlockNr[0] = myGlobals.Wechsel2.pk_BlockNr;
            myGlobals.Erfassungsart = myGlobals.Wechsel2.Erfassungsart;

            SetKeyboard(myKeyboards.keyb_POS_num);

            InitDialog();
        }

        /// <summary>
        /// Same as btWechsel1_Click, for stored package 3.
        /// </summary>
        private void btWechsel3_Click(object sender, EventArgs e)
        {
            if (myGlobals.Wechsel3.TEXT == "") return;

            if (!CheckIfKopfExists(myGlobals.Wechsel3.pk_IDFile, myGlobals.Wechsel3.pk_PaketNr, myGlobals.Wechsel3.pk_BlockNr))
            {
                myGlobals.theApp.ShowMessageOk("Paket nicht mehr vorhanden!");

                return;
            }

            myGlobals.pk_IDFile = myGlobals.Wechsel3.pk_IDFile;
            myGlobals.pk_PaketNr[0] = myGlobals.Wechsel3.pk_PaketNr;
            myGlobals.pk_BlockNr[0] = myGlobals.Wechsel3.pk_BlockNr;
            myGlobals.Erfassungsart = myGlobals.Wechsel3.Erfassungsart;

            SetKeyboard(myKeyboards.keyb_POS_num);

            InitDialog();
        }


        /// <summary>
        /// Tells whether a header record exists for file and package, or for the block when BlockNr
        /// is not 0. Errors count as not existing.
        /// </summary>
        private bool CheckIfKopfExists(long IDFile, long PaketNr, long BlockNr)
        {
            try
            {
                string strSQL = "";

                // BlockNr 0 means a package without blocks, so the block column is left out of the
                // filter.
                if (BlockNr != 0)
                {
                    strSQL = "SELECT * FROM " + myGlobals.theApp.dsKOPF.TableName + " WHERE pk_IDFile = " + IDFile.ToString() + " AND pk_PaketNr = " + PaketNr.ToString() + " AND pk_BlockNr = " + BlockNr.ToString();
                }
                else
                {
                    strSQL = "SELECT * FROM " + myGlobals.theApp.dsKOPF.TableName + " WHERE pk_IDFile = " + IDFile.ToString() + " AND pk_PaketNr = " + PaketNr.ToString();
                }

                // The query takes dsKOPF's table name but runs on dsAUSWERTUNG_KOPF, which is
                // emptied first, so dsKOPF's content and cursor are left alone.
                myGlobals.theApp.dsAUSWERTUNG_KOPF.ClearTable(null);
                myGlobals.theApp.dsAUSWERTUNG_KOPF.Reset(null);

                myGlobals.theApp.dsAUSWERTUNG_KOPF.ExecSql(strSQL);

                // One matching record is enough.
                if (myGlobals.theApp.dsAUSWERTUNG_KOPF.RecordCount > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " CheckIfKopfExists ", ex);
                return false;
            }
        }

        /// <summary>
        /// Records which entry box has focus, for InitDialog's short path.
        /// </summary>
        private void SetActualTextBoxDb()
        {
            // If no box has focus it stays null, and InitDialog then focuses nothing.
            m_ActTextBoxDb = null;

            if (tbNr.Focused)
            {
                m_ActTextBoxDb = tbNr;
            }

            if (tbStaerke.Focused)
            {
                m_ActTextBoxDb = tbStaerke;
            }

            if (tbLaenge.Focused)
            {
                m_ActTextBoxDb = tbLaenge;
            }

            if (tbtk_QualitaetID.Focused)
            {
                m_ActTextBoxDb = tbtk_QualitaetID;
            }

            if (tbBreite.Focused)
            {
                m_ActTextBoxDb = tbBreite;
            }

            if (tbQuerschnitt1.Focused)
            {
                m_ActTextBoxDb = tbQuerschnitt1;
            }

            if (tbQuerschnitt2.Focused)
            {
                m_ActTextBoxDb = tbQuerschnitt2;
            }

            if (tbStueck.Focused)
            {
                m_ActTextBoxDb = tbStueck;
            }

            if (tbMenge.Focused)
            {
                m_ActTextBoxDb = tbMenge;
            }
        }

        /// <summary>
        /// Remembers the focused box, then opens the evaluation form for the current pair in mode
        /// 3, for the block in mode 2, and for the whole package, with BlockNr 0, in the other
        /// modes.
        /// </summary>
        private void btm3_Click(object sender, EventArgs e)
        {
            // Done before switching, while the box still has focus.
            SetActualTextBoxDb();

            // Mode 3 evaluates the pair of the current position, m_iPARLine.
            if (myGlobals.Erfassungsart == 3)
            {
                myGlobals.theApp.formAUSWERTUNG.IDFile = myGlobals.pk_IDFile;
                myGlobals.theApp.formAUSWERTUNG.PaketNr = myGlobals.pk_PaketNr[m_iPARLine];
                myGlobals.theApp.formAUSWERTUNG.BlockNr = myGlobals.pk_BlockNr[m_iPARLine];

                myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUSWERTUNG);
            }
            if (myGlobals.Erfassungsart == 2)
            {
                myGlobals.theApp.formAUSWERTUNG.IDFile = myGlobals.pk_IDFile;
                myGlobals.theApp.formAUSWERTUNG.PaketNr = myGlobals.pk_PaketNr[0];
                myGlobals.theApp.formAUSWERTUNG.BlockNr = myGlobals.pk_BlockNr[0];

                myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUSWERTUNG);
            }
            // Block 0 here means the whole package.
            if (myGlobals.Erfassungsart == 1 || myGlobals.Erfassungsart == 4 || myGlobals.Erfassungsart == 5 || myGlobals.Erfassungsart == 6)
            {
                myGlobals.theApp.formAUSWERTUNG.IDFile = myGlobals.pk_IDFile;
                myGlobals.theApp.formAUSWERTUNG.PaketNr = myGlobals.pk_PaketNr[0];
                myGlobals.theApp.formAUSWERTUNG.BlockNr = 0;

                myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUSWERTUNG);
            }
        }

        /// <summary>
        /// Sums m3, m2 and Stueck over all POS records of the file. m3 and m2 go through
        /// ConvertToDouble, while Stueck is taken as stored. An empty sum, which SQL SUM gives when
        /// no record matches, leaves the caller's value unchanged, and so does an error, which is
        /// logged.
        /// </summary>
        public void Auswertung_Aufmass(long pk_IDFile, ref double m3, ref double m2, ref long stueck)
        {
            string strSQL = "";

            try
            {
                // The result dataset is emptied first so that no old sums are read.
                myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.ClearTable(null);
                myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.ClearFields();

                // The table name POS is written into the query directly, not taken from
                // Dataset.TableName.
                strSQL = "SELECT SUM(m3) AS [SumNum1], SUM(m2) AS [SumNum2], SUM(Stueck) AS [SumNum3] FROM POS WHERE pk_IDFile = " + pk_IDFile.ToString(); 

                myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.ExecSql(strSQL);

                // An aggregate query returns one row even with no matching records; the IsEmpty
                // checks below handle the NULL sums.
                if (myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.RecordCount > 0)
                {
                    myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.MoveFirst();

                    // Each output is written only when its sum is present, so the caller's initial
                    // values act as defaults.
                    if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("SumNum1").IsEmpty)
                    {
                        m3 = myGlobals.ConvertToDouble(myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("SumNum1"));
                    }
                    if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("SumNum2").IsEmpty)
                    {
                        m2 = myGlobals.ConvertToDouble(myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("SumNum2"));
                    }
                    if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("SumNum3").IsEmpty)
                    {
                        stueck = myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("SumNum3").lVal.Value;
                    }                    
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " Auswertung_Aufmass ", ex);
            }
        }

        /// <summary>
        /// Like Auswertung_Aufmass, but for one package; a block number above 0 narrows it to that
        /// block.
        /// </summary>
        public void Auswertung_Paket(long pk_IDFile, long pk_PaketNr, long pk_BlockNr, ref double m3, ref double m2, ref long stueck)
        {
            string strSQL = "";

            try
            {
                myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.ClearTable(null);
                myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.ClearFields();

                // Blocks are numbered from 1, so 0 or less selects the whole package.
                if (pk_BlockNr > 0)
                {
                    strSQL = "SELECT SUM(m3) AS [SumNum1], SUM(m2) AS [SumNum2], SUM(Stueck) AS [SumNum3] FROM POS WHERE pk_IDFile = " + pk_IDFile.ToString() + " AND pk_PaketNr = " + pk_PaketNr.ToString() + " AND pk_BlockNr = " + pk_BlockNr.ToString();
                }
                else
                {
                    strSQL = "SELECT SUM(m3) AS [SumNum1], SUM(m2) AS [SumNum2], SUM(Stueck) AS [SumNum3] FROM POS WHERE pk_IDFile = " + pk_IDFile.ToString() + " AND pk_PaketNr = " + pk_PaketNr.ToString();
                }

                myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.ExecSql(strSQL);

                if (myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.RecordCount > 0)
                {
                    myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.MoveFirst();

                    if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("SumNum1").IsEmpty)
                    {
                        m3 = myGlobals.ConvertToDouble(myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("SumNum1"));
                    }
                    if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("SumNum2").IsEmpty)
                    {
                        m2 = myGlobals.ConvertToDouble(myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("SumNum2"));
                    }
                    if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("SumNum3").IsEmpty)
                    {
                        stueck = myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("SumNum3").lVal.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " Auswertung_Paket ", ex);
            }
        }

        /// <summary>
        /// Deletes the record under the cursor after a Yes. The form then shows the record the
        /// cursor is on afterwards, or a prefilled new record at Eof, and rebuilds previews and
        /// focus.
        /// </summary>
        private void btLoeschen_Click(object sender, EventArgs e)
        {
            // Refused in mode 3 and on the new record at Eof, which is not saved yet.
            if (myGlobals.Erfassungsart == 3 || Dataset.Eof)
            {
                return;
            }

            if (myGlobals.theApp.ShowMessageYesNo("Datensatz löschen?") == DialogResult.Yes)
            {
                try
                {
                    // The database delete comes first; the steps below only refresh the screen.
                    Dataset.DeleteDs();

                    ClearFields();

                    // Deleting the last saved record leaves the cursor at Eof, so a new record is
                    // prefilled.
                    if (Dataset.Eof)
                    {
                        SetFields();
                    }
                    else
                    {
                        Read();
                    }

                    // Previews are rebuilt from scratch, since the deleted record may have been
                    // one of them.
                    SetPrev();
                    SetFocus();
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " btLoeschen_Click 1 ", ex);
                }
            }
        }

        /// <summary>
        /// Previous record, then back to the numeric keyboard.
        /// </summary>
        private void btMPrev_Click(object sender, EventArgs e)
        {
            MovePrev();
            SetKeyboard(myKeyboards.keyb_POS_num);
        }

        /// <summary>
        /// Next record, then back to the numeric keyboard.
        /// </summary>
        private void btMNext_Click(object sender, EventArgs e)
        {
            MoveNext();
            SetKeyboard(myKeyboards.keyb_POS_num);
        }

        /// <summary>
        /// Jumps to the first record and loads it for editing.
        /// </summary>
        private void btAnfang_Click(object sender, EventArgs e)
        {
            // Already at the start: nothing to do.
            if (Dataset.Bof)
            {
                return;
            }

            // The first record is read for editing.
            Dataset.MoveFirst();

            // The first record belongs to pair 0 of round 0 in parallel entry.
            if (myGlobals.Erfassungsart == 3) SetPARPosition(0);

            // Previews stay empty here, since no record lies before the first one.
            ClearFields();

            Read();

            SetPrev();
            SetFocus();
        }

        /// <summary>
        /// Parallel entry: the records of the pairs lie in rounds of PAR in pair order, so the
        /// record at this index (from 0) belongs to pair index % PAR of round index / PAR. The
        /// title shows that pair.
        /// </summary>
        private void SetPARPosition(int index)
        {
            // With PAR 3, index 7 gives pair 1 of round 2.
            m_iPARLine = index % myGlobals.PAR;
            m_iPARPage = index / myGlobals.PAR;
            lbTitle2.Text = "P:" + myGlobals.pk_PaketNr[m_iPARLine].ToString() + "|B:" + myGlobals.pk_BlockNr[m_iPARLine].ToString() + "|H:" + myGlobals.HolzartKuerzel[m_iPARLine] + "|Q:" + myGlobals.QualitaetKuerzel[m_iPARLine];
        }

        /// <summary>
        /// Jumps past the last record to a new, prefilled record.
        /// </summary>
        private void btEnde_Click(object sender, EventArgs e)
        {
            // Already on the new record: nothing to do.
            if (Dataset.Eof)
            {
                return;
            }

            // Same positioning as in InitDialog: the last record, then one step past it.
            Dataset.MoveLast();

            if (!Dataset.Eof)
            {
                Dataset.MoveNext();
            }

            // As in InitDialog, the new record belongs to the pair after the last saved one.
            if (myGlobals.Erfassungsart == 3) SetPARPosition(Dataset.RecordCount);

            // Previews come from the records before the new position, then the new record is
            // prefilled.
            SetPrev();

            ClearFields();
            SetFields();

            SetFocus();
        }

        /// <summary>
        /// Repeats the last width: writes m_WiederhBreite into the width field and saves at once,
        /// in modes 1 and 2 only. The other fields keep what SetFields or the user put in them.
        /// </summary>
        private void btWiederholung_Click(object sender, EventArgs e)
        {
            if ((myGlobals.Erfassungsart == 1) || (myGlobals.Erfassungsart == 2))
            {
                try
                {
                    // A width of 0 means none is known yet, so nothing is saved.
                    if (m_WiederhBreite > 0)
                    {
                        Field(tbBreite.DbField.Name).lVal = m_WiederhBreite;
                        tbBreite.Text = Field(tbBreite.DbField.Name).lVal.Value.ToString();

                        // Runs the full save, including validation, so a missing thickness or
                        // length still stops it.
                        SaveDataset();
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " btWiederholung_Click ", ex);
                }
            }
            else
            {
                myGlobals.theApp.ShowMessageOk("Wiederholung der Breite nur in PAK- und BLO-Erfassung möglich!");
            }
        }

        /// <summary>
        /// Reads QualitaetKuerzel from the first header record of the package, or of the block when
        /// pk_BlockNr is not 0. It returns an empty string when there is no record, the field is
        /// empty or the query fails. The query replaces whatever dsKOPF held before.
        /// </summary>
        private string GetQualitaetKuerzelFromKopf(long pk_IDFile, long pk_PaketNr, long pk_BlockNr)
        {
            try
            {
                string strSQL = "";

                // Modes without blocks pass 0 here and match any header of the package.
                if (pk_BlockNr == 0)
                {
                    strSQL = "SELECT * FROM " + myGlobals.theApp.dsKOPF.TableName + " WHERE pk_IDFile = " + pk_IDFile.ToString() + " AND pk_PaketNr = " + pk_PaketNr.ToString();
                }
                else
                {
                    strSQL = "SELECT * FROM " + myGlobals.theApp.dsKOPF.TableName + " WHERE pk_IDFile = " + pk_IDFile.ToString() + " AND pk_PaketNr = " + pk_PaketNr.ToString() + " AND pk_BlockNr = " + pk_BlockNr.ToString();
                }

                // Runs on dsKOPF itself, replacing its content.
                myGlobals.theApp.dsKOPF.ExecSql(strSQL);

                if (myGlobals.theApp.dsKOPF.RecordCount > 0)
                {
                    myGlobals.theApp.dsKOPF.MoveFirst();

                    // An empty field gives "", so the title shows nothing after "Q:".
                    return myGlobals.theApp.dsKOPF.Load("QualitaetKuerzel").IsEmpty ? "" : myGlobals.theApp.dsKOPF.Load("QualitaetKuerzel").strVal;
                }

                return "";
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " GetQualitaetKuerzelFromKopf ", ex);
                return "";
            }
        }

        /// <summary>
        /// Same lookup as GetQualitaetKuerzelFromKopf, returning HolzartKuerzel for the "H:" part
        /// of the title.
        /// </summary>
        private string GetHolzartKuerzelFromKopf(long pk_IDFile, long pk_PaketNr, long pk_BlockNr)
        {
            try
            {
                string strSQL = "";

                if (pk_BlockNr == 0)
                {
                    strSQL = "SELECT * FROM " + myGlobals.theApp.dsKOPF.TableName + " WHERE pk_IDFile = " + pk_IDFile.ToString() + " AND pk_PaketNr = " + pk_PaketNr.ToString();
                }
                else
                {
                    strSQL = "SELECT * FROM " + myGlobals.theApp.dsKOPF.TableName + " WHERE pk_IDFile = " + pk_IDFile.ToString() + " AND pk_PaketNr = " + pk_PaketNr.ToString() + " AND pk_BlockNr = " + pk_BlockNr.ToString();
                }

                myGlobals.theApp.dsKOPF.ExecSql(strSQL);

                if (myGlobals.theApp.dsKOPF.RecordCount > 0)
                {
                    myGlobals.theApp.dsKOPF.MoveFirst();

                    // An empty field gives "", so the title shows nothing after "H:".
                    return myGlobals.theApp.dsKOPF.Load("HolzartKuerzel").IsEmpty ? "" : myGlobals.theApp.dsKOPF.Load("HolzartKuerzel").strVal;
                }

                return "";
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " GetHolzartKuerzelFromKopf ", ex);
                return "";
            }
        }
    }
}
