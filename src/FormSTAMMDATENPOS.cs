/*
 * Maintains one of six lookup tables, picked by the SD value before InitDialog runs, as a
 * scrolling list. Five read-only label rows show the records just before the cursor of m_DS, and
 * one row of text boxes below them holds the record at the cursor, or a new entry when the cursor
 * is past the last record. The text boxes are bound to the form's own dataset, and values are
 * copied by hand between its fields tk_ID, Kuerzel and Bezeichnung and the target table's columns:
 * MyRead copies them in and btEnter_Click copies them out. Every navigation step moves the preview
 * rows and the cursor together, stepping back to read older records and forward again so the
 * cursor ends on the record being edited. SD values 1, 2, 3 and 5 show an abbreviation column; 4
 * and 6 hide it and require the name instead.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Data.SqlServerCe;

using Sense.Forms;
using Sense.Db;

namespace DorvoTec
{
    public class FormSTAMMDATENPOS : FormDb
    {
        /// <summary>
        /// Name of the ID column in the target table, for example tk_HolzsorteID when SD is 1; it
        /// is used for sorting, reading and duplicate checks.
        /// </summary>
        private string m_strNameID;
        /// <summary>
        /// Name of the text column shown in the third column; it is "Name" for SD 6 and
        /// "Bezeichnung" for every other SD value that InitDialog handles.
        /// </summary>
        private string m_strNameBezeichnung;
        /// <summary>
        /// Target table whose cursor drives the whole form; a position past the last record means a
        /// new entry is being typed.
        /// </summary>
        private ClassDbDataset m_DS;
        /// <summary>
        /// Table selector set through SD; InitDialog, SetPage, SetPrevString, btEnter_Click and
        /// MyRead all branch on it.
        /// </summary>
        private int m_iSD;

        /// <summary>
        /// Designer container; it stays null here, so Dispose only disposes the base form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Entry boxes bound to the fields of dsSTAMMDATENPOS, not to m_DS, so typing does not
        /// change the target table until btEnter_Click copies the values.
        /// </summary>
        private TextBoxDb tbtk_ID;
        private TextBoxDb tbKuerzel;
        private TextBoxDb tbBezeichnung;
        /// <summary>
        /// Column headers; their texts are filled in by InitDialog according to SD.
        /// </summary>
        private Label lbCol1;
        private Label lbCol2;
        private Label lbCol3;
        /// <summary>
        /// Preview grid: the first digit is the row, where 1 is the record just before the cursor
        /// and 5 is the record five before it; the second digit is the column (ID, abbreviation,
        /// name).
        /// </summary>
        private Label lbPrev1_1;
        private Label lbPrev1_2;
        private Label lbPrev1_3;
        private Label lbPrev2_3;
        private Label lbPrev2_2;
        private Label lbPrev2_1;
        private Label lbPrev5_3;
        private Label lbPrev5_2;
        private Label lbPrev5_1;
        private Label lbPrev4_3;
        private Label lbPrev4_2;
        private Label lbPrev4_1;
        private Label lbPrev3_3;
        private Label lbPrev3_2;
        private Label lbPrev3_1;
        private ButtonKeyb btkeyb_alpha;
        private ButtonKeyb btkeyb_sonder;
        private ButtonKeyb btMenu;
        private ButtonKeyb btLoeschen;
        private ButtonKeyb btMPrev;
        private ButtonKeyb btMNext;
        private ButtonKeyb btAnfang;
        private ButtonKeyb btEnde;

        /// <summary>
        /// Write-only; it must be set before InitDialog, because a value other than 1 to 6 matches
        /// no branch there and leaves the labels and m_DS as they were before.
        /// </summary>
        public int SD { set { m_iSD = value; } }

        public FormSTAMMDATENPOS()
        {
            InitializeComponent();

            // The form's own entry dataset; base.Field and this.Dataset.Field read from here,
            // while m_DS is the table that is actually edited.
            base.Dataset = (ClassDbDataset)myGlobals.theApp.dsSTAMMDATENPOS;

            // Zeilen
            lbCol1.Bounds = new Rectangle(5, 0, 29, 20);
            // Column 1 rows are stacked 17 pixels apart from y 20 down to 88, with row 5 at the
            // top; the ID entry box sits just below them at y 105. Columns 2 and 3 are placed
            // later by SetPage because their layout depends on SD.
            lbPrev5_1.Bounds = new Rectangle(5, 20, 30, 17);
            lbPrev4_1.Bounds = new Rectangle(5, 37, 30, 17);
            lbPrev3_1.Bounds = new Rectangle(5, 54, 30, 17);
            lbPrev2_1.Bounds = new Rectangle(5, 71, 30, 17);
            lbPrev1_1.Bounds = new Rectangle(5, 88, 30, 17);
            tbtk_ID.Bounds = new Rectangle(5, 105, 30, 18);
            
            // Schrift
            lbCol1.Font = myGlobals.myFont;
            lbCol2.Font = myGlobals.myFont;
            lbCol3.Font = myGlobals.myFont;
            lbPrev5_1.Font = myGlobals.myFont;
            lbPrev4_1.Font = myGlobals.myFont;
            lbPrev3_1.Font = myGlobals.myFont;
            lbPrev2_1.Font = myGlobals.myFont;
            lbPrev1_1.Font = myGlobals.myFont;
            lbPrev5_2.Font = myGlobals.myFont;
            lbPrev4_2.Font = myGlobals.myFont;
            lbPrev3_2.Font = myGlobals.myFont;
            lbPrev2_2.Font = myGlobals.myFont;
            lbPrev1_2.Font = myGlobals.myFont;
            lbPrev5_3.Font = myGlobals.myFont;
            lbPrev4_3.Font = myGlobals.myFont;
            lbPrev3_3.Font = myGlobals.myFont;
            lbPrev2_3.Font = myGlobals.myFont;
            lbPrev1_3.Font = myGlobals.myFont;
            tbtk_ID.Font = myGlobals.myFont;
            tbKuerzel.Font = myGlobals.myFont;
            tbBezeichnung.Font = myGlobals.myFont;

            try
            {
                // Each box is given its field in the entry dataset and the keyboard it brings up;
                // the ID box gets the numeric keyboard and the two text boxes get the alpha
                // keyboard.
                this.tbtk_ID.SetProperties(this.Dataset.Field("tk_ID"), 3, myKeyboards.keyb_STAMMDATENPOS_num, null);
                this.tbKuerzel.SetProperties(this.Dataset.Field("Kuerzel"), 1, myKeyboards.keyb_STAMMDATENPOS_alpha, null);
                this.tbBezeichnung.SetProperties(this.Dataset.Field("Bezeichnung"), 3, myKeyboards.keyb_STAMMDATENPOS_alpha, null);

                // The numeric keyboard is shown first, since the ID box becomes the central field
                // that takes focus.
                this.ActKeyboard = this.Keyboard = myKeyboards.keyb_STAMMDATENPOS_num;

                this.ClearFields();
            }
            catch (Exception e)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " Konstruktor ", e);
            }
        }
        /// <summary>
        /// Sets up the form for the table chosen by SD, loads that table sorted by ID and puts its
        /// cursor past the last record, so the screen opens on a new entry showing the last five
        /// records above it.
        /// </summary>
        public override void InitDialog()
        {
            base.InitDialog();

            if (this.m_iSD == 1)
            {
                // Each branch sets the headers, the target table with its ID and name columns, and
                // the width of entry field 2. That width is 20 characters for every SD except 4,
                // where it is 5.
                this.lbCol1.Text = "Nr";
                this.lbCol2.Text = "Abk";
                this.lbCol3.Text = "Holzsorte";
                this.m_strNameID = "tk_HolzsorteID";
                this.m_strNameBezeichnung = "Bezeichnung";
                this.m_DS = myGlobals.theApp.dsHOLZSORTE;
                this.Dataset.Fields[2].Before = 20;
                this.Dataset.Fields[2].After = 0;
                this.Dataset.Fields[2].Length = 20;
                // The box is bound again after the field's lengths change, so it picks up the new
                // limits.
                this.tbBezeichnung.DbField = this.Dataset.Fields[2];
            }
            if (this.m_iSD == 2)
            {
                this.lbCol1.Text = "Nr";
                this.lbCol2.Text = "Abk";
                this.lbCol3.Text = "Zusatz";
                this.m_strNameID = "tk_ZusatzID";
                this.m_strNameBezeichnung = "Bezeichnung";
                this.m_DS = myGlobals.theApp.dsZUSATZ;
                this.Dataset.Fields[2].Before = 20;
                this.Dataset.Fields[2].After = 0;
                this.Dataset.Fields[2].Length = 20;
                this.tbBezeichnung.DbField = this.Dataset.Fields[2];
            }
            if (this.m_iSD == 3)
            {
                this.lbCol1.Text = "Nr";
                this.lbCol2.Text = "Abk";
                this.lbCol3.Text = "Qualität";
                this.m_strNameID = "tk_QualitaetID";
                this.m_strNameBezeichnung = "Bezeichnung";
                this.m_DS = myGlobals.theApp.dsQUALITAET;
                this.Dataset.Fields[2].Before = 20;
                this.Dataset.Fields[2].After = 0;
                this.Dataset.Fields[2].Length = 20;
                this.tbBezeichnung.DbField = this.Dataset.Fields[2];
            }
            if (this.m_iSD == 4)
            {
                // SD 4 and SD 6 leave lbCol2 untouched because SetPage hides that column for them.
                this.lbCol1.Text = "Nr";
                this.lbCol3.Text = "Einzel-Qualität";
                this.m_strNameID = "tk_EinzelqualitaetID";
                this.m_strNameBezeichnung = "Bezeichnung";
                this.m_DS = myGlobals.theApp.dsEINZELQUALITAET;
                this.Dataset.Fields[2].Before = 5;
                this.Dataset.Fields[2].After = 0;
                this.Dataset.Fields[2].Length = 5;
                this.tbBezeichnung.DbField = this.Dataset.Fields[2];
            }
            if (this.m_iSD == 5)
            {
                this.lbCol1.Text = "Nr";
                this.lbCol2.Text = "Abk";
                this.lbCol3.Text = "Holzart";
                this.m_strNameID = "tk_HolzartID";
                this.m_strNameBezeichnung = "Bezeichnung";
                this.m_DS = myGlobals.theApp.dsHOLZART;
                this.Dataset.Fields[2].Before = 20;
                this.Dataset.Fields[2].After = 0;
                this.Dataset.Fields[2].Length = 20;
                this.tbBezeichnung.DbField = this.Dataset.Fields[2];
            }
            if (this.m_iSD == 6)
            {
                this.lbCol1.Text = "Nr";
                this.lbCol3.Text = "Vermesser";
                this.m_strNameID = "tk_VermesserID";
                this.m_strNameBezeichnung = "Name";
                this.m_DS = myGlobals.theApp.dsVERMESSER;
                this.Dataset.Fields[2].Before = 20;
                this.Dataset.Fields[2].After = 0;
                this.Dataset.Fields[2].Length = 20;
                this.tbBezeichnung.DbField = this.Dataset.Fields[2];
            }
            // Letzten Datensatz ermitteln
            try
            {
                // The entry dataset is moved past its last record as well; if it is already at
                // Eof, the extra MoveNext is skipped.
                this.Dataset.MoveLast();
                if (!this.Dataset.Eof)
                {
                    this.Dataset.MoveNext();
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 1 ", ex);
            }
            try
            {
                // Ascending order by ID is what SetFields relies on to treat the record before the
                // end as the highest ID, and what keeps the preview rows in number order.
                this.m_DS.ExecSql("SELECT * FROM " + this.m_DS.TableName + " ORDER BY " + this.m_strNameID + " ASC");
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 2 ", ex);
            }
            try
            {
                // Past the last record is the new-entry position; MoveNext is skipped when the
                // table is empty and the cursor is already at Eof.
                this.m_DS.MoveLast();
                if (!this.m_DS.Eof)
                {
                    this.m_DS.MoveNext();
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 3 ", ex);
            }
            // Order matters here: CentralField must be set before SetPage focuses it, SetPrev
            // fills the rows from the cursor and puts it back, and SetFields then proposes the
            // next ID.
            this.ClearFields();
            this.CentralField = tbtk_ID;
            this.SetPrev();
            this.SetFields();
            this.SetPage();
        }
        /// <summary>
        /// When the menu keyboard is showing, Close only brings back the keyboard of the focused
        /// box, or keyb_POS_num if none has focus. A second press leaves for formSTAMMDATEN.
        /// </summary>
        public override void btClose_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ActKeyboard == myKeyboards.keyb_STAMMDATENPOS_menu)
                {
                    if (this.tbtk_ID.Focused)
                    {
                        this.SetKeyboard(this.tbtk_ID.Keyboard);
                    }
                    else if (this.tbKuerzel.Focused)
                    {
                        this.SetKeyboard(this.tbKuerzel.Keyboard);
                    }
                    else if (this.tbBezeichnung.Focused)
                    {
                        this.SetKeyboard(this.tbBezeichnung.Keyboard);
                    }
                    else
                    {
                        this.SetKeyboard(myKeyboards.keyb_POS_num);
                    }
                }
                else
                {
                    myGlobals.theApp.SwitchToForm((FormBase)myGlobals.theApp.formSTAMMDATEN);
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " btClose_Click ", ex);
            }
        }
        /// <summary>
        /// Proposes an ID for a new entry: 1 when the table is empty, otherwise one above the ID of
        /// the record just before the cursor. For example, if that record holds 7, the entry shows
        /// 8. It is called when the cursor is past the end.
        /// </summary>
        private void SetFields()
        {
            bool IsFirst = this.IsFirstDS();
            if (!IsFirst)
            {
                // It steps back only to read the neighbouring record; the MoveNext at the end puts
                // the cursor back so a save still happens at the new-entry position.
                this.m_DS.MovePrev();
            }
            try
            {
                if (IsFirst)
                {
                    // The value is written to the entry field first and then shown from that
                    // field, so the box and the field that btEnter_Click checks always hold the
                    // same number.
                    base.Field(this.tbtk_ID.DbField.Name).lVal = 1;
                    this.tbtk_ID.Text = base.Field(this.tbtk_ID.DbField.Name).lVal.Value.ToString();
                }
                else
                {
                    base.Field(this.tbtk_ID.DbField.Name).lVal = this.m_DS.Load(this.m_strNameID).lVal + 1;
                    this.tbtk_ID.Text = base.Field(this.tbtk_ID.DbField.Name).lVal.Value.ToString();
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " SetFields 1 ", ex);
            }
            if (!IsFirst)
            {
                this.m_DS.MoveNext();
            }
        }
        /// <summary>
        /// Lays out columns 2 and 3 and the Enter order of the boxes for the current SD, then
        /// selects the base page. SD 1, 2, 3 and 5 use page 1 and SD 4 and 6 use page 2.
        /// </summary>
        private void SetPage()
        {
            this.CentralField.Focus();

            if (this.m_iSD == 1 || this.m_iSD == 2 || this.m_iSD == 3 || this.m_iSD == 5)
            {
                // 1. Seite
                this.lbCol2.Visible = true;
                this.lbPrev5_2.Visible = true;
                this.lbPrev4_2.Visible = true;
                this.lbPrev3_2.Visible = true;
                this.lbPrev2_2.Visible = true;
                this.lbPrev1_2.Visible = true;

                // Three-column layout: ID is 30 wide at x 5, abbreviation is 35 wide at x 35 and
                // name is 165 wide at x 70. The name column ends at x 235.
                this.lbCol2.Bounds = new Rectangle(35, 0, 34, 20);
                this.lbCol3.Bounds = new Rectangle(70, 0, 165, 20);

                this.lbPrev5_2.Bounds = new Rectangle(35, 20, 35, 17);
                this.lbPrev4_2.Bounds = new Rectangle(35, 37, 35, 17);
                this.lbPrev3_2.Bounds = new Rectangle(35, 54, 35, 17);
                this.lbPrev2_2.Bounds = new Rectangle(35, 71, 35, 17);
                this.lbPrev1_2.Bounds = new Rectangle(35, 88, 35, 17);

                this.lbPrev5_3.Bounds = new Rectangle(70, 20, 165, 17);
                this.lbPrev4_3.Bounds = new Rectangle(70, 37, 165, 17);
                this.lbPrev3_3.Bounds = new Rectangle(70, 54, 165, 17);
                this.lbPrev2_3.Bounds = new Rectangle(70, 71, 165, 17);
                this.lbPrev1_3.Bounds = new Rectangle(70, 88, 165, 17);

                this.tbKuerzel.Bounds = new Rectangle(35, 105, 35, 18);
                this.tbBezeichnung.Bounds = new Rectangle(70, 105, 165, 18);

                // Neue Größe zuweisen
                this.ResizeControl((Control)this.lbCol2);
                this.ResizeControl((Control)this.lbCol3);
                this.ResizeControl((Control)this.lbPrev5_2);
                this.ResizeControl((Control)this.lbPrev4_2);
                this.ResizeControl((Control)this.lbPrev3_2);
                this.ResizeControl((Control)this.lbPrev2_2);
                this.ResizeControl((Control)this.lbPrev1_2);
                this.ResizeControl((Control)this.lbPrev5_3);
                this.ResizeControl((Control)this.lbPrev4_3);
                this.ResizeControl((Control)this.lbPrev3_3);
                this.ResizeControl((Control)this.lbPrev2_3);
                this.ResizeControl((Control)this.lbPrev1_3);
                this.ResizeControl((Control)this.tbKuerzel);
                this.ResizeControl((Control)this.tbBezeichnung);

                // Enter moves ID to abbreviation to name; null on the last box ends the chain
                // there.
                this.tbtk_ID.AfterInputField = tbKuerzel;
                this.tbKuerzel.AfterInputField = tbBezeichnung;
                this.tbBezeichnung.AfterInputField = null;

                try
                {
                    base.Page = 1;
                    base.ShowPage();
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPage 1 ", ex);
                }
            }
            else
            {
                // Two-column layout: the abbreviation column is hidden and the name column moves
                // left to x 35, directly after the ID.
                this.lbCol2.Visible = false;
                this.lbPrev5_2.Visible = false;
                this.lbPrev4_2.Visible = false;
                this.lbPrev3_2.Visible = false;
                this.lbPrev2_2.Visible = false;
                this.lbPrev1_2.Visible = false;

                this.lbCol3.Bounds = new Rectangle(35, 0, 165, 20);

                this.lbPrev5_3.Bounds = new Rectangle(35, 20, 165, 17);
                this.lbPrev4_3.Bounds = new Rectangle(35, 37, 165, 17);
                this.lbPrev3_3.Bounds = new Rectangle(35, 54, 165, 17);
                this.lbPrev2_3.Bounds = new Rectangle(35, 71, 165, 17);
                this.lbPrev1_3.Bounds = new Rectangle(35, 88, 165, 17);

                this.tbBezeichnung.Bounds = new Rectangle(35, 105, 165, 18);

                // Neue Größe zuweisen
                this.ResizeControl((Control)this.lbCol3);
                this.ResizeControl((Control)this.lbPrev5_3);
                this.ResizeControl((Control)this.lbPrev4_3);
                this.ResizeControl((Control)this.lbPrev3_3);
                this.ResizeControl((Control)this.lbPrev2_3);
                this.ResizeControl((Control)this.lbPrev1_3);
                this.ResizeControl((Control)this.tbBezeichnung);

                // Without an abbreviation box, Enter on the ID goes straight to the name.
                this.tbtk_ID.AfterInputField = tbBezeichnung;
                this.tbBezeichnung.AfterInputField = null;

                try
                {
                    base.Page = 2;
                    base.ShowPage();
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPage 2 ", ex);
                }
            }
            // Focus is set again after ShowPage so the ID box is focused once the page is shown.
            this.CentralField.Focus();
        }
        /// <summary>
        /// Rebuilds all five preview rows from m_DS: it clears them, then steps back one record at
        /// a time, filling row 1, then row 2 and so on up to row 5. Each step back happens only
        /// while Bof is false, and each MovePrev taken is matched by one MoveNext on the way out,
        /// so the cursor ends where it started. Near the start of the table the upper rows stay
        /// empty.
        /// </summary>
        private void SetPrev()
        {
            this.SetPrevEmpty();
            try
            {
                if (!this.m_DS.Bof)
                {
                    this.m_DS.MovePrev();
                    this.SetPrevString(this.lbPrev1_1, this.lbPrev1_2, this.lbPrev1_3);
                    if (!this.m_DS.Bof)
                    {
                        this.m_DS.MovePrev();
                        this.SetPrevString(this.lbPrev2_1, this.lbPrev2_2, this.lbPrev2_3);
                        if (!this.m_DS.Bof)
                        {
                            this.m_DS.MovePrev();
                            this.SetPrevString(this.lbPrev3_1, this.lbPrev3_2, this.lbPrev3_3);
                            if (!this.m_DS.Bof)
                            {
                                this.m_DS.MovePrev();
                                this.SetPrevString(this.lbPrev4_1, this.lbPrev4_2, this.lbPrev4_3);
                                if (!this.m_DS.Bof)
                                {
                                    this.m_DS.MovePrev();
                                    this.SetPrevString(this.lbPrev5_1, this.lbPrev5_2, this.lbPrev5_3);
                                    this.m_DS.MoveNext();
                                }
                                this.m_DS.MoveNext();
                            }
                            this.m_DS.MoveNext();
                        }
                        this.m_DS.MoveNext();
                    }
                    this.m_DS.MoveNext();
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPrev ", ex);
            }
        }
        /// <summary>
        /// Writes the record at the cursor of m_DS into one preview row. The ID and the text
        /// columns have separate handlers, so a failed ID read still lets the name show.
        /// </summary>
        private void SetPrevString(Label lb1, Label lb2, Label lb3)
        {
            try
            {
                // lVal is nullable, so a missing ID is shown as an empty string rather than
                // failing here.
                lb1.Text = this.m_DS.Load(this.m_strNameID).lVal.ToString();
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPrevString 1 ", ex);
            }
            if (this.m_iSD == 1 || this.m_iSD == 2 || this.m_iSD == 3 || this.m_iSD == 5)
            {
                try
                {
                    lb2.Text = this.m_DS.Load("Kuerzel").strVal;
                    lb3.Text = this.m_DS.Load(this.m_strNameBezeichnung).strVal;
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPrevString 2 ", ex);
                }
            }
            else
            {
                try
                {
                    lb3.Text = this.m_DS.Load(this.m_strNameBezeichnung).strVal;
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetPrevString 2 ", ex);
                }
                
            }
        }
        /// <summary>
        /// Blanks all fifteen preview labels so that rows with no record behind them show nothing
        /// after SetPrev.
        /// </summary>
        private void SetPrevEmpty()
        {
            this.lbPrev5_1.Text = "";
            this.lbPrev5_2.Text = "";
            this.lbPrev5_3.Text = "";
            this.lbPrev4_1.Text = "";
            this.lbPrev4_2.Text = "";
            this.lbPrev4_3.Text = "";
            this.lbPrev3_1.Text = "";
            this.lbPrev3_2.Text = "";
            this.lbPrev3_3.Text = "";
            this.lbPrev2_1.Text = "";
            this.lbPrev2_2.Text = "";
            this.lbPrev2_3.Text = "";
            this.lbPrev1_1.Text = "";
            this.lbPrev1_2.Text = "";
            this.lbPrev1_3.Text = "";
        }
        /// <summary>
        /// True only when the target table has no records; if RecordCount throws, the error is
        /// logged and the table is treated as not empty.
        /// </summary>
        private bool IsFirstDS()
        {
            try
            {
                if (this.m_DS.RecordCount < 1)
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
        /// Moves to the next record without rereading the whole grid. Each preview row shifts up
        /// one place, the old row 5 is dropped, and the record being left goes into row 1. If the
        /// cursor then lands past the end, a blank entry with the next ID is shown; otherwise that
        /// record is loaded. Example: editing ID 3 with 4 and 5 stored, row 1 then shows 3 and the
        /// boxes show 4.
        /// </summary>
        public override void MoveNext()
        {
            try
            {
                if (!this.m_DS.Eof)
                {
                    // Focus is taken off the boxes before their contents are replaced.
                    this.Focus();
                    this.lbPrev5_1.Text = this.lbPrev4_1.Text;
                    this.lbPrev5_2.Text = this.lbPrev4_2.Text;
                    this.lbPrev5_3.Text = this.lbPrev4_3.Text;
                    this.lbPrev4_1.Text = this.lbPrev3_1.Text;
                    this.lbPrev4_2.Text = this.lbPrev3_2.Text;
                    this.lbPrev4_3.Text = this.lbPrev3_3.Text;
                    this.lbPrev3_1.Text = this.lbPrev2_1.Text;
                    this.lbPrev3_2.Text = this.lbPrev2_2.Text;
                    this.lbPrev3_3.Text = this.lbPrev2_3.Text;
                    this.lbPrev2_1.Text = this.lbPrev1_1.Text;
                    this.lbPrev2_2.Text = this.lbPrev1_2.Text;
                    this.lbPrev2_3.Text = this.lbPrev1_3.Text;
                    // SetPrevString reads the cursor before MoveNext, so row 1 gets the record
                    // being left.
                    this.SetPrevString(this.lbPrev1_1, this.lbPrev1_2, this.lbPrev1_3);
                    this.m_DS.MoveNext();
                    try
                    {
                        this.ClearFields();
                        if (this.m_DS.Eof)
                        {
                            this.SetFields();
                        }
                        else
                        {
                            // MyRead has no handler of its own; the catch around it logs a failed
                            // read.
                            this.MyRead();
                        }
                    }
                    catch (Exception ex)
                    {
                        myGlobals.theApp.WriteToLogFile(this.ToString() + " MoveNext 2", ex);
                    }
                    this.CentralField.Focus();
                }
            }
            catch (Exception exc)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " MoveNext 3", exc);
            }
        }
        /// <summary>
        /// Moves back one record. Each preview row shifts down, and row 5 must then be refilled
        /// with the record five before the new position. After the first MovePrev lands on the
        /// target, up to five more steps back reach that record, and the same number of MoveNext
        /// calls return to the target. Example: with IDs 1 to 8 stored and the cursor on the new
        /// entry, the boxes then show 8 and rows 1 to 5 show 7, 6, 5, 4 and 3.
        /// </summary>
        public override void MovePrev()
        {
            try
            {
                if (!this.m_DS.Bof)
                {
                    this.Focus();
                    this.lbPrev1_1.Text = this.lbPrev2_1.Text;
                    this.lbPrev1_2.Text = this.lbPrev2_2.Text;
                    this.lbPrev1_3.Text = this.lbPrev2_3.Text;
                    this.lbPrev2_1.Text = this.lbPrev3_1.Text;
                    this.lbPrev2_2.Text = this.lbPrev3_2.Text;
                    this.lbPrev2_3.Text = this.lbPrev3_3.Text;
                    this.lbPrev3_1.Text = this.lbPrev4_1.Text;
                    this.lbPrev3_2.Text = this.lbPrev4_2.Text;
                    this.lbPrev3_3.Text = this.lbPrev4_3.Text;
                    this.lbPrev4_1.Text = this.lbPrev5_1.Text;
                    this.lbPrev4_2.Text = this.lbPrev5_2.Text;
                    this.lbPrev4_3.Text = this.lbPrev5_3.Text;
                    this.lbPrev5_1.Text = "";
                    this.lbPrev5_2.Text = "";
                    this.lbPrev5_3.Text = "";
                    // The boxes are cleared before MyRead so that, for SD 4 and 6, the unused
                    // abbreviation box does not keep an old value.
                    this.ClearFields();
                    this.m_DS.MovePrev();
                    if (!this.m_DS.Bof)
                    {
                        this.m_DS.MovePrev();
                        if (!this.m_DS.Bof)
                        {
                            this.m_DS.MovePrev();
                            if (!this.m_DS.Bof)
                            {
                                this.m_DS.MovePrev();
                                if (!this.m_DS.Bof)
                                {
                                    this.m_DS.MovePrev();
                                    if (!this.m_DS.Bof)
                                    {
                                        this.m_DS.MovePrev();
                                        this.SetPrevString(this.lbPrev5_1, this.lbPrev5_2, this.lbPrev5_3);
                                        this.m_DS.MoveNext();
                                    }
                                    this.m_DS.MoveNext();
                                }
                                this.m_DS.MoveNext();
                            }
                            this.m_DS.MoveNext();
                        }
                        this.m_DS.MoveNext();
                    }
                    // Loads the record at the target position, which is where the matched moves
                    // above have returned the cursor.
                    this.MyRead();
                    this.CentralField.Focus();
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " MovePrev ", ex);
            }
        }
        /// <summary>
        /// Returns true when the ID typed into the entry can be saved, and false when another
        /// record already has it or when reading fails. n is the ID of the record at the cursor, or
        /// 0 at the new-entry position; a stored ID of 0 is treated the same way. Keeping a
        /// record's own ID skips the search, so editing record 5 and leaving 5 passes, while typing
        /// 3 when 3 exists fails.
        /// </summary>
        private bool pf_tk_ID()
        {
            bool b = false;
            long n;
            try
            {
                if (this.m_DS.Eof)
                {
                    n = 0;
                }
                else
                {
                    n = (long)this.m_DS.Load(this.m_strNameID).lVal;
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_tk_ID 1 ", ex);
                return false;
            }
            try
            {
                // The search runs when the ID was changed or when this is a new entry. It starts
                // from the first record and stops at the first match.
                if (base.Field("tk_ID").lVal.Value != n || n == 0)
                {
                    this.m_DS.MoveFirst();
                    while (!this.m_DS.Eof)
                    {
                        if (this.m_DS.Load(this.m_strNameID).lVal == base.Field("tk_ID").lVal)
                        {
                            b = true;
                            break;
                        }
                        this.m_DS.MoveNext();
                    }
                    // The search moves the cursor, so it is put back: past the end for a new
                    // entry, or onto the record whose ID is n by scanning again from the first
                    // record.
                    if (n == 0)
                    {
                        this.m_DS.MoveLast();
                        if (!this.m_DS.Eof)
                        {
                            this.m_DS.MoveNext();
                        }
                    }
                    else
                    {
                        this.m_DS.MoveFirst();
                        while (!this.m_DS.Eof)
                        {
                            if (this.m_DS.Load(this.m_strNameID).lVal.Value == n)
                            {
                                break;
                            }
                            this.m_DS.MoveNext();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " pf_tk_ID 2 ", ex);
                return false;
            }
            if (b)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Saves the entry in a fixed order of checks: the ID must be present and at least 1, it
        /// must not belong to another record, and the required text must be there. Only then are
        /// the values copied into m_DS and saved, and MoveNext advances the screen.
        /// </summary>
        public override void btEnter_Click(object sender, EventArgs e)
        {
            this.Focus();
            try
            {
                // An empty ID and an ID below 1 both give the same message; an exception during
                // this check is only logged and the next checks still run.
                if (!base.Field("tk_ID").IsEmpty)
                {
                    if (base.Field("tk_ID").lVal < 1)
                    {
                        myGlobals.theApp.ShowMessageOk("Nummer fehlt!", "OK");
                        this.tbtk_ID.Focus();
                        return;
                    }
                }
                else
                {
                    myGlobals.theApp.ShowMessageOk("Nummer fehlt!", "OK");
                    this.tbtk_ID.Focus();
                    return;
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Click 1 ", ex);
            }

            // pf_tk_ID also puts the cursor back where it was, so the save below acts at the same
            // position the user was editing.
            if (this.pf_tk_ID() == false)
            {
                myGlobals.theApp.ShowMessageOk("Nummer existiert bereits!", "OK");
                this.tbtk_ID.Focus();
                return;
            }

            // SD 1, 2, 3 and 5 require an abbreviation and leave the name optional; SD 4 and 6
            // have no abbreviation and require the name.
            if (this.m_iSD == 1 || this.m_iSD == 2 || this.m_iSD == 3 || this.m_iSD == 5)
            {
                try
                {
                    if (this.tbKuerzel.Text.Trim().Length < 1)
                    {
                        myGlobals.theApp.ShowMessageOk("Abkürzung fehlt!", "OK");
                        this.tbKuerzel.Focus();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Click 2 ", ex);
                }
            }
            else
            {
                try
                {
                    if (this.tbBezeichnung.Text.Trim().Length < 1)
                    {
                        myGlobals.theApp.ShowMessageOk("Bezeichnung fehlt!", "OK");
                        this.tbBezeichnung.Focus();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Click 3 ", ex);
                }
            }

            try
            {
                // m_DS's fields are cleared first so that no column keeps a value from an earlier
                // record; then the ID from the entry dataset is copied into the table's own ID
                // column.
                this.m_DS.ClearFields();
                this.m_DS.Field(this.m_strNameID).lVal = base.Field("tk_ID").lVal;
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Click 4 ", ex);
            }
            if (this.m_iSD == 1 || this.m_iSD == 2 || this.m_iSD == 3 || this.m_iSD == 5)
            {
                try
                {
                    this.m_DS.Field("Kuerzel").strVal = base.Field("Kuerzel").strVal;
                    // An empty name is not copied for these tables, so the name column stays as
                    // ClearFields left it.
                    if (!base.Field("Bezeichnung").IsEmpty)
                    {
                        this.m_DS.Field(this.m_strNameBezeichnung).strVal = base.Field("Bezeichnung").strVal;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Click 5 ", ex);
                }
            }
            else
            {
                try
                {
                    // The form's Bezeichnung field goes to m_strNameBezeichnung, which is the Name
                    // column for SD 6.
                    this.m_DS.Field(this.m_strNameBezeichnung).strVal = base.Field("Bezeichnung").strVal;
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Click 6 ", ex);
                }
            }
            try
            {
                this.m_DS.SaveDs();
                // After saving, MoveNext puts the saved record into preview row 1 and shows either
                // the following record or a fresh entry with the next ID.
                this.MoveNext();
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Clieck 7 ", ex);
            }
        }
        private void btkeyb_alpha_Click(object sender, EventArgs e)
        {
            this.SetKeyboard(myKeyboards.keyb_STAMMDATENPOS_alpha);
        }
        private void btkeyb_sonder_Click(object sender, EventArgs e)
        {
            this.SetKeyboard(myKeyboards.keyb_STAMMDATENPOS_sonder);
        }
        public override void bt123_Click(object sender, EventArgs e)
        {
            this.SetKeyboard(myKeyboards.keyb_STAMMDATENPOS_num);
        }
        /// <summary>
        /// Toggles the menu keyboard. Leaving it brings back the keyboard of whichever box has
        /// focus, which is the same choice that btClose_Click makes.
        /// </summary>
        private void btMenu_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ActKeyboard == myKeyboards.keyb_STAMMDATENPOS_menu)
                {
                    if (this.tbtk_ID.Focused)
                    {
                        this.SetKeyboard(this.tbtk_ID.Keyboard);
                    }
                    else if (this.tbKuerzel.Focused)
                    {
                        this.SetKeyboard(this.tbKuerzel.Keyboard);
                    }
                    else if (this.tbBezeichnung.Focused)
                    {
                        this.SetKeyboard(this.tbBezeichnung.Keyboard);
                    }
                    else
                    {
                        this.SetKeyboard(myKeyboards.keyb_POS_num);
                    }
                }
                else
                {
                    this.SetKeyboard(myKeyboards.keyb_STAMMDATENPOS_menu);
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " btMenu_Click ", ex);
            }
        }
        /// <summary>
        /// Deletes only when the cursor is on a stored record and the user confirms. Afterwards the
        /// boxes show whatever is now at the cursor, or a new entry with the next ID if the cursor
        /// is past the end, and SetPrev rebuilds the rows because the shift logic of MoveNext and
        /// MovePrev does not cover a removed record.
        /// </summary>
        private void btLoeschen_Click(object sender, EventArgs e)
        {
            if (!this.m_DS.Eof)
            {
                if (myGlobals.theApp.ShowMessageYesNo("Datensatz löschen?") == DialogResult.Yes)
                {
                    try
                    {
                        this.m_DS.DeleteDs();
                        this.ClearFields();
                        if (this.m_DS.Eof)
                        {
                            this.SetFields();
                        }
                        else
                        {
                            this.MyRead();
                        }
                        this.SetPrev();
                        this.CentralField.Focus();
                    }
                    catch (Exception ex)
                    {
                        myGlobals.theApp.WriteToLogFile(this.ToString() + " btLoeschen_Click 1 ", ex);
                    }
                }
            }
        }
        /// <summary>
        /// The menu keyboard is selected again after the move, which ends with the ID box focused,
        /// so the navigation buttons stay on screen for repeated presses.
        /// </summary>
        private void btMPrev_Click(object sender, EventArgs e)
        {
            this.MovePrev();
            this.SetKeyboard(myKeyboards.keyb_STAMMDATENPOS_menu);
        }
        private void btMNext_Click(object sender, EventArgs e)
        {
            this.MoveNext();
            this.SetKeyboard(myKeyboards.keyb_STAMMDATENPOS_menu);
        }
        /// <summary>
        /// Jumps to the first record and loads it into the boxes. SetPrev runs first, while the
        /// cursor is on the target, and leaves it there for MyRead. This handler has no catch, so a
        /// failure in MyRead is not logged here.
        /// </summary>
        private void btAnfang_Click(object sender, EventArgs e)
        {
            if (!this.m_DS.Bof)
            {
                this.m_DS.MoveFirst();
                this.SetPrev();
                this.MyRead();
                this.CentralField.Focus();
            }
        }
        /// <summary>
        /// Does nothing when the cursor is already on the new entry. Otherwise it goes past the
        /// last record, shows the last five records in the rows, and offers a blank entry with the
        /// next ID.
        /// </summary>
        private void btEnde_Click(object sender, EventArgs e)
        {
            if (!this.m_DS.Eof)
            {
                this.m_DS.MoveLast();
                if (!this.m_DS.Eof)
                {
                    this.m_DS.MoveNext();
                }
                this.SetPrev();
                this.ClearFields();
                this.SetFields();
                this.CentralField.Focus();
            }
        }
        /// <summary>
        /// Copies the record at the cursor of m_DS into the entry dataset and the boxes: the ID
        /// always, the abbreviation only for SD 1, 2, 3 and 5, and the text from
        /// m_strNameBezeichnung. A null ID makes lVal.Value throw, and callers catch or pass on
        /// that exception.
        /// </summary>
        private void MyRead()
        {
            base.Field(tbtk_ID.DbField.Name).lVal = this.m_DS.Load(this.m_strNameID).lVal;
            this.tbtk_ID.Text = base.Field(tbtk_ID.DbField.Name).lVal.Value.ToString();
            if (this.m_iSD == 1 || this.m_iSD == 2 || this.m_iSD == 3 || this.m_iSD == 5)
            {
                base.Field(tbKuerzel.DbField.Name).strVal = this.m_DS.Load("Kuerzel").strVal;
                this.tbKuerzel.Text = base.Field(tbKuerzel.DbField.Name).strVal;
            }
            base.Field(tbBezeichnung.DbField.Name).strVal = this.m_DS.Load(this.m_strNameBezeichnung).strVal;
            this.tbBezeichnung.Text = base.Field(tbBezeichnung.DbField.Name).strVal;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the positions given here for the grid and the boxes are replaced at run
        /// time by the constructor and SetPage, while the buttons keep these positions and have
        /// their Click handlers wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbtk_ID = new Sense.Db.TextBoxDb();
            this.tbKuerzel = new Sense.Db.TextBoxDb();
            this.tbBezeichnung = new Sense.Db.TextBoxDb();
            this.lbCol1 = new System.Windows.Forms.Label();
            this.lbCol2 = new System.Windows.Forms.Label();
            this.lbCol3 = new System.Windows.Forms.Label();
            this.lbPrev1_1 = new System.Windows.Forms.Label();
            this.lbPrev1_2 = new System.Windows.Forms.Label();
            this.lbPrev1_3 = new System.Windows.Forms.Label();
            this.lbPrev2_3 = new System.Windows.Forms.Label();
            this.lbPrev2_2 = new System.Windows.Forms.Label();
            this.lbPrev2_1 = new System.Windows.Forms.Label();
            this.lbPrev5_3 = new System.Windows.Forms.Label();
            this.lbPrev5_2 = new System.Windows.Forms.Label();
            this.lbPrev5_1 = new System.Windows.Forms.Label();
            this.lbPrev4_3 = new System.Windows.Forms.Label();
            this.lbPrev4_2 = new System.Windows.Forms.Label();
            this.lbPrev4_1 = new System.Windows.Forms.Label();
            this.lbPrev3_3 = new System.Windows.Forms.Label();
            this.lbPrev3_2 = new System.Windows.Forms.Label();
            this.lbPrev3_1 = new System.Windows.Forms.Label();
            this.btkeyb_alpha = new Sense.Forms.ButtonKeyb();
            this.btkeyb_sonder = new Sense.Forms.ButtonKeyb();
            this.btMenu = new Sense.Forms.ButtonKeyb();
            this.btLoeschen = new Sense.Forms.ButtonKeyb();
            this.btMPrev = new Sense.Forms.ButtonKeyb();
            this.btMNext = new Sense.Forms.ButtonKeyb();
            this.btAnfang = new Sense.Forms.ButtonKeyb();
            this.btEnde = new Sense.Forms.ButtonKeyb();
            this.SuspendLayout();
            // 
            // tbtk_ID
            // 
            this.tbtk_ID.AfterInputField = null;
            this.tbtk_ID.Caret = 0;
            this.tbtk_ID.DbField = null;
            this.tbtk_ID.DecimalPlaces = 0;
            this.tbtk_ID.Keyboard = null;
            this.tbtk_ID.Label = null;
            this.tbtk_ID.Location = new System.Drawing.Point(14, 153);
            this.tbtk_ID.Name = "tbtk_ID";
            this.tbtk_ID.Page = 0;
            this.tbtk_ID.Size = new System.Drawing.Size(59, 21);
            this.tbtk_ID.TabIndex = 3;
            this.tbtk_ID.Text = "tbtk_ID";
            this.tbtk_ID.ValidateFor = Sense.Forms.ValidationType.None;
            // 
            // tbKuerzel
            // 
            this.tbKuerzel.AfterInputField = null;
            this.tbKuerzel.Caret = 0;
            this.tbKuerzel.DbField = null;
            this.tbKuerzel.DecimalPlaces = 0;
            this.tbKuerzel.Keyboard = null;
            this.tbKuerzel.Label = null;
            this.tbKuerzel.Location = new System.Drawing.Point(79, 153);
            this.tbKuerzel.Name = "tbKuerzel";
            this.tbKuerzel.Page = 0;
            this.tbKuerzel.Size = new System.Drawing.Size(59, 21);
            this.tbKuerzel.TabIndex = 4;
            this.tbKuerzel.Text = "tbKuerzel";
            this.tbKuerzel.ValidateFor = Sense.Forms.ValidationType.None;
            // 
            // tbBezeichnung
            // 
            this.tbBezeichnung.AfterInputField = null;
            this.tbBezeichnung.Caret = 0;
            this.tbBezeichnung.DbField = null;
            this.tbBezeichnung.DecimalPlaces = 0;
            this.tbBezeichnung.Keyboard = null;
            this.tbBezeichnung.Label = null;
            this.tbBezeichnung.Location = new System.Drawing.Point(144, 153);
            this.tbBezeichnung.Name = "tbBezeichnung";
            this.tbBezeichnung.Page = 0;
            this.tbBezeichnung.Size = new System.Drawing.Size(73, 21);
            this.tbBezeichnung.TabIndex = 5;
            this.tbBezeichnung.Text = "tbBezeichnung";
            this.tbBezeichnung.ValidateFor = Sense.Forms.ValidationType.None;
            // 
            // lbCol1
            // 
            this.lbCol1.BackColor = System.Drawing.Color.Black;
            this.lbCol1.ForeColor = System.Drawing.SystemColors.Window;
            this.lbCol1.Location = new System.Drawing.Point(14, 10);
            this.lbCol1.Name = "lbCol1";
            this.lbCol1.Size = new System.Drawing.Size(52, 20);
            this.lbCol1.Text = "lbCol1";
            // 
            // lbCol2
            // 
            this.lbCol2.BackColor = System.Drawing.Color.Black;
            this.lbCol2.ForeColor = System.Drawing.SystemColors.Window;
            this.lbCol2.Location = new System.Drawing.Point(79, 10);
            this.lbCol2.Name = "lbCol2";
            this.lbCol2.Size = new System.Drawing.Size(52, 20);
            this.lbCol2.Text = "lbCol2";
            // 
            // lbCol3
            // 
            this.lbCol3.BackColor = System.Drawing.Color.Black;
            this.lbCol3.ForeColor = System.Drawing.SystemColors.Window;
            this.lbCol3.Location = new System.Drawing.Point(144, 10);
            this.lbCol3.Name = "lbCol3";
            this.lbCol3.Size = new System.Drawing.Size(73, 20);
            this.lbCol3.Text = "lbCol3";
            // 
            // lbPrev1_1
            // 
            this.lbPrev1_1.Location = new System.Drawing.Point(14, 130);
            this.lbPrev1_1.Name = "lbPrev1_1";
            this.lbPrev1_1.Size = new System.Drawing.Size(70, 20);
            this.lbPrev1_1.Text = "lbPrev1_1";
            // 
            // lbPrev1_2
            // 
            this.lbPrev1_2.Location = new System.Drawing.Point(90, 130);
            this.lbPrev1_2.Name = "lbPrev1_2";
            this.lbPrev1_2.Size = new System.Drawing.Size(70, 20);
            this.lbPrev1_2.Text = "lbPrev1_2";
            // 
            // lbPrev1_3
            // 
            this.lbPrev1_3.Location = new System.Drawing.Point(166, 130);
            this.lbPrev1_3.Name = "lbPrev1_3";
            this.lbPrev1_3.Size = new System.Drawing.Size(71, 20);
            this.lbPrev1_3.Text = "lbPrev1_3";
            // 
            // lbPrev2_3
            // 
            this.lbPrev2_3.Location = new System.Drawing.Point(166, 110);
            this.lbPrev2_3.Name = "lbPrev2_3";
            this.lbPrev2_3.Size = new System.Drawing.Size(71, 20);
            this.lbPrev2_3.Text = "lbPrev2_3";
            // 
            // lbPrev2_2
            // 
            this.lbPrev2_2.Location = new System.Drawing.Point(90, 110);
            this.lbPrev2_2.Name = "lbPrev2_2";
            this.lbPrev2_2.Size = new System.Drawing.Size(70, 20);
            this.lbPrev2_2.Text = "lbPrev2_2";
            // 
            // lbPrev2_1
            // 
            this.lbPrev2_1.Location = new System.Drawing.Point(14, 110);
            this.lbPrev2_1.Name = "lbPrev2_1";
            this.lbPrev2_1.Size = new System.Drawing.Size(70, 20);
            this.lbPrev2_1.Text = "lbPrev2_1";
            // 
            // lbPrev5_3
            // 
            this.lbPrev5_3.Location = new System.Drawing.Point(166, 50);
            this.lbPrev5_3.Name = "lbPrev5_3";
            this.lbPrev5_3.Size = new System.Drawing.Size(71, 20);
            this.lbPrev5_3.Text = "lbPrev5_3";
            // 
            // lbPrev5_2
            // 
            this.lbPrev5_2.Location = new System.Drawing.Point(90, 50);
            this.lbPrev5_2.Name = "lbPrev5_2";
            this.lbPrev5_2.Size = new System.Drawing.Size(70, 20);
            this.lbPrev5_2.Text = "lbPrev5_2";
            // 
            // lbPrev5_1
            // 
            this.lbPrev5_1.Location = new System.Drawing.Point(14, 50);
            this.lbPrev5_1.Name = "lbPrev5_1";
            this.lbPrev5_1.Size = new System.Drawing.Size(70, 20);
            this.lbPrev5_1.Text = "lbPrev5_1";
            // 
            // lbPrev4_3
            // 
            this.lbPrev4_3.Location = new System.Drawing.Point(166, 70);
            this.lbPrev4_3.Name = "lbPrev4_3";
            this.lbPrev4_3.Size = new System.Drawing.Size(71, 20);
            this.lbPrev4_3.Text = "lbPrev4_3";
            // 
            // lbPrev4_2
            // 
            this.lbPrev4_2.Location = new System.Drawing.Point(90, 70);
            this.lbPrev4_2.Name = "lbPrev4_2";
            this.lbPrev4_2.Size = new System.Drawing.Size(70, 20);
            this.lbPrev4_2.Text = "lbPrev4_2";
            // 
            // lbPrev4_1
            // 
            this.lbPrev4_1.Location = new System.Drawing.Point(14, 70);
            this.lbPrev4_1.Name = "lbPrev4_1";
            this.lbPrev4_1.Size = new System.Drawing.Size(70, 20);
            this.lbPrev4_1.Text = "lbPrev4_1";
            // 
            // lbPrev3_3
            // 
            this.lbPrev3_3.Location = new System.Drawing.Point(166, 90);
            this.lbPrev3_3.Name = "lbPrev3_3";
            this.lbPrev3_3.Size = new System.Drawing.Size(71, 20);
            this.lbPrev3_3.Text = "lbPrev3_3";
            // 
            // lbPrev3_2
            // 
            this.lbPrev3_2.Location = new System.Drawing.Point(90, 90);
            this.lbPrev3_2.Name = "lbPrev3_2";
            this.lbPrev3_2.Size = new System.Drawing.Size(70, 20);
            this.lbPrev3_2.Text = "lbPrev3_2";
            // 
            // lbPrev3_1
            // 
            this.lbPrev3_1.Location = new System.Drawing.Point(14, 90);
            this.lbPrev3_1.Name = "lbPrev3_1";
            this.lbPrev3_1.Size = new System.Drawing.Size(70, 20);
            this.lbPrev3_1.Text = "lbPrev3_1";
            // 
            // btkeyb_alpha
            // 
            this.btkeyb_alpha.Location = new System.Drawing.Point(14, 180);
            this.btkeyb_alpha.Name = "btkeyb_alpha";
            this.btkeyb_alpha.Size = new System.Drawing.Size(119, 20);
            this.btkeyb_alpha.TabIndex = 20;
            this.btkeyb_alpha.Text = "btkeyb_alpha";
            this.btkeyb_alpha.Click += new System.EventHandler(this.btkeyb_alpha_Click);
            // 
            // btkeyb_sonder
            // 
            this.btkeyb_sonder.Location = new System.Drawing.Point(14, 206);
            this.btkeyb_sonder.Name = "btkeyb_sonder";
            this.btkeyb_sonder.Size = new System.Drawing.Size(119, 20);
            this.btkeyb_sonder.TabIndex = 21;
            this.btkeyb_sonder.Text = "btkeyb_sonder";
            this.btkeyb_sonder.Click += new System.EventHandler(this.btkeyb_sonder_Click);
            // 
            // btMenu
            // 
            this.btMenu.Location = new System.Drawing.Point(145, 180);
            this.btMenu.Name = "btMenu";
            this.btMenu.Size = new System.Drawing.Size(72, 20);
            this.btMenu.TabIndex = 22;
            this.btMenu.Text = "btMenu";
            this.btMenu.Click += new System.EventHandler(this.btMenu_Click);
            // 
            // btLoeschen
            // 
            this.btLoeschen.Location = new System.Drawing.Point(145, 206);
            this.btLoeschen.Name = "btLoeschen";
            this.btLoeschen.Size = new System.Drawing.Size(72, 20);
            this.btLoeschen.TabIndex = 23;
            this.btLoeschen.Text = "btLoeschen";
            this.btLoeschen.Click += new System.EventHandler(this.btLoeschen_Click);
            // 
            // btMPrev
            // 
            this.btMPrev.Location = new System.Drawing.Point(14, 232);
            this.btMPrev.Name = "btMPrev";
            this.btMPrev.Size = new System.Drawing.Size(72, 20);
            this.btMPrev.TabIndex = 24;
            this.btMPrev.Text = "btMPrev";
            this.btMPrev.Click += new System.EventHandler(this.btMPrev_Click);
            // 
            // btMNext
            // 
            this.btMNext.Location = new System.Drawing.Point(14, 258);
            this.btMNext.Name = "btMNext";
            this.btMNext.Size = new System.Drawing.Size(72, 20);
            this.btMNext.TabIndex = 25;
            this.btMNext.Text = "btMNext";
            this.btMNext.Click += new System.EventHandler(this.btMNext_Click);
            // 
            // btAnfang
            // 
            this.btAnfang.Location = new System.Drawing.Point(92, 232);
            this.btAnfang.Name = "btAnfang";
            this.btAnfang.Size = new System.Drawing.Size(72, 20);
            this.btAnfang.TabIndex = 26;
            this.btAnfang.Text = "btAnfang";
            this.btAnfang.Click += new System.EventHandler(this.btAnfang_Click);
            // 
            // btEnde
            // 
            this.btEnde.Location = new System.Drawing.Point(92, 258);
            this.btEnde.Name = "btEnde";
            this.btEnde.Size = new System.Drawing.Size(72, 20);
            this.btEnde.TabIndex = 27;
            this.btEnde.Text = "btEnde";
            this.btEnde.Click += new System.EventHandler(this.btEnde_Click);
            // 
            // FormSTAMMDATENPOS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.btEnde);
            this.Controls.Add(this.btAnfang);
            this.Controls.Add(this.btMNext);
            this.Controls.Add(this.btMPrev);
            this.Controls.Add(this.btLoeschen);
            this.Controls.Add(this.btMenu);
            this.Controls.Add(this.btkeyb_sonder);
            this.Controls.Add(this.btkeyb_alpha);
            this.Controls.Add(this.lbPrev4_3);
            this.Controls.Add(this.lbPrev4_2);
            this.Controls.Add(this.lbPrev4_1);
            this.Controls.Add(this.lbPrev3_3);
            this.Controls.Add(this.lbPrev3_2);
            this.Controls.Add(this.lbPrev3_1);
            this.Controls.Add(this.lbPrev5_3);
            this.Controls.Add(this.lbPrev5_2);
            this.Controls.Add(this.lbPrev5_1);
            this.Controls.Add(this.lbPrev2_3);
            this.Controls.Add(this.lbPrev2_2);
            this.Controls.Add(this.lbPrev2_1);
            this.Controls.Add(this.lbPrev1_3);
            this.Controls.Add(this.lbPrev1_2);
            this.Controls.Add(this.tbBezeichnung);
            this.Controls.Add(this.tbKuerzel);
            this.Controls.Add(this.tbtk_ID);
            this.Controls.Add(this.lbCol3);
            this.Controls.Add(this.lbCol1);
            this.Controls.Add(this.lbCol2);
            this.Controls.Add(this.lbPrev1_1);
            this.Name = "FormSTAMMDATENPOS";
            this.Text = "Mobile - Schnittholz";
            this.Controls.SetChildIndex(this.lbPrev1_1, 0);
            this.Controls.SetChildIndex(this.lbCol2, 0);
            this.Controls.SetChildIndex(this.lbCol1, 0);
            this.Controls.SetChildIndex(this.lbCol3, 0);
            this.Controls.SetChildIndex(this.tbtk_ID, 0);
            this.Controls.SetChildIndex(this.tbKuerzel, 0);
            this.Controls.SetChildIndex(this.tbBezeichnung, 0);
            this.Controls.SetChildIndex(this.lbPrev1_2, 0);
            this.Controls.SetChildIndex(this.lbPrev1_3, 0);
            this.Controls.SetChildIndex(this.lbPrev2_1, 0);
            this.Controls.SetChildIndex(this.lbPrev2_2, 0);
            this.Controls.SetChildIndex(this.lbPrev2_3, 0);
            this.Controls.SetChildIndex(this.lbPrev5_1, 0);
            this.Controls.SetChildIndex(this.lbPrev5_2, 0);
            this.Controls.SetChildIndex(this.lbPrev5_3, 0);
            this.Controls.SetChildIndex(this.lbPrev3_1, 0);
            this.Controls.SetChildIndex(this.lbPrev3_2, 0);
            this.Controls.SetChildIndex(this.lbPrev3_3, 0);
            this.Controls.SetChildIndex(this.lbPrev4_1, 0);
            this.Controls.SetChildIndex(this.lbPrev4_2, 0);
            this.Controls.SetChildIndex(this.lbPrev4_3, 0);
            this.Controls.SetChildIndex(this.btkeyb_alpha, 0);
            this.Controls.SetChildIndex(this.btkeyb_sonder, 0);
            this.Controls.SetChildIndex(this.btMenu, 0);
            this.Controls.SetChildIndex(this.btLoeschen, 0);
            this.Controls.SetChildIndex(this.btMPrev, 0);
            this.Controls.SetChildIndex(this.btMNext, 0);
            this.Controls.SetChildIndex(this.btAnfang, 0);
            this.Controls.SetChildIndex(this.btEnde, 0);
            this.ResumeLayout(false);
        }
    }
}
