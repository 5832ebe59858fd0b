/*
 * Prints one measurement record, the dsAUFMASS row whose pk_IDFile equals myGlobals.pk_IDFile, as
 * a paged listing of its packages, positions and a summary. InitDialog loads that row and restores
 * the dialog from the configuration. btDrucken_Click saves the choices and prints each copy
 * between PrintStart and PrintEnd. Print_Paket copies the chosen KOPF rows into dsAUSWERTUNG_KOPF,
 * which the package and summary printers read afterwards. NextPage and EndPage change pages from
 * the printer's LINES and LINESMAX counters, and columns are reached by padding against
 * CHARS_IN_LINE. Most steps log their own exceptions and carry on, so a failing section leaves a
 * gap in the printout.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;       // For DllImport
using Sense.Forms;

namespace DorvoTec
{
	/// <summary>
	/// Derives from FormKeyb. InitializeComponent repositions its keybpanel and restyles its
	/// btEnter, and the constructor sets its ActKeyboard. InitDialog and btClose_Click override
	/// base members, so the base InitDialog still runs first and the base close action is replaced.
	/// </summary>
	public class FormPRINT : FormKeyb
	{
        /// <summary>
        /// Designer component container. It stays null because InitializeComponent creates no
        /// components, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the component container only on an explicit dispose (disposing true), then
        /// always passes the call on to FormKeyb so the base form releases its own resources in
        /// both paths.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                if (components != null)
				{
                    components.Dispose();
				}
			}

            base.Dispose(disposing);
		}

        /// <summary>
        /// Sequential layout keeps the eight int fields in declaration order, 32 bytes in all, so
        /// the native call writes each value at the offset the native structure uses.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MEMORYSTATUS
        {
            public int dwLength;			// length of structure
            public int dwMemoryLoad;		// percent memory in use
            public int dwTotalPhys;		// bytes of physical memory
            public int dwAvailPhys;		// free physical memory bytes
            public int dwTotalPageFile;	// bytes of paging file
            public int dwAvailPageFile;	// free bytes of paging file
            public int dwTotalVirtual;	// user bytes of address space
            public int dwAvailVirtual;	// free user bytes
        }

        /// <summary>
        /// P/Invoke into coredll, the Windows CE system library, filling a MEMORYSTATUS passed by
        /// reference. SetLastError lets Marshal.GetLastWin32Error report the native error code
        /// after the call.
        /// </summary>
        [DllImport("coredll", EntryPoint = "GlobalMemoryStatus", SetLastError = true)]
        private extern static void GlobalMemoryStatus(ref MEMORYSTATUS lpBuffer);

		#region Vom Windows Forms Designer generierter Code

		/// <summary>
		/// Designer layout at 96-dpi coordinates. The constructor later overwrites the bounds of
		/// every control here except the two buttons. The SetChildIndex calls at the end each move
		/// a control to index 0, so the last one moved, btAbbrechen, ends on top of the z-order and
		/// the inherited btEnter and keybpanel end below the form's own controls.
		/// </summary>
		private void InitializeComponent()
		{
            this.lbTitle = new System.Windows.Forms.Label();
            this.listView = new System.Windows.Forms.ListView();
            this.lbSeitenform = new System.Windows.Forms.Label();
            this.cobSeitenform = new System.Windows.Forms.ComboBox();
            this.lbKopfFuss = new System.Windows.Forms.Label();
            this.cobKopf = new System.Windows.Forms.ComboBox();
            this.cobFuss = new System.Windows.Forms.ComboBox();
            this.lbExemplare = new System.Windows.Forms.Label();
            this.cobExemplare = new System.Windows.Forms.ComboBox();
            this.lbAllesDrucken = new System.Windows.Forms.Label();
            this.cbAllesDrucken = new System.Windows.Forms.CheckBox();
            this.lbZusammenfassung = new System.Windows.Forms.Label();
            this.cbZusammenfassung = new System.Windows.Forms.CheckBox();
            this.btDrucken = new Sense.Forms.ButtonKeyb();
            this.btAbbrechen = new Sense.Forms.ButtonKeyb();
            this.SuspendLayout();
            // 
            // keybpanel
            // 
            this.keybpanel.Location = new System.Drawing.Point(89, 241);
            // 
            // btEnter
            // 
            this.btEnter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.Black;
            this.lbTitle.ForeColor = System.Drawing.SystemColors.Window;
            this.lbTitle.Location = new System.Drawing.Point(61, 9);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(100, 20);
            this.lbTitle.Text = "lbTitle";
            // 
            // listView
            // 
            this.listView.CheckBoxes = true;
            this.listView.FullRowSelect = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView.Location = new System.Drawing.Point(13, 196);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(211, 49);
            this.listView.TabIndex = 3;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // lbSeitenform
            // 
            this.lbSeitenform.Location = new System.Drawing.Point(13, 39);
            this.lbSeitenform.Name = "lbSeitenform";
            this.lbSeitenform.Size = new System.Drawing.Size(100, 20);
            this.lbSeitenform.Text = "lbSeitenform";
            // 
            // cobSeitenform
            // 
            this.cobSeitenform.Location = new System.Drawing.Point(119, 39);
            this.cobSeitenform.Name = "cobSeitenform";
            this.cobSeitenform.Size = new System.Drawing.Size(100, 22);
            this.cobSeitenform.TabIndex = 6;
            // 
            // lbKopfFuss
            // 
            this.lbKopfFuss.Location = new System.Drawing.Point(13, 69);
            this.lbKopfFuss.Name = "lbKopfFuss";
            this.lbKopfFuss.Size = new System.Drawing.Size(100, 20);
            this.lbKopfFuss.Text = "lbKopfFuss";
            // 
            // cobKopf
            // 
            this.cobKopf.Location = new System.Drawing.Point(89, 69);
            this.cobKopf.Name = "cobKopf";
            this.cobKopf.Size = new System.Drawing.Size(50, 22);
            this.cobKopf.TabIndex = 8;
            // 
            // cobFuss
            // 
            this.cobFuss.Location = new System.Drawing.Point(156, 69);
            this.cobFuss.Name = "cobFuss";
            this.cobFuss.Size = new System.Drawing.Size(63, 22);
            this.cobFuss.TabIndex = 9;
            // 
            // lbExemplare
            // 
            this.lbExemplare.Location = new System.Drawing.Point(13, 104);
            this.lbExemplare.Name = "lbExemplare";
            this.lbExemplare.Size = new System.Drawing.Size(85, 18);
            this.lbExemplare.Text = "lbExemplare";
            // 
            // cobExemplare
            // 
            this.cobExemplare.Location = new System.Drawing.Point(89, 104);
            this.cobExemplare.Name = "cobExemplare";
            this.cobExemplare.Size = new System.Drawing.Size(50, 22);
            this.cobExemplare.TabIndex = 11;
            // 
            // lbAllesDrucken
            // 
            this.lbAllesDrucken.Location = new System.Drawing.Point(22, 144);
            this.lbAllesDrucken.Name = "lbAllesDrucken";
            this.lbAllesDrucken.Size = new System.Drawing.Size(100, 20);
            this.lbAllesDrucken.Text = "lbAllesDrucken";
            // 
            // cbAllesDrucken
            // 
            this.cbAllesDrucken.Location = new System.Drawing.Point(106, 144);
            this.cbAllesDrucken.Name = "cbAllesDrucken";
            this.cbAllesDrucken.Size = new System.Drawing.Size(33, 20);
            this.cbAllesDrucken.TabIndex = 13;
            this.cbAllesDrucken.Click += new System.EventHandler(this.cbAllesDrucken_Click);
            // 
            // lbZusammenfassung
            // 
            this.lbZusammenfassung.Location = new System.Drawing.Point(13, 170);
            this.lbZusammenfassung.Name = "lbZusammenfassung";
            this.lbZusammenfassung.Size = new System.Drawing.Size(148, 20);
            this.lbZusammenfassung.Text = "lbZusammenfassung";
            // 
            // cbZusammenfassung
            // 
            this.cbZusammenfassung.Location = new System.Drawing.Point(167, 170);
            this.cbZusammenfassung.Name = "cbZusammenfassung";
            this.cbZusammenfassung.Size = new System.Drawing.Size(40, 20);
            this.cbZusammenfassung.TabIndex = 15;
            // 
            // btDrucken
            // 
            this.btDrucken.Location = new System.Drawing.Point(119, 262);
            this.btDrucken.Name = "btDrucken";
            this.btDrucken.Size = new System.Drawing.Size(72, 20);
            this.btDrucken.TabIndex = 16;
            this.btDrucken.Text = "btDrucken";
            this.btDrucken.Click += new System.EventHandler(this.btDrucken_Click);
            // 
            // btAbbrechen
            // 
            this.btAbbrechen.Location = new System.Drawing.Point(22, 262);
            this.btAbbrechen.Name = "btAbbrechen";
            this.btAbbrechen.Size = new System.Drawing.Size(72, 20);
            this.btAbbrechen.TabIndex = 17;
            this.btAbbrechen.Text = "btAbbrechen";
            this.btAbbrechen.Click += new System.EventHandler(this.btAbbrechen_Click);
            // 
            // FormPRINT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.btAbbrechen);
            this.Controls.Add(this.btDrucken);
            this.Controls.Add(this.cbZusammenfassung);
            this.Controls.Add(this.lbZusammenfassung);
            this.Controls.Add(this.cbAllesDrucken);
            this.Controls.Add(this.lbAllesDrucken);
            this.Controls.Add(this.cobExemplare);
            this.Controls.Add(this.lbExemplare);
            this.Controls.Add(this.cobFuss);
            this.Controls.Add(this.cobKopf);
            this.Controls.Add(this.lbKopfFuss);
            this.Controls.Add(this.cobSeitenform);
            this.Controls.Add(this.lbSeitenform);
            this.Controls.Add(this.listView);
            this.Controls.Add(this.lbTitle);
            this.Name = "FormPRINT";
            this.Text = "Mobile - Schnittholz";
            this.Controls.SetChildIndex(this.btEnter, 0);
            this.Controls.SetChildIndex(this.keybpanel, 0);
            this.Controls.SetChildIndex(this.lbTitle, 0);
            this.Controls.SetChildIndex(this.listView, 0);
            this.Controls.SetChildIndex(this.lbSeitenform, 0);
            this.Controls.SetChildIndex(this.cobSeitenform, 0);
            this.Controls.SetChildIndex(this.lbKopfFuss, 0);
            this.Controls.SetChildIndex(this.cobKopf, 0);
            this.Controls.SetChildIndex(this.cobFuss, 0);
            this.Controls.SetChildIndex(this.lbExemplare, 0);
            this.Controls.SetChildIndex(this.cobExemplare, 0);
            this.Controls.SetChildIndex(this.lbAllesDrucken, 0);
            this.Controls.SetChildIndex(this.cbAllesDrucken, 0);
            this.Controls.SetChildIndex(this.lbZusammenfassung, 0);
            this.Controls.SetChildIndex(this.cbZusammenfassung, 0);
            this.Controls.SetChildIndex(this.btDrucken, 0);
            this.Controls.SetChildIndex(this.btAbbrechen, 0);
            this.ResumeLayout(false);

		}
		#endregion

        private System.Windows.Forms.Label lbTitle;
        /// <summary>
        /// Checkable list of the file's packages and blocks, filled by SetListView. When not
        /// everything is printed, Print_Paket reads SubItems[1] (package) and SubItems[2] (block,
        /// possibly empty text) of the checked rows to build its query.
        /// </summary>
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.Label lbSeitenform;
        /// <summary>
        /// Page form selector with items 0 to 2. InitDialog hides it, yet SetFields still selects
        /// the stored value and SaveFields writes it back.
        /// </summary>
        private System.Windows.Forms.ComboBox cobSeitenform;
        private System.Windows.Forms.Label lbKopfFuss;
        private System.Windows.Forms.ComboBox cobKopf;
        private System.Windows.Forms.ComboBox cobFuss;
        private System.Windows.Forms.Label lbExemplare;
        /// <summary>
        /// Copy count selector with items 1 to 5. btDrucken_Click parses its selected text and
        /// falls back to one copy when that fails.
        /// </summary>
        private System.Windows.Forms.ComboBox cobExemplare;
        private System.Windows.Forms.Label lbAllesDrucken;
        /// <summary>
        /// Checked means every package of the file is printed. Its Click handler rebuilds or hides
        /// listView, and SaveFields stores the state as J or N under AllesDrucken.
        /// </summary>
        private System.Windows.Forms.CheckBox cbAllesDrucken;
        private System.Windows.Forms.Label lbZusammenfassung;
        private System.Windows.Forms.CheckBox cbZusammenfassung;
        private ButtonKeyb btDrucken;
        private ButtonKeyb btAbbrechen;

        /// <summary>
        /// Set by btDrucken_Click from the footer mode before any page is printed. It is true for
        /// modes 1 and 2, which Print_Fuss prints as two rows. NextPage then reserves 3 rows at the
        /// foot of the page instead of 2.
        /// </summary>
        private bool bPrintFuss;

        #region Init
		/// <summary>
		/// Builds the designer layout, then replaces it with a compact grid for a 240-pixel-wide
		/// screen. Labels sit at x 5, value controls at x 105 or 150, rows are 20 pixels apart from
		/// y 40 to 120, and the package list fills y 140 to 270. Texts, combo box items and the
		/// keyboard are set last, so SetFields can select items later.
		/// </summary>
		public FormPRINT()
		{
            InitializeComponent();
            //
            // lbTitle Bounds:
            //
            this.lbTitle.Bounds = new Rectangle(0, 0, 240, 35);
            // Alle anderen Datafields
            lbSeitenform.Bounds = new Rectangle(5, 040, 145, 20);
            cobSeitenform.Bounds = new Rectangle(150, 040, 040, 20);
            lbKopfFuss.Bounds = new Rectangle(005, 060, 100, 20);
            // Header and footer selectors share one row, at x 105 and x 150, under the single
            // label lbKopfFuss.
            cobKopf.Bounds = new Rectangle(105, 060, 040, 20);
            cobFuss.Bounds = new Rectangle(150, 060, 040, 20);
            lbExemplare.Bounds = new Rectangle(5, 080, 145, 20);
            cobExemplare.Bounds = new Rectangle(150, 080, 040, 20);
            lbAllesDrucken.Bounds = new Rectangle(5, 100, 145, 20);
            cbAllesDrucken.Bounds = new Rectangle(150, 100, 030, 20);
            lbZusammenfassung.Bounds = new Rectangle(5, 120, 145, 20);
            cbZusammenfassung.Bounds = new Rectangle(150, 120, 030, 20);
            //
            // ListView Bounds:
            //
            listView.Bounds = new Rectangle(0, 140, 240, 130);
            //
            // Font:
            //
            lbTitle.Font = myGlobals.myFont;
            // Every label, selector, checkbox and the list take the shared myGlobals.myFont,
            // replacing the designer fonts. The two buttons keep theirs.
            lbSeitenform.Font = myGlobals.myFont;
            cobSeitenform.Font = myGlobals.myFont;
            lbKopfFuss.Font = myGlobals.myFont;
            cobKopf.Font = myGlobals.myFont;
            cobFuss.Font = myGlobals.myFont;
            lbExemplare.Font = myGlobals.myFont;
            cobExemplare.Font = myGlobals.myFont;
            lbAllesDrucken.Font = myGlobals.myFont;
            cbAllesDrucken.Font = myGlobals.myFont;
            lbZusammenfassung.Font = myGlobals.myFont;
            cbZusammenfassung.Font = myGlobals.myFont;
            listView.Font = myGlobals.myFont;
            //
            // Texte:
            //
            lbSeitenform.Text = "Seitenform:";
            lbKopfFuss.Text = "Kopf / Fuss:";
            lbExemplare.Text = "Exemplare:";
            lbAllesDrucken.Text = "Alles Drucken:";
            lbZusammenfassung.Text = "Zusammenfassung:";
            //
            // ComboBox Seitenform:
            //
            cobSeitenform.Items.Clear();
            // Page form choices 0 to 2. They are only stored and restored, because the selector
            // stays hidden and no print step reads the setting.
            cobSeitenform.Items.Add("0");
            cobSeitenform.Items.Add("1");
            cobSeitenform.Items.Add("2");
            //
            // ComboBox Kopf + Fuss:
            //
            cobKopf.Items.Clear();
            // Header modes as Print_Kopf reads them. 1 and 2 pick one of two configured three-row
            // headers; 0 prints three blank rows, so the page layout below is the same height in
            // every mode.
            cobKopf.Items.Add("0");
            cobKopf.Items.Add("1");
            cobKopf.Items.Add("2");
            // Footer modes as Print_Fuss reads them. 1 and 2 pick one of two configured two-row
            // footers; 0 prints nothing, and btDrucken_Click then clears bPrintFuss.
            cobFuss.Items.Clear();
            cobFuss.Items.Add("0");
            cobFuss.Items.Add("1");
            cobFuss.Items.Add("2");
            //
            // ComboBox Exemplare:
            //
            cobExemplare.Items.Clear();
            // Copy counts 1 to 5. btDrucken_Click repeats the whole print job once per copy.
            cobExemplare.Items.Add("1");
            cobExemplare.Items.Add("2");
            cobExemplare.Items.Add("3");
            cobExemplare.Items.Add("4");
            cobExemplare.Items.Add("5");
            //
            // Tastatur einrichten
            //
            ActKeyboard = myKeyboards.keyb_PRINT;
		}
		#endregion Init
		#region InitDialog
        /// <summary>
        /// Prepares the dialog: the base setup runs first, then the measurement row is loaded into
        /// dsAUFMASS with its cursor left on the first row. btDrucken_Click and the Print_ methods
        /// later read KundenKuerzel, AufmassNr, Datum and more from that row. SetFields must run
        /// before SetListView, because SetListView decides from cbAllesDrucken whether to build the
        /// list.
        /// </summary>
        public override void InitDialog()
        {
            base.InitDialog();

            try
            {
                // The query is keyed only on myGlobals.pk_IDFile. Any failure in building the
                // title is logged, and the dialog carries on with the title as far as it got.
                string strSql = "SELECT * FROM " + myGlobals.theApp.dsAUFMASS.TableName +
                                " WHERE pk_IDFile = " + myGlobals.pk_IDFile;
                myGlobals.theApp.dsAUFMASS.ExecSql(strSql);
                myGlobals.theApp.dsAUFMASS.MoveFirst();

                // Überschrift:
                lbTitle.Text = "Aufmass: ";
                // The title reads like "Aufmass: ABC   Nr.: 17", with the measurement date on a
                // second row. It is built from the same row the printed header uses.
                lbTitle.Text += myGlobals.theApp.dsAUFMASS.Load("KundenKuerzel").strVal;
                lbTitle.Text += "   Nr.: " + myGlobals.theApp.dsAUFMASS.Load("AufmassNr").lVal.ToString();
                lbTitle.Text += "\nVerm. Datum: " + myGlobals.theApp.dsAUFMASS.Load("Datum").strVal;

            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 1 " , ex);
            }

            // Seitenform abfragen:
            SetFields();

            // ListView
            SetListView();

            // Seitenform ausgebelendet lassen. Momentan nur Funktionbasis vorhanden
            lbSeitenform.Visible = false;
            cobSeitenform.Visible = false;
        }
        #endregion InitDialog
        #region Untermenue
        /// <summary>
        /// Overrides the base handler with an empty body, so the inherited close action does
        /// nothing on this form. Leaving it goes through btAbbrechen or a finished print, both of
        /// which call SwitchToForm.
        /// </summary>
        public override void btClose_Click(object sender, System.EventArgs e)
        {
        }
        #endregion Untermenue
        #region Set/SaveFields
        /// <summary>
        /// Restores the dialog's choices from the _DRUCKEN configuration section, the same keys
        /// SaveFields writes. A stored value with no matching item leaves that combo box's
        /// selection unchanged. Only an exact "J" checks a box; any other or missing value leaves
        /// it unchecked. A failure is logged and leaves the later controls as they were.
        /// </summary>
        private void SetFields()
        {
            try
            {
                // ComboBoxen:
                FindAndSelectItem(cobSeitenform, myGlobals.Configuration.Read(myConfiguration._DRUCKEN,
                                                    myConfiguration.Seitenform));
                FindAndSelectItem(cobKopf, myGlobals.Configuration.Read(myConfiguration._DRUCKEN,
                                                    myConfiguration.Kopf));
                FindAndSelectItem(cobFuss, myGlobals.Configuration.Read(myConfiguration._DRUCKEN,
                                                    myConfiguration.Fuss));
                FindAndSelectItem(cobExemplare, myGlobals.Configuration.Read(myConfiguration._DRUCKEN,
                                                    myConfiguration.Exemplare));

                // CheckBoxen:
                if (myGlobals.Configuration.Read(myConfiguration._DRUCKEN,
                                                    myConfiguration.AllesDrucken) == "J")
                {
                    // Setting CheckState in code does not raise Click, so cbAllesDrucken_Click is
                    // not triggered here; InitDialog calls SetListView itself afterwards.
                    cbAllesDrucken.CheckState = CheckState.Checked;
                }
                else
                {
                    cbAllesDrucken.CheckState = CheckState.Unchecked;
                }

                // Zusammenfassung is stored here and read back by Print_Zusammenfassung from the
                // configuration, not from this checkbox.
                if (myGlobals.Configuration.Read(myConfiguration._DRUCKEN,
                                                    myConfiguration.Zusammenfassung) == "J")
                {
                    cbZusammenfassung.CheckState = CheckState.Checked;
                }
                else
                {
                    cbZusammenfassung.CheckState = CheckState.Unchecked;
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " SetFields ", ex);
            }
        }

        /// <summary>
        /// Selects the first item whose display text equals strText exactly, with case and spaces
        /// counting, and returns at once. An empty list or no match changes nothing. For example,
        /// strText "2" in cobExemplare selects the second item. Failures are logged and otherwise
        /// ignored.
        /// </summary>
        private void FindAndSelectItem(ComboBox cb, string strText)
        {
            int n = 0;
            try
            {
                if (cb.Items.Count > 0)
                {
                    n = 0;
                    while (n < cb.Items.Count)
                    {
                        // GetItemText compares what the box shows, so string items and any other
                        // item type are matched the same way.
                        if (cb.GetItemText(cb.Items[n]) == strText)
                        {
                            cb.SelectedItem = cb.Items[n];
                            return;
                        }
                        n++;
                    }
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " FindAndSelectItem ", ex);
            }
        }

        /// <summary>
        /// Rebuilds the list on every user click so it follows the new check state: unchecked shows
        /// a freshly filled list, checked hides it.
        /// </summary>
        private void cbAllesDrucken_Click(object sender, EventArgs e)
        {
            SetListView();
        }

        /// <summary>
        /// Shows the package picker only when not everything is printed. The list is rebuilt from
        /// scratch each time from dsKOPF, with one row per package or block of the current file,
        /// all checked. A user's unchecking therefore survives only until the next click on
        /// cbAllesDrucken.
        /// </summary>
        private void SetListView()
        {
            if (cbAllesDrucken.CheckState != CheckState.Checked)
            {
                // Clear removes the columns as well as the items, which is why the four columns
                // are added again on each rebuild. Hide keeps the list off screen during the
                // rebuild, and Show at the end brings it back even when the query failed.
                listView.Clear();
                listView.Hide();

                // Column widths are multiplied by FormFactor cast to int; a factor of 2 gives 100,
                // 96, 96 and 96 pixels. The first column holds only the checkbox, which is why
                // each item's own text is empty.
                listView.Columns.Add("Wahl",
                                        50 * (int)myGlobals.theApp.FormFactor,
                                        HorizontalAlignment.Left);
                listView.Columns.Add("Pak.",
                                        48 * (int)myGlobals.theApp.FormFactor,
                                        HorizontalAlignment.Left);
                listView.Columns.Add("Blo.",
                                        48 * (int)myGlobals.theApp.FormFactor,
                                        HorizontalAlignment.Left);
                listView.Columns.Add("EArt",
                                        48 * (int)myGlobals.theApp.FormFactor,
                                        HorizontalAlignment.Left);


                try
                {
                    string strSql;
                    ListViewItem item;

                    //
                    // CheckedListView füllen:
                    //
                    strSql = "SELECT * FROM " + myGlobals.theApp.dsKOPF.TableName +
                            " WHERE pk_IDFile = " + myGlobals.pk_IDFile +
                            " ORDER BY pk_PaketNr, pk_BlockNr ASC";
                    // Uses the shared dsKOPF dataset. Print_Paket runs its own query on it later,
                    // so nothing depends on the cursor left here. Sorting by package then block
                    // matches the order the packages are printed in.
                    myGlobals.theApp.dsKOPF.ExecSql(strSql);
                    if (myGlobals.theApp.dsKOPF.RecordCount > 0)
                    {

                        myGlobals.theApp.dsKOPF.MoveFirst();
						while (! myGlobals.theApp.dsKOPF.Eof)
						{
						    // Sub-items are positional: index 1 holds the package, index 2 the
						    // block (empty text when the field is empty), and index 3 the text
						    // GetErfassunsartText returns for Erfassungsart. Print_Paket reads
						    // indices 1 and 2 by number, so this order has to stay.
						    item = new ListViewItem("");
						    item.SubItems.Add(myGlobals.theApp.dsKOPF.Load("pk_PaketNr").lVal.ToString());
						    if (! myGlobals.theApp.dsKOPF.Load("pk_BlockNr").IsEmpty)
						    {
                                item.SubItems.Add(myGlobals.theApp.dsKOPF.Load("pk_BlockNr").lVal.ToString());
						    }
						    else
						    {
                                item.SubItems.Add("");
						    }
                            item.SubItems.Add(myGlobals.theApp.GetErfassunsartText(myGlobals.theApp.dsKOPF.Load("Erfassungsart").lVal.Value));
                            // New rows start checked, so a list left untouched selects the same
                            // KOPF rows as printing everything.
                            item.Checked = true;
						    listView.Items.Add(item);

	  						myGlobals.theApp.dsKOPF.MoveNext();
						}
					}
                }
                catch (Exception ex)
                {
                    // A failure partway keeps the rows added so far. Print_Paket then treats those
                    // rows as the whole choice.
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetListView ", ex);
                }

                listView.Show();
            }
            else
            {
                // With everything printed the list is only hidden, not cleared. Print_Paket
                // ignores it in that case because the stored AllesDrucken value is "J".
                listView.Hide();
            }
        }

        /// <summary>
        /// Saves the dialog first, because the Print_ methods read header, footer, summary and
        /// selection settings back from the configuration rather than from the controls. Only the
        /// copy count and the package checkboxes are read from controls. Each copy runs PrintStart,
        /// header, address, list header, packages, summary, footer padding and PrintEnd. The form
        /// returns to formAUFMASSSel only after every copy finished.
        /// </summary>
        private void btDrucken_Click(object sender, EventArgs e)
        {
            // Felder und einstellungen sichern:
            SaveFields();

            myGlobals.theApp.ShowInfo("Ausdruck wird vorbereitet...");

            // The customer abbreviation and the measurement number are joined with "_" and passed
            // as the print job name. A lines-per-page setting that does not parse as an int ends
            // in the catch at the end, like any printing failure.
            try
            {
            myGlobals.Printer.SetPrinter(
                myGlobals.Configuration.Read(myConfiguration._DRUCKER, myConfiguration.Drucker),
                myGlobals.Configuration.Read(myConfiguration._DRUCKER, myConfiguration.Schnittstelle),
                myGlobals.Configuration.Read(myConfiguration._DRUCKER, myConfiguration.Baud),
                myGlobals.theApp.dsAUFMASS.Load("KundenKuerzel").strVal + "_" + 
                myGlobals.theApp.dsAUFMASS.Load("AufmassNr").lVal.ToString(),
                int.Parse(myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, 
                                                    myConfiguration.ZeilenProSeite))
                );

            try
            {
                // Reads the footer mode SaveFields has just stored. Modes 1 and 2 both make
                // Print_Fuss print two rows, so both set the flag. Any other value, or a read that
                // throws, means no footer and a 2-row reserve in NextPage.
                if (myGlobals.Configuration.Read(myConfiguration._DRUCKEN, myConfiguration.Fuss) == "1")
                {
                    bPrintFuss = true;
                }
                else if (myGlobals.Configuration.Read(myConfiguration._DRUCKEN, myConfiguration.Fuss) == "2")
                {
                    bPrintFuss = true;
                }
                else
                {
                    bPrintFuss = false;
                }
            }
            catch (Exception)
            {
                bPrintFuss = false;
            }

            // Exemplare 
            int lExemplare = 1;
            try
            {
                // The selected text is one of "1" to "5". With nothing selected, or text that does
                // not parse, int.Parse throws and a single copy is printed.
                lExemplare = int.Parse(cobExemplare.GetItemText(cobExemplare.SelectedItem));
            }
            catch (Exception)
            {
                lExemplare = 1;
            }

            int i;

                // Every copy is a separate job with its own PrintStart and PrintEnd. If PrintStart
                // fails on a later copy, the copies already printed stay printed and no completion
                // message appears.
                for (i = 0; i < lExemplare; i++)
                {
                    // The flag is true while the body prints. It is cleared only around the
                    // NextPage and EndPage loops below, and set back to true after each.
                    myGlobals.Printer.NEXTPAGE_FUNC = true;

                    // Print starten:
                    if (myGlobals.Printer.PrintStart())
                    {
                        myGlobals.theApp.HideInfo();
                        myGlobals.theApp.ShowInfo("Listenkopf wird gedruckt...");

                        int a;
                        
                        // Kopfdaten drucken:
                        a = 0;
                        // Print_Kopf always prints exactly three rows whatever the header mode, so
                        // the rows below start at the same height in every mode. The extra line
                        // feed adds one blank row.
                        Print_Kopf();
                        myGlobals.Printer.PrintLF();

                        // Adresse drucken:
                        if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Adressdatei) == "J")
                        {
                            a = int.Parse(myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.AdresseAbZeile));
                            for (int c = myGlobals.Printer.LINES; c < a; c++)
                            {
                                myGlobals.Printer.PrintLF();
                            }
                        }
                        // Called regardless of the address setting. Print_AdressDatei itself
                        // prints nothing unless Adressdatei is "J" and the record has a customer
                        // abbreviation.
                        Print_AdressDatei();

                        // Aufmass: - Paket - Block - Qual - Staerke - Laenge - Breite
 
                        a = int.Parse(myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.ListeAbZeile));
                        // Positions the list header the same way, at row ListeAbZeile, or directly
                        // below the address when that has already gone past it.
                        for (int c = myGlobals.Printer.LINES; c < a; c++)
                        {
                            myGlobals.Printer.PrintLF();
                        }
                        Print_AufmassKopf();

                        myGlobals.Printer.PrintLF();

                        // Pakete Drucken
                        myGlobals.theApp.HideInfo();
                        myGlobals.theApp.ShowInfo("Paketdaten werden gedruckt...");
                        // Print_Paket fills dsAUSWERTUNG_KOPF, and Print_Zusammenfassung reads it
                        // afterwards, so the two calls must stay in this order.
                        Print_Paket();

                        // Zusammenfassung drucken
                        myGlobals.theApp.HideInfo();
                        myGlobals.theApp.ShowInfo("Zusammenstellung wird gedruckt...");

                        // With ZusammenstellungSeite "J" the summary starts on a new page. Blank
                        // rows are printed until NextPage finds the page full; it then prints the
                        // footer and the follow-up page headers. With LINESMAX 72 and a footer,
                        // padding stops when LINES reaches 69.
                        if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.ZusammenstellungSeite) == "J")
                        {
                            myGlobals.Printer.NEXTPAGE_FUNC = false;
                            while (! NextPage())
                            {
                                myGlobals.Printer.PrintLF();
                            }
                            myGlobals.Printer.NEXTPAGE_FUNC = true;
                        }
                        else
                        {
                            // Otherwise the summary follows the packages on the same page after
                            // two blank rows, and NextPage is not called.
                            myGlobals.Printer.PrintLF();
                            myGlobals.Printer.PrintLF();
                        }

                        // Prints nothing unless the stored Zusammenfassung value is "J".
                        Print_Zusammenfassung();

                        myGlobals.Printer.NEXTPAGE_FUNC = false;
                        // Pads the last page with blank rows until EndPage finds at most four rows
                        // left. EndPage then prints two line feeds and the footer, so the footer
                        // sits at the foot of the last page, for example from row 68 on with
                        // LINESMAX 72.
                        while (! EndPage())
                        {
                            myGlobals.Printer.PrintLF();
                        }
                        myGlobals.Printer.NEXTPAGE_FUNC = true;

                        // Print beenden:
                        myGlobals.Printer.PrintEnd(); 
                    }
                    else
                    {
                        // When PrintStart fails, the method returns straight away. PrintStart has
                        // shown the reason and hidden the "preparing" info.
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception not handled inside the Print_ methods, such as a non-numeric row
                // setting, ends all remaining copies. It is logged, the progress info is hidden,
                // an error message is shown, and the dialog stays open.
                myGlobals.theApp.WriteToLogFile(this.ToString() + " btDrucken_Click ", ex);
                myGlobals.theApp.HideInfo();
                myGlobals.theApp.ShowMessageOk("Fehler beim Ausdruck!", "OK");
                return;
            }

            // Hauptmenü zeigen
            myGlobals.theApp.HideInfo();
            // Reached only after every copy printed. After the message the dialog switches to
            // formAUFMASSSel.
            myGlobals.theApp.ShowMessageOk("Ausdruck fertiggestellt.", "OK");
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUFMASSSel);
        }

        /// <summary>
        /// Mode 1 or 2 selects the Kopf1_ or Kopf2_ rows of the _DRUCKER_PROGRAMM section. Each
        /// configured text is printed only when non-empty, but every row ends with a line feed, so
        /// the header is always three rows tall. It is called for the first page and by NextPage
        /// for every following page.
        /// </summary>
        private void Print_Kopf()
        {
            try
            {
                if (myGlobals.Configuration.Read(myConfiguration._DRUCKEN, myConfiguration.Kopf) == "1")
                {
                    if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf1_1).Length > 0)
                    {
                        myGlobals.Printer.PrintString(
                            myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf1_1));
                    }
                    myGlobals.Printer.PrintLF();
                    if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf1_2).Length > 0)
                    {
                        myGlobals.Printer.PrintString(
                            myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf1_2));
                    }
                    myGlobals.Printer.PrintLF();
                    if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf1_3).Length > 0)
                    {
                        myGlobals.Printer.PrintString(
                            myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf1_3));
                    }
                    myGlobals.Printer.PrintLF();
                }
                else if (myGlobals.Configuration.Read(myConfiguration._DRUCKEN, myConfiguration.Kopf) == "2")
                {
                    if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf2_1).Length > 0)
                    {
                        myGlobals.Printer.PrintString(
                            myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf2_1));
                    }
                    myGlobals.Printer.PrintLF();
                    if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf2_2).Length > 0)
                    {
                        myGlobals.Printer.PrintString(
                            myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf2_2));
                    }
                    myGlobals.Printer.PrintLF();
                    if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf2_3).Length > 0)
                    {
                        myGlobals.Printer.PrintString(
                            myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf2_3));
                    }
                    myGlobals.Printer.PrintLF();
                }
                else
                {
                    // Any other mode, including 0 or an unreadable value, keeps the three-row
                    // height with blank rows.
                    myGlobals.Printer.PrintLF();
                    myGlobals.Printer.PrintLF();
                    myGlobals.Printer.PrintLF();
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_Kopf ", ex);
            }
        }

        /// <summary>
        /// Prints the Fuss1_ or Fuss2_ pair for mode 1 or 2, two rows each, with empty texts
        /// printed as blank rows. Other modes print nothing. NextPage and EndPage call it while
        /// NEXTPAGE_FUNC is cleared.
        /// </summary>
        private void Print_Fuss()
        {
            //
            // Fill in footer data..
            //
            try
            {
                if (myGlobals.Configuration.Read(myConfiguration._DRUCKEN, myConfiguration.Fuss) == "1")
                {
                    if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Fuss1_1).Length > 0)
                    {
                        myGlobals.Printer.PrintString(
                            myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Fuss1_1));
                    }
                    myGlobals.Printer.PrintLF();
                    if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Fuss1_2).Length > 0)
                    {
                        myGlobals.Printer.PrintString(
                            myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Fuss1_2));
                    }
                    myGlobals.Printer.PrintLF();
                }
                else if (myGlobals.Configuration.Read(myConfiguration._DRUCKEN, myConfiguration.Fuss) == "2")
                {
                    if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Fuss2_1).Length > 0)
                    {
                        myGlobals.Printer.PrintString(
                            myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Fuss2_1));
                    }
                    myGlobals.Printer.PrintLF();
                    if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Fuss2_2).Length > 0)
                    {
                        myGlobals.Printer.PrintString(
                            myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Fuss2_2));
                    }
                    myGlobals.Printer.PrintLF();
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_Fuss ", ex);
            }
        }

        // Adressdatei
        private bool Print_AdressDatei()
        {
            try
            {
                // Prints the customer address only when the address setting is "J" and the record
                // has an abbreviation. dsKUNDE is searched from its first row for a Kuerzel equal
                // to KundenKuerzel, ignoring case and outer spaces. The first match is printed and
                // true returned. With no match, the abbreviation alone is printed and false
                // returned. An exception is logged and also gives false.
                if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Adressdatei) == "J" &&
                    ! myGlobals.theApp.dsAUFMASS.Load("KundenKuerzel").IsEmpty)
                {
                    myGlobals.theApp.dsKUNDE.MoveFirst();

                    // The loop is bounded by RecordCount rather than Eof, and MoveNext comes at
                    // the end of each pass. A match returns before the cursor moves on.
                    for (int i = 0; i < myGlobals.theApp.dsKUNDE.RecordCount; i++)	
                    {
                        // Both sides are upper-cased and trimmed, so " abc" and "ABC " match as
                        // "ABC".
                        if (myGlobals.theApp.dsKUNDE.Load("Kuerzel").strVal.ToString().ToUpper().Trim() == 
                            myGlobals.theApp.dsAUFMASS.Load("KundenKuerzel").strVal.ToString().ToUpper().Trim())
                        {
                            // Name1 auf Druck
                            if (! myGlobals.theApp.dsKUNDE.Load("Name1").IsEmpty &&
                                myGlobals.theApp.dsKUNDE.Load("Name1").strVal.Trim().ToString().Length > 0)
                            {
                                myGlobals.Printer.PrintString(
                                    "     " + 
                                    myGlobals.theApp.dsKUNDE.Load("Name1").strVal.Trim().ToString());
                            }
    
                            // Name1, Name2 and Strasse each take one row whether filled or not, so
                            // the address block keeps a fixed height. Filled values are indented
                            // by five spaces.
                            myGlobals.Printer.PrintLF();
    
                            // Name2 auf Druck
                            if (! myGlobals.theApp.dsKUNDE.Load("Name2").IsEmpty &&
                                myGlobals.theApp.dsKUNDE.Load("Name2").strVal.Trim().ToString().Length > 0)
                            {
                                myGlobals.Printer.PrintString(
                                    "     " + 
                                    myGlobals.theApp.dsKUNDE.Load("Name2").strVal.Trim().ToString());
                            }
    
                            myGlobals.Printer.PrintLF();

                            // Strasse auf Druck
                            if (! myGlobals.theApp.dsKUNDE.Load("Strasse").IsEmpty &&
                                myGlobals.theApp.dsKUNDE.Load("Strasse").strVal.Trim().ToString().Length > 0)
                            {
                                myGlobals.Printer.PrintString(
                                    "     " + 
                                    myGlobals.theApp.dsKUNDE.Load("Strasse").strVal.Trim().ToString());
                            }

                            myGlobals.Printer.PrintLF();
                            
                            // Land, PLZ and Ort share one row after the same five-space indent.
                            // The country is followed by "-" and the postal code by a space, and
                            // each part is left out when empty.
                            myGlobals.Printer.PrintString("     ");

                            // Land auf Druck
                            if (! myGlobals.theApp.dsKUNDE.Load("Land").IsEmpty &&
                                myGlobals.theApp.dsKUNDE.Load("Land").strVal.Trim().ToString().Length > 0)
                            {
                                myGlobals.Printer.PrintString(
                                    myGlobals.theApp.dsKUNDE.Load("Land").strVal.Trim().ToString() + "-");
                            }
                            
                            // PLZ auf Druck
                            if (! myGlobals.theApp.dsKUNDE.Load("PLZ").IsEmpty &&
                                myGlobals.theApp.dsKUNDE.Load("PLZ").strVal.Trim().ToString().Length > 0)
                            {
                                myGlobals.Printer.PrintString(
                                    myGlobals.theApp.dsKUNDE.Load("PLZ").strVal.Trim().ToString() + " ");
                            }
                            
                            // Ort auf Druck
                            if (! myGlobals.theApp.dsKUNDE.Load("Ort").IsEmpty &&
                                myGlobals.theApp.dsKUNDE.Load("Ort").strVal.Trim().ToString().Length > 0)
                            {
                                // Ort is only right-trimmed, so any leading spaces it has are
                                // printed.
                                myGlobals.Printer.PrintString(
                                    myGlobals.theApp.dsKUNDE.Load("Ort").strVal.TrimEnd().ToString());
                            }

                            myGlobals.Printer.PrintLF();

                            // UStNr./ID-Nr. auf Druck
                            if (! myGlobals.theApp.dsKUNDE.Load("UStNr").IsEmpty &&
                                myGlobals.theApp.dsKUNDE.Load("UStNr").strVal.Trim().ToString().Length > 0)
                            {
                                // The tax number row is printed empty when the field is empty. The
                                // two line feeds after it end the block with one blank row.
                                myGlobals.Printer.PrintString("     ID-Nr.: ");
                                myGlobals.Printer.PrintString(
                                    myGlobals.theApp.dsKUNDE.Load("UStNr").strVal.Trim().ToString());
                            }

                            myGlobals.Printer.PrintLF();
                            myGlobals.Printer.PrintLF();

                            return true;
                        }
                        myGlobals.theApp.dsKUNDE.MoveNext();
                    }

                    // Kundekürzel auf Druck
                    if (! myGlobals.theApp.dsAUFMASS.Load("KundenKuerzel").IsEmpty &&
                        myGlobals.theApp.dsAUFMASS.Load("KundenKuerzel").strVal.Trim().ToString().Length > 0)
                    {
                        // Fallback when no customer row matches: the abbreviation alone at the
                        // five-space indent, then a blank row. It is reached only when the loop
                        // ends without a match, because a match returns early.
                        myGlobals.Printer.PrintString(
                            "     " + 
                            myGlobals.theApp.dsAUFMASS.Load("KundenKuerzel").strVal.Trim().ToString());
                        myGlobals.Printer.PrintLF();
                        myGlobals.Printer.PrintLF();
                    }
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_AdressDatei ", ex);
            }

            // Reached when the setting is off, the abbreviation is empty, no customer matched, or
            // an exception was logged.
            return false;
        }

        // AufmassKopfzeile
        private void Print_AufmassKopf()
        {
            try
            {
                // Bold title indented by 28 spaces, then a blank row before the record header.
                // Only the first page gets this title and the remarks; NextPage reprints just
                // Print_AufmassKopf_Teil.
                myGlobals.Printer.PrintStringBold("                            " + 
                                                    "A U F M A S S L I S T E");
                myGlobals.Printer.PrintLF();
                myGlobals.Printer.PrintLF();

                Print_AufmassKopf_Teil();

                myGlobals.Printer.PrintLF();

                bool b1, b2;
                b1 = false;
                b2 = false;
                // The two remarks share one row: Bemerkung1 from the left margin and Bemerkung2
                // from column 45.
                if (!myGlobals.theApp.dsAUFMASS.Load("Bemerkung1").IsEmpty &&
                    myGlobals.theApp.dsAUFMASS.Load("Bemerkung1").strVal.Trim().Length > 0)
                {
                    myGlobals.Printer.PrintString(
                        myGlobals.theApp.dsAUFMASS.Load("Bemerkung1").strVal.Trim());
                    b1 = true;
                }

                if (!myGlobals.theApp.dsAUFMASS.Load("Bemerkung2").IsEmpty &&
                    myGlobals.theApp.dsAUFMASS.Load("Bemerkung2").strVal.Trim().Length > 0)
                {
                    // If Bemerkung1 ends at column 44 or 45, the padding is the single space
                    // itself. If it goes further, the width is negative, PadLeft throws, and the
                    // catch below logs it, so Bemerkung2 and the closing line feed are not
                    // printed.
                    myGlobals.Printer.PrintString(
                        " ".PadLeft(45 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                        myGlobals.theApp.dsAUFMASS.Load("Bemerkung2").strVal.Trim());
                    b2 = true;
                }

                // A line feed ends the remarks row only when something was printed on it. Without
                // remarks no row is used.
                if (b1 || b2)
                {
                    myGlobals.Printer.PrintLF();
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_AufmassKopf ", ex);
            }
        }

        /// <summary>
        /// Two-row record header: labels on the first row and values below them at columns 0, 20,
        /// 35 and 50, with the page number at column 79. NextPage reprints it at the top of every
        /// follow-up page, so the page number is the printer's PAGES value at that moment.
        /// </summary>
        private void Print_AufmassKopf_Teil()
        {
            try
            {
                myGlobals.Printer.PrintStringBold("Aufmass");
                // Columns are reached by padding one space to (target minus CHARS_IN_LINE). After
                // the 7 characters of "Aufmass", PadLeft(13) gives 13 spaces, so "Kunden-Nr"
                // starts at 20. When the row is already at or one short of the target, PadLeft
                // leaves the single space. Past it, the width is negative, PadLeft throws
                // ArgumentOutOfRangeException and the method ends in its catch.
                myGlobals.Printer.PrintStringBold(
                        " ".PadLeft(20 - myGlobals.Printer.CHARS_IN_LINE, ' ') + "Kunden-Nr");
                myGlobals.Printer.PrintStringBold(
                        " ".PadLeft(35 - myGlobals.Printer.CHARS_IN_LINE, ' ') + "Auftrag-Nr");
                myGlobals.Printer.PrintStringBold(
                        " ".PadLeft(50 - myGlobals.Printer.CHARS_IN_LINE, ' ') + "Datum");
                // The page number is right-aligned in four characters after "Seite"; page 3 prints
                // "Seite   3".
                myGlobals.Printer.PrintString(
                        " ".PadLeft(79 - myGlobals.Printer.CHARS_IN_LINE, ' ') + "Seite" + 
                        myGlobals.Printer.PAGES.ToString().PadLeft(4, ' '));
                myGlobals.Printer.PrintLF();
                myGlobals.Printer.PrintString(
                    myGlobals.theApp.dsAUFMASS.Load("KundenKuerzel").strVal.Trim() + " / " +
                    myGlobals.theApp.dsAUFMASS.Load("AufmassNr").lVal.ToString());
                // An empty customer or order number prints as a single space, so the padding for
                // the next column still measures from a non-empty value.
                myGlobals.Printer.PrintString(
                    " ".PadLeft(20 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                    (myGlobals.theApp.dsAUFMASS.Load("KundenNr").IsEmpty ? " " :
                    myGlobals.theApp.dsAUFMASS.Load("KundenNr").lVal.ToString()));
                myGlobals.Printer.PrintString(
                    " ".PadLeft(35 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                    (myGlobals.theApp.dsAUFMASS.Load("AuftragsNr").IsEmpty ? " " :
                    myGlobals.theApp.dsAUFMASS.Load("AuftragsNr").strVal.Trim()));
                myGlobals.Printer.PrintString(
                        " ".PadLeft(50 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                        myGlobals.theApp.dsAUFMASS.Load("Datum").strVal);

                // Datum bearbeitet und Vermessername
                if (!myGlobals.theApp.dsAUFMASS.Load("VermesserName").IsEmpty &&
                    myGlobals.theApp.dsAUFMASS.Load("VermesserName").strVal.Trim().Length > 0)
                {
                    // When present, VermesserName follows the date after " / ".
                    myGlobals.Printer.PrintString(" / " +
                        myGlobals.theApp.dsAUFMASS.Load("VermesserName").strVal.Trim());
                }

                myGlobals.Printer.PrintLF();
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_AufmassKopf_Teil ", ex);
            }
        }

        /// <summary>
        /// Works in two passes. First it clears dsAUSWERTUNG_KOPF and copies into it every KOPF row
        /// chosen for print, either the checked list rows or all rows of the file, sorted by
        /// package then block. Then it walks the copied rows, sets myGlobals.Erfassungsart from
        /// each, checks for types 1 and 2 whether the package fits on the page, and prints it
        /// through Print_Paket_Kopf.
        /// </summary>
        private void Print_Paket()
        {
            string strSql = "";
            // Uses the stored AllesDrucken value, which SaveFields wrote from the checkbox just
            // before printing. Only an exact "N" uses the list; any other value prints every
            // package.
            string strDrucken = myGlobals.Configuration.Read(
                myConfiguration._DRUCKEN, myConfiguration.AllesDrucken);

            // Alte Auswertung löschen
            myGlobals.theApp.dsAUSWERTUNG_KOPF.ClearTable();
            myGlobals.theApp.dsAUSWERTUNG_KOPF.ClearFields();
            myGlobals.theApp.dsAUSWERTUNG_KOPF.Reset();

            // Erfassung der Pakete von der Tabelle 'KOPF'
            // ===========================================

            if (strDrucken == "N")
            {
                // Aufmassauflistung anhand der Checkbox aufbauen
                try
                {
                    strSql = "SELECT * FROM " + myGlobals.theApp.dsKOPF.TableName +
                                " WHERE 1 = 0 OR ";
                    // With two checked rows, package 3 without a block and package 5 with block 2,
                    // the clause grows to " WHERE 1 = 0 OR (pk_IDFile = … AND pk_PaketNr = 3) OR
                    // (pk_IDFile = … AND pk_PaketNr = 5 AND pk_BlockNr = 2) OR " before the
                    // trailing OR is cut.
                    for (int n = 0; n < listView.Items.Count; n++)
                    {
                        if (listView.Items[n].Checked) 
                        {
                            // An empty block cell selects every KOPF row of that package, whatever
                            // its block.
                            if (listView.Items[n].SubItems[2].Text.Length < 1)
                            {
                                strSql += "(pk_IDFile = " +  myGlobals.pk_IDFile + " AND " +
                                "pk_PaketNr = " + listView.Items[n].SubItems[1].Text + ") OR ";
                            }
                            else
                            {
                                strSql += "(pk_IDFile = " + myGlobals.pk_IDFile + " AND " +
                                "pk_PaketNr = " + listView.Items[n].SubItems[1].Text + " AND " +
                                "pk_BlockNr = " + listView.Items[n].SubItems[2].Text + ") OR ";
                            }
                        }
                    }
                    // Cuts the trailing " OR " (four characters) off the WHERE clause built above.
                    // If no row is checked, " WHERE 1 = 0" is left, which selects no package, so
                    // no package is printed.
                    strSql = strSql.Remove(strSql.Length - 4, 4);  // 'OR' vom String abschneiden
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_Paket 1 ", ex);
                }
            }
            else
            {
                // Gesamte Aufmassauflistung:
                try
                {
                    strSql = "SELECT * FROM " + myGlobals.theApp.dsKOPF.TableName +
                                " WHERE pk_IDFile = " + myGlobals.pk_IDFile;
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_Paket 2 ", ex);
                }
            }

            // Sortieren...
            strSql += " ORDER BY pk_PaketNr, pk_BlockNr ASC";

            try
            {
                myGlobals.theApp.dsKOPF.ExecSql(strSql);
                if (myGlobals.theApp.dsKOPF.RecordCount > 0)
                {
                    // Places the dsAUSWERTUNG_KOPF cursor after its last row before copying. The
                    // loop then saves one row per KOPF row and advances after each save.
                    myGlobals.theApp.dsAUSWERTUNG_KOPF.MoveLast();
                    if (! myGlobals.theApp.dsAUSWERTUNG_KOPF.Eof)
                        myGlobals.theApp.dsAUSWERTUNG_KOPF.MoveNext();

                    myGlobals.theApp.dsKOPF.MoveFirst();
                    while (! myGlobals.theApp.dsKOPF.Eof)
                    {
                        // Felder löschen
                        myGlobals.theApp.dsAUSWERTUNG_KOPF.ClearFields();
                        // Each field below is copied only when the source is not empty. The clear
                        // of both datasets at the top of each pass is what keeps a value from the
                        // previous row out of the current one.
                        myGlobals.theApp.dsKOPF.ClearFields();

                        // Datensatz Lesen
                        myGlobals.theApp.dsKOPF.Read();

                        // (iIDFile)
                        if (!myGlobals.theApp.dsKOPF.Field("pk_IDFile").IsEmpty)
                        {
                            myGlobals.theApp.dsAUSWERTUNG_KOPF.Field("pk_IDFile").lVal =
                                myGlobals.theApp.dsKOPF.Field("pk_IDFile").lVal;
                        }

                        // (pk_PaketNr)
                        if (!myGlobals.theApp.dsKOPF.Field("pk_PaketNr").IsEmpty)
                        {
                            myGlobals.theApp.dsAUSWERTUNG_KOPF.Field("pk_PaketNr").lVal =
                                myGlobals.theApp.dsKOPF.Field("pk_PaketNr").lVal;
                        }

                        // (pk_BlockNr)
                        if (!myGlobals.theApp.dsKOPF.Field("pk_BlockNr").IsEmpty)
                        {
                            myGlobals.theApp.dsAUSWERTUNG_KOPF.Field("pk_BlockNr").lVal =
                                myGlobals.theApp.dsKOPF.Field("pk_BlockNr").lVal;
                        }

                        // (tk_HolzartID)
                        if (!myGlobals.theApp.dsKOPF.Field("tk_HolzartID").IsEmpty)
                        {
                            myGlobals.theApp.dsAUSWERTUNG_KOPF.Field("tk_HolzartID").lVal =
                                myGlobals.theApp.dsKOPF.Field("tk_HolzartID").lVal;
                        }

                        // (HolzartKuerzel)
                        if (!myGlobals.theApp.dsKOPF.Field("HolzartKuerzel").IsEmpty)
                        {
                            myGlobals.theApp.dsAUSWERTUNG_KOPF.Field("HolzartKuerzel").strVal =
                                myGlobals.theApp.dsKOPF.Field("HolzartKuerzel").strVal;
                        }

                        // (tk_HolzsorteID)
                        if (!myGlobals.theApp.dsKOPF.Field("tk_HolzsorteID").IsEmpty)
                        {
                            myGlobals.theApp.dsAUSWERTUNG_KOPF.Field("tk_HolzsorteID").lVal =
                                myGlobals.theApp.dsKOPF.Field("tk_HolzsorteID").lVal;
                        }

                        // (HolzsorteKuerzel)
                        if (!myGlobals.theApp.dsKOPF.Field("HolzsorteKuerzel").IsEmpty)
                        {
                            myGlobals.theApp.dsAUSWERTUNG_KOPF.Field("HolzsorteKuerzel").strVal =
                                myGlobals.theApp.dsKOPF.Field("HolzsorteKuerzel").strVal;
                        }

                        // (tk_QualitaetID)
                        if (!myGlobals.theApp.dsKOPF.Field("tk_QualitaetID").IsEmpty)
                        {
                            myGlobals.theApp.dsAUSWERTUNG_KOPF.Field("tk_QualitaetID").lVal =
                                myGlobals.theApp.dsKOPF.Field("tk_QualitaetID").lVal;
                        }

                        // (QualitaetKuerzel)
                        if (!myGlobals.theApp.dsKOPF.Field("QualitaetKuerzel").IsEmpty)
                        {
                            myGlobals.theApp.dsAUSWERTUNG_KOPF.Field("QualitaetKuerzel").strVal =
                                myGlobals.theApp.dsKOPF.Field("QualitaetKuerzel").strVal;
                        }

                        // (tk_ZusatzID)
                        if (!myGlobals.theApp.dsKOPF.Field("tk_ZusatzID").IsEmpty)
                        {
                            myGlobals.theApp.dsAUSWERTUNG_KOPF.Field("tk_ZusatzID").lVal =
                                myGlobals.theApp.dsKOPF.Field("tk_ZusatzID").lVal;
                        }

                        // (ZusatzKuerzel)
                        if (!myGlobals.theApp.dsKOPF.Field("ZusatzKuerzel").IsEmpty)
                        {
                            myGlobals.theApp.dsAUSWERTUNG_KOPF.Field("ZusatzKuerzel").strVal =
                                myGlobals.theApp.dsKOPF.Field("ZusatzKuerzel").strVal;
                        }

                        // (Nennstaerke)
                        if (!myGlobals.theApp.dsKOPF.Field("Nennstaerke").IsEmpty)
                        {
                            myGlobals.theApp.dsAUSWERTUNG_KOPF.Field("Nennstaerke").lVal =
                                myGlobals.theApp.dsKOPF.Field("Nennstaerke").lVal;
                        }

                        // (Breite)
                        if (!myGlobals.theApp.dsKOPF.Field("Breite").IsEmpty)
                        {
                            myGlobals.theApp.dsAUSWERTUNG_KOPF.Field("Breite").lVal =
                                myGlobals.theApp.dsKOPF.Field("Breite").lVal;
                        }

                        // (PartieNr)
                        if (!myGlobals.theApp.dsKOPF.Field("PartieNr").IsEmpty)
                        {
                            myGlobals.theApp.dsAUSWERTUNG_KOPF.Field("PartieNr").lVal =
                                myGlobals.theApp.dsKOPF.Field("PartieNr").lVal;
                        }

                        // (Erfassungsart)
                        if (!myGlobals.theApp.dsKOPF.Field("Erfassungsart").IsEmpty)
                        {
                            myGlobals.theApp.dsAUSWERTUNG_KOPF.Field("Erfassungsart").lVal =
                                myGlobals.theApp.dsKOPF.Field("Erfassungsart").lVal;
                        }

                        // Sicherung des Datensatzes im DB Auswertung
                        myGlobals.theApp.dsAUSWERTUNG_KOPF.SaveDs();

                        // Nächtser Datensatz:
                        myGlobals.theApp.dsAUSWERTUNG_KOPF.MoveNext();
                        // Both cursors advance together, so the copied rows keep the package and
                        // block order of the query.
                        myGlobals.theApp.dsKOPF.MoveNext();
                    }
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_Paket 3 ", ex);
            }

            // Drucken der Daten mit Hilfe der Tabelle "dsAUSWERTUNG_KOPF"
            if (myGlobals.theApp.dsAUSWERTUNG_KOPF.RecordCount > 0)
            {
                try
                {
                    // Second pass over the copied rows. Print_Paket_Kopf reads its descriptive
                    // fields from the current row, so the cursor may move only after that call.
                    myGlobals.theApp.dsAUSWERTUNG_KOPF.MoveFirst();
                    while (!myGlobals.theApp.dsAUSWERTUNG_KOPF.Eof)
                    {
                        // Erfassungsart abfragen:
                        myGlobals.Erfassungsart = myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("Erfassungsart").lVal.Value;

                        // lPaketNr receives the row's pk_BlockNr, or 0 when that is empty. Here
                        // and in Print_Paket_Kopf, 0 then means no block: the position query
                        // covers the whole package.
                        long lPaketNr = 0;
                        if (!myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("pk_BlockNr").IsEmpty)
                        {
                            lPaketNr = myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("pk_BlockNr").lVal.Value;
                        }

                        try
                        {
                            //Überprüfen ob FormFeed vor Paketausdruck benötigt wird:
                            if (myGlobals.Erfassungsart == 1 || myGlobals.Erfassungsart == 2)
                            {    
                                // Estimates the rows the package will print by replaying
                                // Print_Paket_Pos's layout for types 1 and 2 without printing. A
                                // new quality, thickness or length group opens a row of 5
                                // (quality, if shown), 7, 7 and 7 characters. Each further width
                                // adds a space plus its text. A row over 60 characters wraps to 14
                                // plus 7. Other types are printed without this check.
                                long lOldQualitaetEinzel = -1;
                                long lOldStaerke = -1;
                                long lOldLaenge  = -1;
                                long lQualitaetEinzel = -1;
                                long lStaerke = -1;
                                long lLaenge  = -1;
                                int iAnzahlZeilen = 1;
                                int iAnzahlCharsInZeile = 0;

                                // Same two queries and sort order as Print_Paket_Pos, so the
                                // estimate walks the positions in the order they will be printed.
                                if (lPaketNr == 0)
                                {
                                    strSql = "SELECT * FROM " + myGlobals.theApp.dsPOS.TableName +
                                                " WHERE pk_IDFile = " + myGlobals.pk_IDFile +
                                                " AND pk_PaketNr = " + myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("pk_PaketNr").lVal +
                                                " ORDER BY tk_EinzelqualitaetID ASC, Staerke ASC, Laenge DESC, Nr ASC";
                                }
                                else
                                {
                                    strSql = "SELECT * FROM " + myGlobals.theApp.dsPOS.TableName +
                                                " WHERE pk_IDFile = " + myGlobals.pk_IDFile +
                                                " AND pk_PaketNr = " + myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("pk_PaketNr").lVal +
                                                " AND pk_BlockNr = " + lPaketNr +
                                                " ORDER BY tk_EinzelqualitaetID ASC, Staerke ASC, Laenge DESC, Nr ASC";
                                }

                                myGlobals.theApp.dsPOS.ExecSql(strSql);

                                // Anzahl der Zeilen im Positionstiel auf dem Formular
                                if (myGlobals.theApp.dsPOS.RecordCount > 0)
                                {
                                    myGlobals.theApp.dsPOS.MoveFirst();
                                    while (!myGlobals.theApp.dsPOS.Eof)
                                    {
                                        // Einzelqualitaet
                                        if (PARAMETER.QualitaetEinzel == "J")
                                        {
                                            lQualitaetEinzel = myGlobals.theApp.dsPOS.Load("tk_EinzelqualitaetID").lVal.Value;
                                        }
                                        else
                                        {
                                            lQualitaetEinzel = 0;
                                        }
                                        
                                        // Staerke
                                        lStaerke = myGlobals.theApp.dsPOS.Load("Staerke").lVal.Value;

                                        // Laenge
                                        lLaenge = myGlobals.theApp.dsPOS.Load("Laenge").lVal.Value;

                                        // The -1 start values mark the first position, which opens
                                        // the first row without adding one, because iAnzahlZeilen
                                        // already starts at 1 for it.
                                        if ((lOldQualitaetEinzel == -1 && lOldStaerke == -1 && lOldLaenge == -1) ||
                                            (lOldQualitaetEinzel != lQualitaetEinzel || lOldStaerke != lStaerke || lOldLaenge != lLaenge))
                                        {
                                            if (lOldQualitaetEinzel != -1 && lOldStaerke != -1 && lOldLaenge != -1)
                                            {
                                                iAnzahlZeilen++;
                                                iAnzahlCharsInZeile = 0;
                                            }

                                            if (PARAMETER.QualitaetEinzel == "J")
                                            {
                                                iAnzahlCharsInZeile += 5;
                                            }
                                            iAnzahlCharsInZeile += 7;
                                            iAnzahlCharsInZeile += 7;
                                            iAnzahlCharsInZeile += 7;
                                        }
                                        else
                                        {
                                            // With quality off and widths like 12.5 (4 characters
                                            // plus a space), a group's first row starts at 21.
                                            // After eight more widths it reaches 61, so the next
                                            // width opens a new row counted as 21 characters.
                                            if (iAnzahlCharsInZeile > (80 - 20))
                                            {
                                                iAnzahlZeilen++;
                                                iAnzahlCharsInZeile = 0;

                                                iAnzahlCharsInZeile += 14;
                                                iAnzahlCharsInZeile += 7;
                                            }
                                            else
                                            {
                                                float fBreite = myGlobals.theApp.dsPOS.Load("Breite").lVal.Value /
                                                                    (float)10;
                                                // The text length of the width counts. 1250 / 10
                                                // gives "125" (3 characters) and 125 / 10 gives
                                                // "12.5" (4). The decimal separator is one character
                                                // in either culture.
                                                iAnzahlCharsInZeile += (1 + fBreite.ToString().Length);
                                            }
                                        }

                                        lOldQualitaetEinzel = lQualitaetEinzel;
                                        lOldStaerke = lStaerke;
                                        lOldLaenge  = lLaenge;

                                        myGlobals.theApp.dsPOS.MoveNext();
                                    }
                                }

                                // Kopf
                                iAnzahlZeilen += 3;

                                // Fuss
                                iAnzahlZeilen += 2;

                                // Passt das Paket noch auf die Seite?
                                if (iAnzahlZeilen > myGlobals.Printer.LINESMAX - 4 - myGlobals.Printer.LINES)
                                {
                                    myGlobals.Printer.LINES = 999;
                                    myGlobals.Printer.PrintLF();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_Paket - Überprüfen ob FormFeed vor Paketausdruck benötigt wird ", ex);
                        }

                        // Paket-Kopf ausgeben:
                        Print_Paket_Kopf(myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("pk_PaketNr").lVal.Value, lPaketNr);

                        // Nächter Datensatz
                        myGlobals.theApp.dsAUSWERTUNG_KOPF.MoveNext();
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_Paket 4 ", ex);
                }
            }
        }

        /// <summary>
        /// Prints one package's header block, then its positions through Print_Paket_Pos, then a
        /// blank row. Descriptive fields come from the current dsAUSWERTUNG_KOPF row and the layout
        /// from myGlobals.Erfassungsart. PARAMETER.FillParameter is called first, and the PARAMETER
        /// flags QualitaetEinzel, PartieNr and Nennstaerke are read only after it.
        /// </summary>
        private void Print_Paket_Kopf(long pk_PaketNr, long pk_BlockNr)
        {
            string strHolzart   = "";
            string strHolzsorte = "";
            string strQualitaet = "";
            string strZusatz    = "";
            string strNennstaerke = "";

            //
            // Lokale Variablen mit Werten belegen:
            //
            try
            {
                // Parameter abfragen
                PARAMETER.FillParameter(myGlobals.pk_IDFile);
                
                // Empty header fields leave their local string empty. FindStammdaten then gets an
                // empty search text and returns it unchanged when nothing matches it.
                if (!myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("HolzartKuerzel").IsEmpty)
                {
                    strHolzart = myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("HolzartKuerzel").strVal;
                }
                if (!myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("HolzsorteKuerzel").IsEmpty)
                {
                    strHolzsorte = myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("HolzsorteKuerzel").strVal;
                }
                if (!myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("QualitaetKuerzel").IsEmpty)
                {
                    strQualitaet = myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("QualitaetKuerzel").strVal;
                }
                if (!myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("ZusatzKuerzel").IsEmpty)
                {
                    strZusatz = myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("ZusatzKuerzel").strVal;
                }
                if (!myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("Nennstaerke").IsEmpty)
                {
                    // Nennstaerke becomes text like " 40mm", leading space included, appended
                    // after the descriptions. An empty field appends nothing.
                    strNennstaerke = " " + myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("Nennstaerke").lVal.ToString() + "mm";
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_PaketKopf 1 ", ex);
            }

            try
            {
                // The package number is left-aligned in 6 characters.
                myGlobals.Printer.PrintStringBold("Paket: " + pk_PaketNr.ToString().PadRight(6, ' '));

                // Block 0 stands for no block, as Print_Paket passes it. Any other block goes on
                // its own row below the package.
                if (pk_BlockNr != 0)
                {
                    myGlobals.Printer.PrintLF();
                    myGlobals.Printer.PrintStringBold("Block: " + pk_BlockNr.ToString().PadRight(6, ' '));
                }

                // Types 1, 2, 4 and 6 print Holzart, Holzsorte, Qualitaet and Zusatz descriptions,
                // then Nennstaerke. Types other than these and 5 print no description.
                if (myGlobals.Erfassungsart == 1 || myGlobals.Erfassungsart == 2 ||
                    myGlobals.Erfassungsart == 4 || myGlobals.Erfassungsart == 6)
                {
                    // Each Kuerzel is turned into its Bezeichnung through FindStammdaten. An
                    // unknown Kuerzel prints as itself and an empty one as nothing, each still
                    // preceded by its space.
                    myGlobals.Printer.PrintStringBold(
                        " " + FindStammdaten(myGlobals.theApp.dsHOLZART, "Kuerzel", strHolzart, "Bezeichnung") +
                        " " + FindStammdaten(myGlobals.theApp.dsHOLZSORTE, "Kuerzel", strHolzsorte, "Bezeichnung") +
                        " " + FindStammdaten(myGlobals.theApp.dsQUALITAET, "Kuerzel", strQualitaet, "Bezeichnung") +
                        " " + FindStammdaten(myGlobals.theApp.dsZUSATZ, "Kuerzel", strZusatz, "Bezeichnung") +
                        strNennstaerke);
                }

                if (myGlobals.Erfassungsart == 5)
                {
                    // Type 5 orders the row differently: Holzart, Nennstaerke, the header's Breite
                    // followed by "cm ", then Holzsorte, Qualitaet and Zusatz.
                    myGlobals.Printer.PrintStringBold(" " + FindStammdaten(myGlobals.theApp.dsHOLZART, "Kuerzel", strHolzart, "Bezeichnung") +
                                        strNennstaerke +
                                        " " + myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("Breite").lVal+ "cm " +
                                        FindStammdaten(myGlobals.theApp.dsHOLZSORTE, "Kuerzel", strHolzsorte, "Bezeichnung") +
                                        " " + FindStammdaten(myGlobals.theApp.dsQUALITAET, "Kuerzel", strQualitaet, "Bezeichnung") +
                                        " " + FindStammdaten(myGlobals.theApp.dsZUSATZ, "Kuerzel", strZusatz, "Bezeichnung"));
                }

                myGlobals.Printer.PrintLF();

                if (myGlobals.Erfassungsart == 1 || myGlobals.Erfassungsart == 2)
                {
                    // Column headings match the widths Print_Paket_Pos uses for the same type: 5
                    // for quality when QualitaetEinzel is "J" and 7 for each value.
                    if (PARAMETER.QualitaetEinzel == "J")
                    {
                        myGlobals.Printer.PrintString("Qual.".PadLeft(5, ' '));
                    }
                    myGlobals.Printer.PrintString("Stärke".PadLeft(7, ' '));
                    myGlobals.Printer.PrintString("Länge".PadLeft(7, ' '));
                    myGlobals.Printer.PrintString("Breite".PadLeft(7, ' '));
                }

                if (myGlobals.Erfassungsart == 4)
                {
                    if (PARAMETER.QualitaetEinzel == "J")
                    {
                        myGlobals.Printer.PrintString("Qual.".PadLeft(5, ' '));
                    }
                    // Type 4 has a 12-wide heading for the cross-section, matching the 6 + "/" + 3
                    // + two spaces that Print_Paket_Pos prints.
                    myGlobals.Printer.PrintString("Querschnitt".PadLeft(12, ' '));
                    myGlobals.Printer.PrintString("Länge".PadLeft(7, ' '));
                    myGlobals.Printer.PrintString("Stück".PadLeft(7, ' '));
                }

                if (myGlobals.Erfassungsart == 5)
                {
                    // Menge:
                    myGlobals.Printer.PrintString("Anzahl Pos./m3");
                }

                if (myGlobals.Erfassungsart == 6)
                {
                    if (PARAMETER.QualitaetEinzel == "J")
                    {
                        myGlobals.Printer.PrintString("Qual.".PadLeft(5, ' '));
                    }
                    myGlobals.Printer.PrintString("Stärke".PadLeft(7, ' '));
                    myGlobals.Printer.PrintString("Länge".PadLeft(7, ' '));
                    myGlobals.Printer.PrintString("Breite".PadLeft(7, ' '));
                    myGlobals.Printer.PrintString("Stück".PadLeft(7, ' '));
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_PaketKopf 2 ", ex);
            }

            //
            // Partienummer drucken
            //
            try
            {
                // With PARAMETER.PartieNr "J", a label is printed at column 50 on the heading row,
                // followed by PartieNr or by nothing when it is empty.
                if (PARAMETER.PartieNr == "J")
                {
                    if (! myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("PartieNr").IsEmpty)
                    {
                        myGlobals.Printer.PrintString(
                                " ".PadLeft(50 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                "PARTIE-NR.: " +
                                myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("PartieNr").lVal + "");
                    }
                    else
                    {
                        myGlobals.Printer.PrintString(
                                " ".PadLeft(50 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                "PARTIE-NR.: " + "");
                    }
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_PaketKopf 3 ", ex);
            }

            //
            // m2 und m3-Feld drucken
            //
            try
            {
                // The m2 and m3 labels are right-aligned in 9 characters at columns 70–78 and
                // 79–87, over the values Print_Paket_Pos pads to the same columns.
                myGlobals.Printer.PrintString(
                    " ".PadLeft(70 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                    "m2".PadLeft(9, ' ')
                    );

                myGlobals.Printer.PrintString(
                    " ".PadLeft(79 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                    "m3".PadLeft(9, ' ')
                    );
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_PaketKopf 4 ", ex);
            }

            myGlobals.Printer.PrintLF();

            // Pos drucken
            Print_Paket_Pos(pk_PaketNr, pk_BlockNr);

            // Print_Paket_Pos ends with its own blank row, so this line feed adds a second one
            // before the next package header.
            myGlobals.Printer.PrintLF();
        }

        /// <summary>
        /// Prints the positions of one package, or of one block when pk_BlockNr is not 0, then a
        /// sum row. The layout differs for Erfassungsart 1 and 2, 4, 5 and 6. dsPOS is queried
        /// again here with the same order as Print_Paket's estimate, so the rows the estimate
        /// counted are the ones printed.
        /// </summary>
        private void Print_Paket_Pos(long pk_PaketNr, long pk_BlockNr)
        {
            // -1 in all three marks that no group has been printed yet for this package.
            long lOldQualitaetEinzel = -1;
            long lOldStaerke = -1;
            long lOldLaenge = -1;
            string strSql;
            string strOldQual = "";
            // dSumm2 and dSumm3 are subtotals for the open row or thickness group, and dSum2Total
            // and dSum3 are the package totals. For types 4, 5 and 6, dSumm2 and dSumm3 hold only
            // the current position's value.
            double dSumm2 = 0;
            double dSumm3 = 0;
            double dSum2Total = 0;
            double dSum3Total = 0;
            double dSumBreite = 0;
            long lQualitaetEinzel = 0;
            long lStaerke = 0;
            long lLaenge = 0;
            long lSumStueck = 0;
            double dSum3 = 0;
            double dDurchschnittsbreite = 0;

            try
            {
                // pk_BlockNr 0 selects every position of the package; any other value selects only
                // that block.
                if (pk_BlockNr == 0)
                {
                    strSql = "SELECT * FROM " + myGlobals.theApp.dsPOS.TableName +
                                " WHERE pk_IDFile = " + myGlobals.pk_IDFile +
                                " AND pk_PaketNr = " + pk_PaketNr +
                                " ORDER BY tk_EinzelqualitaetID ASC, Staerke ASC, Laenge DESC, Nr ASC";
                }
                else
                {
                    strSql = "SELECT * FROM " + myGlobals.theApp.dsPOS.TableName +
                                " WHERE pk_IDFile = " + myGlobals.pk_IDFile +
                                " AND pk_PaketNr = " + pk_PaketNr +
                                " AND pk_BlockNr = " + pk_BlockNr +
                                " ORDER BY tk_EinzelqualitaetID ASC, Staerke ASC, Laenge DESC, Nr ASC";
                }

                myGlobals.theApp.dsPOS.ExecSql(strSql);
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_Pos 1 ", ex);
            }

            // A package without positions prints no rows and no sum row, only the header that
            // Print_Paket_Kopf already printed.
            if (myGlobals.theApp.dsPOS.RecordCount > 0)
            {
                try
                {
                    myGlobals.theApp.dsPOS.MoveFirst();
                    while (!myGlobals.theApp.dsPOS.Eof)
                    {
                        //
                        // Drucken: Slider oder ohne PositionPal
                        //
                        if (myGlobals.Erfassungsart == 1 || myGlobals.Erfassungsart == 2)
                        {
                            try
                            {
                                //
                                //  Paket/ Block ausgeben
                                //
                                if (PARAMETER.QualitaetEinzel == "J")
                                {
                                    lQualitaetEinzel = myGlobals.theApp.dsPOS.Load("tk_EinzelqualitaetID").lVal.Value;
                                }
                                else
                                {
                                    lQualitaetEinzel = 0;
                                }

                                lStaerke = myGlobals.theApp.dsPOS.Load("Staerke").lVal.Value;
                                lLaenge = myGlobals.theApp.dsPOS.Load("Laenge").lVal.Value;

                                // A position opens a new row when its quality (if shown),
                                // thickness or length differs from the previous position. The -1
                                // test catches the first position. Inside a row, further positions
                                // only add their width.
                                if ((lOldQualitaetEinzel == -1 && lOldStaerke == -1 && lOldLaenge == -1) || 
                                    (lOldQualitaetEinzel != lQualitaetEinzel || lOldStaerke != lStaerke || lOldLaenge != lLaenge))
                                {
                                    // Before a new row opens, the previous one is closed. Its m2
                                    // subtotal goes at column 70 every time; its m3 subtotal goes
                                    // at column 79 only when quality or thickness changed.
                                    if (lOldQualitaetEinzel != -1 && lOldStaerke != -1 && lOldLaenge != -1)
                                    {
                                        myGlobals.Printer.PrintString(
                                            " ".PadLeft(70 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                            myGlobals.GetRoundedStringValueM2(dSumm2).PadLeft(9, ' '));

                                        dSum2Total += dSumm2;
                                        dSumm2 = 0;

                                        // A change in length alone keeps adding to dSumm3, so one
                                        // m3 figure covers all lengths of a thickness and appears
                                        // on its last row.
                                        if (lOldQualitaetEinzel != lQualitaetEinzel || lOldStaerke != lStaerke)
                                        {
                                            myGlobals.Printer.PrintString(
                                                " ".PadLeft(79 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                                myGlobals.GetRoundedStringValueM3(dSumm3).PadLeft(9, ' '));
                                            dSumm3 = 0;
                                        }
                                        myGlobals.Printer.PrintLF();
                                    }
                                    
                                    if (PARAMETER.QualitaetEinzel == "J")
                                    {
                                        // The quality name is printed only when it differs from
                                        // the last one printed, otherwise 5 blanks, so each
                                        // quality heads only its first row. strOldQual carries
                                        // over between groups of the package.
                                        if (strOldQual != myGlobals.theApp.dsPOS.Load("EinzelqualitaetBezeichnung").strVal)
                                        {
                                            myGlobals.Printer.PrintString(
                                                    myGlobals.theApp.dsPOS.Load("EinzelqualitaetBezeichnung").strVal.PadLeft(5, ' '));
                                            strOldQual = myGlobals.theApp.dsPOS.Load("EinzelqualitaetBezeichnung").strVal;
                                        }
                                        else
                                        {
                                            myGlobals.Printer.PrintString(" ".PadLeft(5, ' '));
                                        }
                                    }

                                    // Thickness is printed only when it changed, divided by 10, so
                                    // a stored 275 prints 27.5. Otherwise 7 blanks keep the
                                    // column.
                                    if (lOldStaerke == lStaerke)
                                    {
                                        myGlobals.Printer.PrintString(" ".ToString().PadLeft(7, ' '));
                                    }
                                    else
                                    {
                                        float fStaerke = (myGlobals.theApp.dsPOS.Load("Staerke").lVal.Value /
                                                        (float)10);
                                        myGlobals.Printer.PrintString(
                                                fStaerke.ToString().PadLeft(7, ' '));
                                    }

                                    // Length is divided by 100 and printed with two decimals, so
                                    // 450 prints 4.50. The group's first width follows in 7
                                    // characters and is added to dSumBreite.
                                    float fLaenge = (myGlobals.theApp.dsPOS.Load("Laenge").lVal.Value /
                                                        (float)100);
                                    myGlobals.Printer.PrintString(
                                            string.Format("{0:0.00}", fLaenge).PadLeft(7, ' '));
                                    float fBreite = myGlobals.theApp.dsPOS.Load("Breite").lVal.Value /
                                                            (float)10;
                                    myGlobals.Printer.PrintString(
                                        fBreite.ToString().PadLeft(7, ' '));
                                    dSumBreite += fBreite;
                                }
                                else
                                {
                                    // A row past 60 characters is closed with its m2 subtotal and
                                    // continued below. That subtotal is added to dSum2Total and
                                    // reset, so a long group shows one m2 figure per printed row.
                                    // m3 is neither printed nor reset at the wrap.
                                    if (myGlobals.Printer.CHARS_IN_LINE > (80 - 20))
                                    {
                                        myGlobals.Printer.PrintString(
                                            " ".PadLeft(70 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                            myGlobals.GetRoundedStringValueM2(dSumm2).PadLeft(9, ' '));

                                        dSum2Total += dSumm2;
                                        dSumm2 = 0;

                                        myGlobals.Printer.PrintLF();

                                        // The continuation row starts with 14 blanks, the same
                                        // count the estimate in Print_Paket uses, followed by the
                                        // width in 7 characters.
                                        myGlobals.Printer.PrintString(" ".PadLeft(14, ' '));
                                        float fBreite = myGlobals.theApp.dsPOS.Load("Breite").lVal.Value /
                                                            (float)10;
                                        myGlobals.Printer.PrintString(
                                            fBreite.ToString().PadLeft(7, ' '));
                                        dSumBreite += fBreite;
                                    }
                                    else
                                    {
                                        // Otherwise the width is appended after a single space,
                                        // unpadded.
                                        float fBreite = myGlobals.theApp.dsPOS.Load("Breite").lVal.Value /
                                                            (float)10;
                                        myGlobals.Printer.PrintString(
                                            " " + fBreite.ToString());
                                        dSumBreite += fBreite;
                                    }
                                }

                                // Every type 1 or 2 position, whichever branch ran, adds its area
                                // from CalcM2 with Laenge / 100 and Breite / 1000. It adds its
                                // stored m3 both to the subtotal dSumm3 and to the package total
                                // dSum3.
                                dSumm2 += myGlobals.CalcM2(myGlobals.theApp.dsPOS.Load("Laenge").lVal.Value / (float)100,
                                                        myGlobals.theApp.dsPOS.Load("Breite").lVal.Value / (float)1000);

                                dSumm3 += myGlobals.ConvertToDouble(myGlobals.theApp.dsPOS.Load("m3"));
                                dSum3 += myGlobals.ConvertToDouble(myGlobals.theApp.dsPOS.Load("m3"));
                                // The group keys are stored only after a pass without exception.
                                // If this position threw, the next one is compared with the older
                                // keys.
                                lOldQualitaetEinzel = lQualitaetEinzel;
                                lOldStaerke = lStaerke;
                                lOldLaenge = lLaenge;
                            }
                            catch (Exception ex)
                            {
                                myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_Pos 2 - PAK BLO ", ex);
                            }
                        }

                        //
                        // Drucken: MixStammholz
                        //
                        if (myGlobals.Erfassungsart == 5)
                        {
                            try
                            {
                                // Type 5 prints one row per position: its Nr right-aligned in 4,
                                // then its volume at column 79.
                                myGlobals.Printer.PrintString(myGlobals.theApp.dsPOS.Load("Nr").lVal.ToString().PadLeft(4, ' '));

                                // The volume is Menge / 1000, so 1250 gives 1.25 before
                                // GetRoundedStringValueM3 formats it. dSumm3 holds only this row's
                                // value.
                                dSumm3 = myGlobals.theApp.dsPOS.Load("Menge").lVal.Value / (double)1000;

                                myGlobals.Printer.PrintString(
                                        " ".PadLeft(79 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                        myGlobals.GetRoundedStringValueM3(dSumm3).PadLeft(9, ' '));

                                dSum3 += dSumm3;
                                myGlobals.Printer.PrintLF();
                            }
                            catch (Exception ex)
                            {
                                myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_Pos 2 - m23 ", ex);
                            }
                        }

                        //
                        // Drucken: ohne PositionPal Stückzahl
                        //
                        if (myGlobals.Erfassungsart == 6)
                        {
                            // Type 6 prints every position on its own row with quality, thickness,
                            // length, width, Stueck, m2 and m3. Unlike types 1 and 2 there is no
                            // grouping or wrapping.
                            try
                            {
                                // Qualitaet
                                if (PARAMETER.QualitaetEinzel == "J")
                                {
                                    if (strOldQual != myGlobals.theApp.dsPOS.Load("EinzelqualitaetBezeichnung").strVal)
                                    {
                                        myGlobals.Printer.PrintString(
                                                myGlobals.theApp.dsPOS.Load("EinzelqualitaetBezeichnung").strVal.PadLeft(5, ' '));
                                        strOldQual = myGlobals.theApp.dsPOS.Load("EinzelqualitaetBezeichnung").strVal;
                                    }
                                    else
                                    {
                                        myGlobals.Printer.PrintString(" ".PadLeft(5, ' '));
                                    }
                                }

                                // Stärke
                                float fStaerke = (myGlobals.theApp.dsPOS.Load("Staerke").lVal.Value /
                                                        (float)10);
                                myGlobals.Printer.PrintString(
                                        fStaerke.ToString().PadLeft(7, ' '));

                                // Länge
                                float fLaenge = (myGlobals.theApp.dsPOS.Load("Laenge").lVal.Value /
                                                (float)100);
                                // Length here uses the plain float text, not the two-decimal
                                // format of types 1, 2 and 4, so 450 prints 4.5.
                                myGlobals.Printer.PrintString(
                                        fLaenge.ToString().PadLeft(7, ' '));

                                // Breite
                                float fBreite = myGlobals.theApp.dsPOS.Load("Breite").lVal.Value /
                                                    (float)1000;
                                // Width is Breite / 1000, so 125 prints 0.125. This is the value
                                // dSumBreite sums for the type 6 average.
                                myGlobals.Printer.PrintString(
                                    fBreite.ToString().PadLeft(7, ' '));
                                dSumBreite += fBreite;

                                // Stueck
                                myGlobals.Printer.PrintString(
                                        myGlobals.theApp.dsPOS.Load("Stueck").lVal.ToString().PadLeft(7, ' '));
                                lSumStueck += myGlobals.theApp.dsPOS.Load("Stueck").lVal.Value;

                                // The area of one piece from CalcM2 is multiplied by Stueck, so
                                // 0.5 per piece and Stueck 5 give 2.5. The row's area goes
                                // straight into dSum2Total and is printed at column 70.
                                dSumm2 = myGlobals.CalcM2(myGlobals.theApp.dsPOS.Load("Laenge").lVal.Value / (float)100,
                                                        myGlobals.theApp.dsPOS.Load("Breite").lVal.Value / (float)1000);
                                dSumm2 *= myGlobals.theApp.dsPOS.Load("Stueck").lVal.Value;
                                dSum2Total += dSumm2;

                                myGlobals.Printer.PrintString(
                                        " ".PadLeft(70 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                        myGlobals.GetRoundedStringValueM2(dSumm2).PadLeft(9, ' '));

                                // m3 is taken from the stored field, not computed from the
                                // dimensions.
                                dSumm3 = myGlobals.ConvertToDouble(myGlobals.theApp.dsPOS.Load("m3"));

                                dSum3 += dSumm3;

                                myGlobals.Printer.PrintString(
                                        " ".PadLeft(79 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                        myGlobals.GetRoundedStringValueM3(dSumm3).PadLeft(9, ' '));
                                myGlobals.Printer.PrintLF();
                            }
                            catch (Exception ex)
                            {
                                myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_Pos 2 - PLA ", ex);
                            }
                        }

                        //
                        // Drucken: Qtrschnittsliste
                        //
                        if (myGlobals.Erfassungsart == 4)
                        {
                            try
                            {
                                if (PARAMETER.QualitaetEinzel == "J")
                                {
                                    if (strOldQual != myGlobals.theApp.dsPOS.Load("EinzelqualitaetBezeichnung").strVal)
                                    {
                                        myGlobals.Printer.PrintString(
                                                myGlobals.theApp.dsPOS.Load("EinzelqualitaetBezeichnung").strVal.PadLeft(5, ' '));
                                        strOldQual = myGlobals.theApp.dsPOS.Load("EinzelqualitaetBezeichnung").strVal;
                                    }
                                    else
                                    {
                                        myGlobals.Printer.PrintString(" ".PadLeft(5, ' '));
                                    }
                                }
                                // Type 4 prints Querschnitt1 right-aligned in 6, "/", Querschnitt2
                                // in 3 and two spaces, 12 characters in all, for example "    10/
                                // 12  ".
                                myGlobals.Printer.PrintString(
                                    myGlobals.theApp.dsPOS.Load("Querschnitt1").lVal.ToString().PadLeft(6, ' ') +
                                    "/" + 
                                    myGlobals.theApp.dsPOS.Load("Querschnitt2").lVal.ToString().PadLeft(3, ' ') + 
                                    "  ");
                                long lFieldLaenge = myGlobals.theApp.dsPOS.Load("Laenge").lVal.Value;
                                float fFieldLaengeText = lFieldLaenge / (float)100;

                                myGlobals.Printer.PrintString(
                                        string.Format("{0:0.00}", fFieldLaengeText).PadLeft(7, ' '));
                                myGlobals.Printer.PrintString(
                                    myGlobals.theApp.dsPOS.Load("Stueck").lVal.ToString().PadLeft(7, ' '));
                                lSumStueck += myGlobals.theApp.dsPOS.Load("Stueck").lVal.Value;

                                // m2 and m3 come from the stored fields, rounded by MyRound to 2
                                // and 3 decimals before being added, so the package totals sum
                                // rounded values.
                                dSumm2 = myGlobals.MyRound(myGlobals.ConvertToDouble(myGlobals.theApp.dsPOS.Load("m2")), 2);
                                dSum2Total += dSumm2;
                                myGlobals.Printer.PrintString(
                                        " ".PadLeft(70 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                        myGlobals.GetRoundedStringValueM2(dSumm2).PadLeft(9, ' '));

                                dSumm3 = myGlobals.MyRound(myGlobals.ConvertToDouble(myGlobals.theApp.dsPOS.Load("m3")), 3);
                                dSum3 += dSumm3;
                                myGlobals.Printer.PrintString(
                                        " ".PadLeft(79 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                        myGlobals.GetRoundedStringValueM3(dSumm3).PadLeft(9, ' '));
                                myGlobals.Printer.PrintLF();
                            }
                            catch (Exception ex)
                            {
                                myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_Pos 2 - QUE ", ex);
                            }
                        }

                        // The cursor advances after every type's branch. A position whose
                        // Erfassungsart matches none of the branches prints nothing.
                        myGlobals.theApp.dsPOS.MoveNext();
                    }

                    //
                    // Gesamt am Schluss ausgeben Zeilen Slider/ohne PositionPal:
                    //
                    if (myGlobals.Erfassungsart == 1 || myGlobals.Erfassungsart == 2)
                    {
                        try
                        {
                            // After the loop the last type 1 or 2 row is still open. It is closed
                            // here with its m2 and m3 subtotals, and its m2 joins dSum2Total
                            // before the sum row uses it.
                            myGlobals.Printer.PrintString(
                                " ".PadLeft(70 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                myGlobals.GetRoundedStringValueM2(dSumm2).PadLeft(9, ' '));

                            myGlobals.Printer.PrintString(
                                " ".PadLeft(79 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                myGlobals.GetRoundedStringValueM3(dSumm3).PadLeft(9, ' '));

                            dSum2Total += dSumm2;
                            myGlobals.Printer.PrintLF();
                        }
                        catch (Exception ex)
                        {
                            myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_Pos 2 - PAK BLO ", ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_Pos 2 ", ex);
                }

                //
                // Gesamtzeile pro Paket/ Block drucken
                //
                try
                {
                    // The sum row starts with 6 blanks. Its left part depends on the type and, for
                    // types 1 and 2, on Druckform_Paketsumme. Each type then prints its bold
                    // totals at columns 70 and 79.
                    myGlobals.Printer.PrintString("      ");
                    if (myGlobals.Erfassungsart == 1 || myGlobals.Erfassungsart == 2)
                    {
                        // Mode 1 counts positions as pieces and prints the average width:
                        // dSumBreite divided by the number of positions, through MyRound to one
                        // decimal. Widths 12.5, 13 and 14.5 give 40 / 3 = 13.33. RecordCount is
                        // above 0 inside this branch, so the divisor is never zero.
                        if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Druckform_Paketsumme) == "1")
                        {
                            myGlobals.Printer.PrintString(
                                "Stück: " +
                                myGlobals.theApp.dsPOS.RecordCount.ToString().PadRight(5, ' '));

                            dDurchschnittsbreite = dSumBreite / myGlobals.theApp.dsPOS.RecordCount;
                            dDurchschnittsbreite = myGlobals.MyRound(dDurchschnittsbreite, 1);

                            myGlobals.Printer.PrintString(
                                " ".PadLeft(20 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                "Durchschnittsbreite: " +
                                dDurchschnittsbreite.ToString() + " cm"
                            );
                        }

                        // Mode 2 prints the summed width through MyRound to one decimal, followed
                        // by the same average in brackets.
                        if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Druckform_Paketsumme) == "2")
                        {
                            dDurchschnittsbreite = dSumBreite / myGlobals.theApp.dsPOS.RecordCount;
                            dDurchschnittsbreite = myGlobals.MyRound(dDurchschnittsbreite, 1);

                            myGlobals.Printer.PrintString(
                                "Gesamtbreite: " + myGlobals.MyRound(dSumBreite, 1).ToString() + " cm (" +
                                dDurchschnittsbreite.ToString() + " cm)"
                            );
                        }

                        // Mode 3 prints only the label "Summe:" and mode 4 only the position
                        // count. Any other value prints no left part, just the totals.
                        if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Druckform_Paketsumme) == "3")
                        {
                            myGlobals.Printer.PrintString("Summe:");
                        }

                        if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Druckform_Paketsumme) == "4")
                        {
                            myGlobals.Printer.PrintString(
                                "Stück: " +
                                myGlobals.theApp.dsPOS.RecordCount.ToString());
                        }

                        // The package m2 total is dSum2Total, the sum of all row subtotals; m3
                        // uses dSum3, summed per position.
                        myGlobals.Printer.PrintStringBold(
                            " ".PadLeft(70 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                            myGlobals.GetRoundedStringValueM2(dSum2Total).PadLeft(9, ' '));

                        myGlobals.Printer.PrintStringBold(
                            " ".PadLeft(79 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                            myGlobals.GetRoundedStringValueM3(dSum3).PadLeft(9, ' '));

                        myGlobals.Printer.PrintLF();
                    }

                    if (myGlobals.Erfassungsart == 5)
                    {
                        // Type 5 counts positions as pieces and prints only the m3 total, as it
                        // has no m2 column.
                        myGlobals.Printer.PrintString(
                                "Stück: " +
                                myGlobals.theApp.dsPOS.RecordCount.ToString().PadRight(5, ' '));
                        myGlobals.Printer.PrintStringBold(
                                " ".PadLeft(79 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                myGlobals.GetRoundedStringValueM3(dSum3).PadLeft(9, ' '));
                        myGlobals.Printer.PrintLF();
                    }

                    if (myGlobals.Erfassungsart == 6)
                    {
                        // Type 6 counts pieces by summing Stueck, not by counting positions.
                        myGlobals.Printer.PrintString(
                                "Stück: " +
                                lSumStueck.ToString().PadRight(5, ' '));

                        // For type 6, dSumBreite is overwritten with the per-position average, not
                        // the per-piece average. Breite was summed in metres here, while types 1
                        // and 2 sum cm, so it is turned into cm for the text "cm".
                        dSumBreite /= myGlobals.theApp.dsPOS.RecordCount;
                        dSumBreite = myGlobals.MyRound(dSumBreite * 100, 1);

                        myGlobals.Printer.PrintString(
                                " ".PadLeft(20 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                "Durchschnittsbreite: " +
                                dSumBreite.ToString() + " cm"
                            );

                        myGlobals.Printer.PrintStringBold(
                            " ".PadLeft(70 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                            myGlobals.GetRoundedStringValueM2(dSum2Total).PadLeft(9, ' '));

                        myGlobals.Printer.PrintStringBold(
                            " ".PadLeft(79 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                            myGlobals.GetRoundedStringValueM3(dSum3).PadLeft(9, ' '));

                        myGlobals.Printer.PrintLF();
                    }

                    if (myGlobals.Erfassungsart == 4)
                    {
                        // Type 4 also sums pieces from Stueck, and its bold totals add the per-row
                        // values that were already rounded.
                        myGlobals.Printer.PrintString(
                                "Stück: " + lSumStueck.ToString().PadRight(5, ' '));
                        myGlobals.Printer.PrintStringBold(
                                " ".PadLeft(70 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                dSum2Total.ToString().PadLeft(9, ' '));
                        myGlobals.Printer.PrintStringBold(
                                " ".PadLeft(79 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                dSum3.ToString().PadLeft(9, ' '));
                        myGlobals.Printer.PrintLF();
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_Pos 3 ", ex);
                }

                // Leerzeile frei lassen:
                myGlobals.Printer.PrintLF();
            }
        }

        // Zusammenfassung
        private void Print_Zusammenfassung()
        {
            // Prints the summary after the packages, only when Zusammenfassung is "J".
            // Druckform_Zusammenstellung 1 to 4 start with m3 totals per Holzart and assortment.
            // Mode 2 adds a list of package numbers and mode 3 adds volumes per package and block.
            // Modes 4 and 5 print per-package volumes with subtotals per Nennstaerke, and mode 5
            // skips the first part. Every part reads dsAUSWERTUNG_KOPF as Print_Paket left it.
            double dGesamt = 0;
            string strSql = "";
            string strBezeichnung = "";
            
            if (myGlobals.Configuration.Read(myConfiguration._DRUCKEN, myConfiguration.Zusammenfassung) == "J")
            {
                myGlobals.Printer.PrintStringBold("Z U S A M M E N S T E L L U N G");
                myGlobals.Printer.PrintLF();
                myGlobals.Printer.PrintLF();

                // 1=Zusammenstellung - Holzart + Sortiment
                try
                {
                    // The grouped query sums POS.m3 over every position whose package and block
                    // match a printed header row. Block numbers match when equal or when both are
                    // NULL, so package-only rows still join.
                    if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Druckform_Zusammenstellung) == "1" ||
                        myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Druckform_Zusammenstellung) == "2" ||
                        myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Druckform_Zusammenstellung) == "3" ||
                        myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Druckform_Zusammenstellung) == "4")
                    {
                        myGlobals.Printer.PrintString("Holzart".PadRight(20, ' '));
                        myGlobals.Printer.PrintString("Sortiment");
                        myGlobals.Printer.PrintLF();
                        myGlobals.Printer.PrintString("--------------------------------------------------" +
                                                    "--------------------------------------");
                        myGlobals.Printer.PrintLF();

                        // dsAUSWERTUNG_KOPF_POS is cleared before each summary query, so no rows
                        // from an earlier part or copy remain.
                        myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.ClearTable();
                        myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.ClearFields();

                        if (PARAMETER.Nennstaerke == "J")
                        {
                            // In Nennstaerke mode the header's Nennstaerke is the thickness key.
                            // The other mode groups on each position's Staerke, so one package can
                            // spread over several summary rows.
                            strSql = @"SELECT k.HolzartKuerzel, k.Nennstaerke, k.HolzsorteKuerzel, k.QualitaetKuerzel, k.ZusatzKuerzel, SUM(p.m3) AS [SumNum1] " +
                                        @"FROM POS AS p INNER JOIN AUSWERTUNG_KOPF AS k ON k.pk_IDFile = p.pk_IDFile AND k.pk_PaketNr = p.pk_PaketNr AND ((k.pk_BlockNr IS NULL AND p.pk_BlockNr IS NULL) OR (k.pk_BlockNr = p.pk_BlockNr)) " +
                                        @"GROUP BY k.HolzartKuerzel, k.Nennstaerke, k.HolzsorteKuerzel, k.QualitaetKuerzel, k.ZusatzKuerzel ORDER BY k.HolzartKuerzel, k.Nennstaerke, k.HolzsorteKuerzel, k.QualitaetKuerzel, k.ZusatzKuerzel ASC";
                        }
                        else
                        {
                            strSql = @"SELECT k.HolzartKuerzel, p.Staerke, k.HolzsorteKuerzel, k.QualitaetKuerzel, k.ZusatzKuerzel, SUM(p.m3) AS [SumNum1] " +
                                        @"FROM POS AS p INNER JOIN AUSWERTUNG_KOPF AS k ON k.pk_IDFile = p.pk_IDFile AND k.pk_PaketNr = p.pk_PaketNr AND ((k.pk_BlockNr IS NULL AND p.pk_BlockNr IS NULL) OR (k.pk_BlockNr = p.pk_BlockNr)) " +
                                        @"GROUP BY k.HolzartKuerzel, p.Staerke, k.HolzsorteKuerzel, k.QualitaetKuerzel, k.ZusatzKuerzel ORDER BY k.HolzartKuerzel, p.Staerke, k.HolzsorteKuerzel, k.QualitaetKuerzel, k.ZusatzKuerzel ASC";
                        }
                        myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.ExecSql(strSql);
                        if (myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.RecordCount > 0)
                        {
                            myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.MoveFirst();
                            while (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Eof)
                            {
                                double dM3 = 0;
                                
                                try
                                {
                                    strBezeichnung = "";

                                    if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("HolzartKuerzel").IsEmpty)
                                    {
                                        strBezeichnung = FindStammdaten(myGlobals.theApp.dsHOLZART, "Kuerzel",
                                                        myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("HolzartKuerzel").strVal,
                                                        "Bezeichnung");

                                        // Names are cut to 19 characters so at least one space
                                        // separates them from the thickness column at 20.
                                        if (strBezeichnung.Length > 19)
                                        {
                                            strBezeichnung = strBezeichnung.Substring(0, 19);
                                        }

                                        myGlobals.Printer.PrintString(strBezeichnung.PadRight(20, ' '));
                                    }
                                    else
                                    {
                                        myGlobals.Printer.PrintString(" ".PadRight(20, ' '));
                                    }

                                    if (PARAMETER.Nennstaerke == "J")
                                    {
                                        if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("Nennstaerke").IsEmpty)
                                        {
                                            myGlobals.Printer.PrintString(
                                                (myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("Nennstaerke").lVal.ToString() +
                                                                                                    " mm").PadRight(10, ' '));
                                        }
                                        else
                                        {
                                            myGlobals.Printer.PrintString(" ".PadRight(10, ' '));
                                        }
                                    }
                                    else
                                    {
                                        if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("Staerke").IsEmpty)
                                        {
                                            long lStaerke;
                                            // Staerke is divided by 10 in long arithmetic, which
                                            // drops the decimal, so 275 prints "27 mm".
                                            lStaerke = myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("Staerke").lVal.Value / 10;

                                            myGlobals.Printer.PrintString(
                                                (lStaerke.ToString() + " mm").PadRight(10, ' '));
                                        }
                                        else
                                        {
                                            myGlobals.Printer.PrintString(" ".PadRight(10, ' '));
                                        }
                                    }

                                    strBezeichnung = "";
                                    if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("HolzsorteKuerzel").IsEmpty)
                                    {
                                        strBezeichnung += FindStammdaten(myGlobals.theApp.dsHOLZSORTE, "Kuerzel",
                                                        myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("HolzsorteKuerzel").strVal,
                                                        "Bezeichnung");
                                        strBezeichnung += " ";
                                    }

                                    if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("QualitaetKuerzel").IsEmpty)
                                    {
                                        strBezeichnung += FindStammdaten(myGlobals.theApp.dsQUALITAET, "Kuerzel",
                                                        myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("QualitaetKuerzel").strVal,
                                                        "Bezeichnung");
                                        strBezeichnung += " ";
                                    }

                                    if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("ZusatzKuerzel").IsEmpty)
                                    {
                                        strBezeichnung += FindStammdaten(myGlobals.theApp.dsZUSATZ, "Kuerzel",
                                                        myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("ZusatzKuerzel").strVal,
                                                        "Bezeichnung");
                                        strBezeichnung += " ";
                                    }

                                    // The assortment text is left unpadded. The m3 value is then
                                    // placed at column 79 by padding against CHARS_IN_LINE, and a
                                    // text reaching past 79 makes PadLeft throw, ending this row
                                    // in the catch below.
                                    myGlobals.Printer.PrintString(strBezeichnung);

                                    dM3 = myGlobals.ConvertToDouble(myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("SumNum1"));
                                    dGesamt += dM3;

                                    myGlobals.Printer.PrintStringBold(
                                        " ".PadLeft(79 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                        myGlobals.GetRoundedStringValueM3(dM3).PadLeft(9, ' '));
                                    myGlobals.Printer.PrintLF();

                                }
                                catch (Exception ex)
                                {
                                    myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_Zusammenfassung 1 - 1 ", ex);
                                }

                                myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.MoveNext();
                            }
                            // After the rows, a row of = over the m3 column and then the grand
                            // total of all summary rows.
                            myGlobals.Printer.PrintLF();

                            myGlobals.Printer.PrintStringBold(" ".PadLeft(79 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                "=========");
                            myGlobals.Printer.PrintLF();

                            // "Gesamt: " is padded to 79 minus CHARS_IN_LINE, so the value starts
                            // at column 79 under the = row.
                            myGlobals.Printer.PrintStringBold("Gesamt: ".PadLeft(79 - myGlobals.Printer.CHARS_IN_LINE, ' ') + 
                                                    myGlobals.GetRoundedStringValueM3(dGesamt).PadLeft(9, ' '));
                            myGlobals.Printer.PrintLF();
                        }
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_Zusammenfassung 1 " , ex);
                }

                // 2=Aufmassbogen - Referenzen der Paketnummern
                int l;
                try
                {
                    // Mode 2 lists every header row of dsAUSWERTUNG_KOPF, four entries per row,
                    // separated by three spaces. This loop sets myGlobals.Erfassungsart from each
                    // row and leaves it at the last row's value.
                    if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Druckform_Zusammenstellung) == "2")
                    {
                        //
                        // Aufmassauflistung der Paketnummern auch bei 'Zusammenstellung'
                        //
                        if (myGlobals.theApp.dsAUSWERTUNG_KOPF.RecordCount > 0)
                        {
                            myGlobals.Printer.PrintLF();
                            myGlobals.Printer.PrintStringBold("Paketnummern im Aufmass");
                            myGlobals.Printer.PrintLF();

                            myGlobals.theApp.dsAUSWERTUNG_KOPF.MoveFirst();
                            l = 0;
                            while (!myGlobals.theApp.dsAUSWERTUNG_KOPF.Eof)
                            {
                                // Z-Zeilenumbruch
                                l++;

                                // Erfassungsart abfragen:
                                myGlobals.Erfassungsart = myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("Erfassungsart").lVal.Value;

                                // The package number is right-aligned in 6. For Erfassungsart 2
                                // the block follows after "/", giving for example "    12/3-AB
                                // 40mm" with Holzart AB and Nennstaerke 40.
                                myGlobals.Printer.PrintString(
                                    myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("pk_PaketNr").lVal.ToString().PadLeft(6, ' '));

                                // Wenn Block dann Ausgabe Paket/Block
                                if (myGlobals.Erfassungsart == 2)
                                {
                                    myGlobals.Printer.PrintString("/");
                                    myGlobals.Printer.PrintString(
                                        myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("pk_BlockNr").lVal.ToString());
                                }

                                myGlobals.Printer.PrintString("-");

                                if (!myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("HolzartKuerzel").IsEmpty)
                                {
                                    myGlobals.Printer.PrintString(
                                        myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("HolzartKuerzel").strVal.PadRight(3, ' '));
                                }
                                else
                                {
                                    myGlobals.Printer.PrintString(" ".PadRight(3, ' '));
                                }

                                myGlobals.Printer.PrintString(" ");

                                if (PARAMETER.Nennstaerke == "J")
                                {
                                    if (!myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("Nennstaerke").IsEmpty)
                                    {
                                        myGlobals.Printer.PrintString(
                                            myGlobals.theApp.dsAUSWERTUNG_KOPF.Load("Nennstaerke").lVal.ToString().PadLeft(3, ' ') +
                                            "mm");
                                    }
                                    else
                                    {
                                        myGlobals.Printer.PrintString(" ".PadLeft(5, ' '));
                                    }
                                }
                                else
                                {
                                    myGlobals.Printer.PrintString(" ".PadRight(5, ' '));
                                }

                                // After the fourth entry, l resets and the row ends. Ten header
                                // rows give printed rows of 4, 4 and 2 entries.
                                if (l == 4)
                                {
                                    myGlobals.Printer.PrintLF();
                                    l = 0;
                                }
                                else
                                {
                                    myGlobals.Printer.PrintString("   ");
                                }
                                myGlobals.theApp.dsAUSWERTUNG_KOPF.MoveNext();
                            }
                        }

                        // A final line feed closes a partly filled last row. After exactly a
                        // multiple of four entries it adds a blank row instead.
                        myGlobals.Printer.PrintLF();
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_Zusammenfassung 2 " , ex);
                }

                // 3=Aufmasslist - Referenzen nach Paketnummern
                double dTemp;
                long lBloNr;
                long lPakNr;

                try
                {
                    // Mode 3 prints volumes per package and block under its own title, with the
                    // grand total restarted at 0 for this part.
                    if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Druckform_Zusammenstellung) == "3")
                    {
                        //
                        // Aufmasslist ausgeben:
                        //

                        // Temp Variable:
                        dGesamt = 0;
                        dTemp = 0;

                        // Tabelle AUSWERTUNG_KOPF_POS löschen:
                        myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.ClearTable();
                        myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.ClearFields();
                        myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Reset();
                        lBloNr = 0;
                        lPakNr = 0;

                        // RIGHT JOIN keeps every header row, including those without positions,
                        // whose SumNum1 is then empty. Grouping by file, package and block gives
                        // one row per printed header, sorted the same way.
                        strSql = @"SELECT k.pk_PaketNr, k.pk_BlockNr, k.HolzartKuerzel, k.Nennstaerke, k.QualitaetKuerzel, k.ZusatzKuerzel, SUM(p.m3) AS [SumNum1] " +
                                    @"FROM POS AS p RIGHT JOIN AUSWERTUNG_KOPF AS k ON k.pk_IDFile = p.pk_IDFile AND k.pk_PaketNr = p.pk_PaketNr AND ((k.pk_BlockNr IS NULL AND p.pk_BlockNr IS NULL) OR (k.pk_BlockNr = p.pk_BlockNr)) " +
                                    @"GROUP BY k.pk_IDFile, k.pk_PaketNr, k.pk_BlockNr, k.HolzartKuerzel, k.Nennstaerke, k.QualitaetKuerzel, k.ZusatzKuerzel ORDER BY k.pk_IDFile, k.pk_PaketNr, k.pk_BlockNr ASC";
                        myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.ExecSql(strSql);
                        if (myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.RecordCount > 0)
                        {
                            myGlobals.Printer.PrintLF();
                            myGlobals.Printer.PrintStringBold("A U F M A S S L I S T E");
                            myGlobals.Printer.PrintLF();
                            myGlobals.Printer.PrintLF();

                            myGlobals.Printer.PrintStringBold("Paket".PadLeft(6, ' '));
                            myGlobals.Printer.PrintStringBold("/");
                            myGlobals.Printer.PrintStringBold("Block".PadRight(6, ' '));
                            myGlobals.Printer.PrintStringBold("  ");
                            myGlobals.Printer.PrintStringBold("Stärke".PadRight(6, ' '));
                            myGlobals.Printer.PrintStringBold("  ");
                            myGlobals.Printer.PrintStringBold("Holzart/Sortierung".PadRight(20, ' '));
                            myGlobals.Printer.PrintStringBold("  ");
                            // The header so far is 6 + 1 + 6 + 2 + 6 + 2 + 20 + 2 = 45 characters.
                            // 88 minus 45 pads "Volumen m3" to 43, ending it at column 88, over
                            // the 9-wide values that start at column 79.
                            myGlobals.Printer.PrintStringBold(
                                "Volumen m3".PadLeft(88 - myGlobals.Printer.CHARS_IN_LINE, ' '));
                            myGlobals.Printer.PrintLF();

                            myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.MoveFirst();
                            while (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Eof)
                            {
                                strBezeichnung = "";

                                lPakNr = myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("pk_PaketNr").lVal.Value;
                                myGlobals.Printer.PrintString(
                                    lPakNr.ToString().PadLeft(6, ' '));
                                myGlobals.Printer.PrintString(" ");


                                // An empty block prints 6 blanks so the following columns stay
                                // aligned.
                                if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("pk_BlockNr").IsEmpty)
                                {
                                    lBloNr = myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("pk_BlockNr").lVal.Value;
                                    myGlobals.Printer.PrintString(
                                        lBloNr.ToString().PadLeft(6, ' '));
                                }
                                else
                                {
                                    lBloNr = 0;
                                    myGlobals.Printer.PrintString(" ".PadLeft(6, ' '));
                                }

                                myGlobals.Printer.PrintString("  ");

                                // Nennstaerke is printed only when PARAMETER.Nennstaerke is "J",
                                // for example 40 as " 40mm " in 6 characters. Otherwise 6 blanks
                                // are printed.
                                if (PARAMETER.Nennstaerke == "J")
                                {
                                    if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("Nennstaerke").IsEmpty)
                                    {
                                        myGlobals.Printer.PrintString(
                                            (myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("Nennstaerke").lVal.ToString().PadLeft(3, ' ') +
                                                                                                "mm").PadRight(6, ' '));
                                    }
                                    else
                                    {
                                        myGlobals.Printer.PrintString(" ".PadRight(6, ' '));
                                    }
                                }
                                else
                                {
                                    myGlobals.Printer.PrintString(" ".PadRight(6, ' '));
                                }
                                myGlobals.Printer.PrintString("  ");

                                strBezeichnung = "";
                                if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("HolzartKuerzel").IsEmpty)
                                {
                                    strBezeichnung += FindStammdaten(myGlobals.theApp.dsHOLZART, "Kuerzel",
                                                    myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("HolzartKuerzel").strVal,
                                                    "Bezeichnung");
                                    strBezeichnung += " ";
                                }

                                if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("QualitaetKuerzel").IsEmpty)
                                {
                                    strBezeichnung += FindStammdaten(myGlobals.theApp.dsQUALITAET, "Kuerzel",
                                                    myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("QualitaetKuerzel").strVal,
                                                    "Bezeichnung");
                                    strBezeichnung += " ";
                                }

                                if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("ZusatzKuerzel").IsEmpty)
                                {
                                    strBezeichnung += FindStammdaten(myGlobals.theApp.dsZUSATZ, "Kuerzel",
                                                    myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("ZusatzKuerzel").strVal,
                                                    "Bezeichnung");
                                    strBezeichnung += " ";
                                }
                                myGlobals.Printer.PrintString(strBezeichnung);

                                // Headers without positions have an empty sum and count as 0.
                                if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("SumNum1").IsEmpty)
                                {
                                    dTemp = myGlobals.ConvertToDouble(myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("SumNum1"));
                                }
                                else
                                {
                                    dTemp = 0;
                                }
                                // The grand total is printed after the loop with a fixed 79-wide
                                // label, followed by " m3".
                                dGesamt += dTemp;

                                myGlobals.Printer.PrintStringBold(
                                                " ".PadLeft(79 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                                myGlobals.GetRoundedStringValueM3(dTemp).PadLeft(9, ' '));
                                myGlobals.Printer.PrintLF();

                                myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.MoveNext();
                            }

                            // Gesamtsumme ausgeben:
                            myGlobals.Printer.PrintStringBold("Gesamt:    ".PadLeft(79, ' ') + 
                                            myGlobals.GetRoundedStringValueM3(dGesamt).PadLeft(9, ' ') + " m3");
                            myGlobals.Printer.PrintLF();
                        }
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_Zusammenfassung 3 " , ex);
                }

                // 4=Zusammenstellung + Aufmass nach Holzart + Sortierung
                long lOldStaerke;
                long lNewStaerke;
                double dPartSum;

                try
                {
                    // Modes 4 and 5 print per-package volumes like mode 3, with Holzsorte in place
                    // of Qualitaet and a 45-wide description. A subtotal is printed whenever
                    // Nennstaerke changes between consecutive rows. Rows stay in package order, so
                    // a thickness that returns later forms a new group.
                    if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Druckform_Zusammenstellung) == "4" ||
                        myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Druckform_Zusammenstellung) == "5")
                    {
                        //
                        // Aufmasslist ausgeben:
                        //

                        // Temp Variable:
                        dGesamt = 0;
                        dTemp = 0;
                        lBloNr = 0;
                        lPakNr = 0;
                        lOldStaerke = -1;
                        lNewStaerke = 0;
                        dPartSum = 0;

                        // Tabelle AUSWERTUNG_KOPF_POS löschen:
                        myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.ClearTable();
                        myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.ClearFields();
                        myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Reset();

                        // Same RIGHT JOIN and order as mode 3, grouped with Holzsorte instead of
                        // Qualitaet.
                        strSql = @"SELECT k.pk_PaketNr, k.pk_BlockNr, k.HolzartKuerzel, k.HolzsorteKuerzel, k.Nennstaerke, k.ZusatzKuerzel, SUM(p.m3) AS [SumNum1] " +
                                    @"FROM POS AS p RIGHT JOIN AUSWERTUNG_KOPF AS k ON k.pk_IDFile = p.pk_IDFile AND k.pk_PaketNr = p.pk_PaketNr AND ((k.pk_BlockNr IS NULL AND p.pk_BlockNr IS NULL) OR (k.pk_BlockNr = p.pk_BlockNr)) " +
                                    @"GROUP BY k.pk_IDFile, k.pk_PaketNr, k.pk_BlockNr, k.HolzartKuerzel, k.HolzsorteKuerzel, k.Nennstaerke, k.ZusatzKuerzel ORDER BY k.pk_IDFile, k.pk_PaketNr, k.pk_BlockNr ASC";
                        myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.ExecSql(strSql);
                        if (myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.RecordCount > 0)
                        {
                            // Mode 4 follows the first part and adds two blank rows before the
                            // header; mode 5 starts directly.
                            if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Druckform_Zusammenstellung) == "4")
                            {
                                myGlobals.Printer.PrintLF();
                                myGlobals.Printer.PrintLF();
                            }
                            myGlobals.Printer.PrintStringBold("Paket".PadLeft(6, ' '));
                            myGlobals.Printer.PrintStringBold(" ");
                            myGlobals.Printer.PrintStringBold(" ".PadRight(6, ' '));
                            myGlobals.Printer.PrintStringBold(" ");
                            myGlobals.Printer.PrintStringBold("Stärke".PadRight(6, ' '));
                            myGlobals.Printer.PrintStringBold(" ");
                            myGlobals.Printer.PrintStringBold("Holzart/Sortierung".PadRight(45, ' '));
                            myGlobals.Printer.PrintStringBold(" ");
                            myGlobals.Printer.PrintStringBold(
                                                "m3  ".PadLeft(9, ' '));
                            myGlobals.Printer.PrintLF();

                            myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.MoveFirst();
                            while (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Eof)
                            {

                                // Nennstaerke:
 					            if (PARAMETER.Nennstaerke == "J")
					            {
						            // lNewStaerke is 0 when Nennstaerke is off or empty. Rows with
						            // 0 get no thickness label and no subtotal.
						            if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("Nennstaerke").IsEmpty)
						            {
							            lNewStaerke = myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("Nennstaerke").lVal.Value;
						            }
						            else
						            {
							            lNewStaerke = 0;
						            }
					            }
					            else
					            {
						            lNewStaerke = 0;
					            }

                                // Paket/ Block:
                                if (lOldStaerke != -1)
                                {
                                    // Each row's line feed is printed at the start of the next
                                    // row, so a finished group's subtotal can still go at column
                                    // 79 on its last row. For rows 30 mm 1.2, 30 mm 0.8 and 40 mm
                                    // 0.5, the third row prints 2.0 after 0.8, resets dPartSum,
                                    // then feeds. lOldStaerke -1 marks the first row, which needs
                                    // no feed.
                                    if (lOldStaerke != lNewStaerke)
                                    {
                                        if (lOldStaerke != 0)
                                        {
                                            myGlobals.Printer.PrintString(
                                                " ".PadLeft(79 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                                myGlobals.GetRoundedStringValueM3(dPartSum).PadLeft(9, ' '));
                                        }
                                        dPartSum = 0;
                                    }
                                    myGlobals.Printer.PrintLF();
                                }

                                // Row layout: package 6, space, block 6, space, thickness 6,
                                // space, description 45 and m3 9, 75 characters in all. A
                                // following subtotal therefore pads 4 spaces to reach column 79.
                                lPakNr = myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("pk_PaketNr").lVal.Value;
                                myGlobals.Printer.PrintString(
                                    lPakNr.ToString().PadLeft(6, ' '));
                                myGlobals.Printer.PrintString(" ");
                                
                                if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("pk_BlockNr").IsEmpty)
                                {
                                    lBloNr = myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("pk_BlockNr").lVal.Value;
                                    myGlobals.Printer.PrintString(
                                        lBloNr.ToString().PadLeft(6, ' '));
                                }
                                else
                                {
                                    lBloNr = 0;
                                    myGlobals.Printer.PrintString(" ".PadLeft(6, ' '));
                                }
                                myGlobals.Printer.PrintString(" ");

                                // Nennstaerke ausgeben
                                if (lNewStaerke != 0)
                                {
                                    // 40 prints as " 40mm " in 6 characters.
                                    myGlobals.Printer.PrintString((lNewStaerke.ToString().PadLeft(3, ' ') + "mm").PadRight(6, ' '));
                                }
                                else
                                {
                                    myGlobals.Printer.PrintString(" ".PadRight(6, ' '));
                                }

                                lOldStaerke = lNewStaerke;

                                myGlobals.Printer.PrintString(" ");

                                strBezeichnung = "";
                                if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("HolzartKuerzel").IsEmpty)
                                {
                                    strBezeichnung += FindStammdaten(myGlobals.theApp.dsHOLZART, "Kuerzel",
                                                    myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("HolzartKuerzel").strVal,
                                                    "Bezeichnung");
                                    strBezeichnung += " ";
                                }

                                if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("HolzsorteKuerzel").IsEmpty)
                                {
                                    strBezeichnung += FindStammdaten(myGlobals.theApp.dsHOLZSORTE, "Kuerzel",
                                                    myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("HolzsorteKuerzel").strVal,
                                                    "Bezeichnung");
                                    strBezeichnung += " ";
                                }

                                if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("ZusatzKuerzel").IsEmpty)
                                {
                                    strBezeichnung += FindStammdaten(myGlobals.theApp.dsZUSATZ, "Kuerzel",
                                                    myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("ZusatzKuerzel").strVal,
                                                    "Bezeichnung");
                                    strBezeichnung += " ";
                                }

                                // Print Bezeichnung
                                if (strBezeichnung.Length < 45)
                                {
                                    // Descriptions shorter than 45 are padded to 45. Longer ones
                                    // print whole and push the m3 value and any subtotal to the
                                    // right.
                                    myGlobals.Printer.PrintString(strBezeichnung.PadRight(45, ' '));
                                }
                                else
                                {
                                    myGlobals.Printer.PrintString(strBezeichnung);
                                }

                                if (!myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("SumNum1").IsEmpty)
                                {
                                    dTemp = myGlobals.ConvertToDouble(
                                        myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.Load("SumNum1"));
                                }
                                else
                                {
                                    dTemp = 0;
                                }
                                dGesamt += dTemp;

                                // Rows without Nennstaerke add to the grand total but to no
                                // subtotal.
                                if (lNewStaerke != 0)
                                {
                                    dPartSum += dTemp;
                                }

                                // Print m3
                                myGlobals.Printer.PrintString(
                                                    myGlobals.GetRoundedStringValueM3(dTemp).PadLeft(9, ' '));

                                myGlobals.theApp.dsAUSWERTUNG_KOPF_POS.MoveNext();
                            }

                            // Letzte Nennstaerken-Gruppe Summe ausgeben
                            if (lOldStaerke != 0)
                            {
                                // Closes the last group on the final row. A last group without
                                // Nennstaerke (lOldStaerke 0) gets no subtotal.
                                myGlobals.Printer.PrintString(
                                    " ".PadLeft(79 - myGlobals.Printer.CHARS_IN_LINE, ' ') +
                                    myGlobals.GetRoundedStringValueM3(dPartSum).PadLeft(9, ' '));
                            }

                            // Gesamtsumme ausgeben:
                            myGlobals.Printer.PrintLF();
                            myGlobals.Printer.PrintLF();
                            myGlobals.Printer.PrintStringBold("Gesamt:    ".PadLeft(79, ' ') +
                                            myGlobals.GetRoundedStringValueM3(dGesamt).PadLeft(9, ' '));
                            myGlobals.Printer.PrintLF();
                        }
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " Print_Zusammenfassung 4 " , ex);
                }
            }
        }

        /// <summary>
        /// Changes the page when it is full. It prints a line feed, the footer and a form feed,
        /// then blank rows up to Seite2AbZeile. Next come the three-row header, blank rows up to
        /// ListeAbZeile, and the record header with the page number. It returns true only when it
        /// changed the page, and false while rows are left.
        /// </summary>
        public Boolean NextPage()
        {
            int iRows = 0;
            
            if (bPrintFuss)
            {
                iRows = 3;
            }
            else
            {
                iRows = 2;
            }

            // The page counts as full 3 rows before LINESMAX with a footer and 2 without. With
            // LINESMAX 72 that is row 69 or 70.
            if (myGlobals.Printer.LINES >= myGlobals.Printer.LINESMAX - iRows)
            {
                // NEXTPAGE_FUNC is cleared while the page change prints and set again at the end.
                // An exception in between leaves it cleared and passes out of NextPage.
                myGlobals.Printer.NEXTPAGE_FUNC = false;
                myGlobals.Printer.PrintLF();

                // Fuß auf Druck:
                Print_Fuss();

                myGlobals.Printer.PrintFF();
                int a;
                int c;
                // Seite2AbZeile is parsed on every page change. The loop adds a minus LINES feeds,
                // and none when LINES is already there.
                a = int.Parse(myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Seite2AbZeile));
                for (c = myGlobals.Printer.LINES; c < a; c++)
                {
                    myGlobals.Printer.PrintLF();
                }

                // Printkopf:
                Print_Kopf();

                // Auf Hauptkopfzeile positionieren
                a = int.Parse(myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.ListeAbZeile));
                // Follow-up pages start the record header at ListeAbZeile, the same row as on the
                // first page, so the list lines up across pages.
                for (c = myGlobals.Printer.LINES; c < a; c++)
                {
                    myGlobals.Printer.PrintLF();
                }

                // Header auf Druckseite 2 + folgende
                Print_AufmassKopf_Teil();
                myGlobals.Printer.PrintLF();

                myGlobals.Printer.NEXTPAGE_FUNC = true;

                return true;
            }

            return false;
        }

        /// <summary>
        /// btDrucken_Click calls this in a loop to finish the last page. Once LINES reaches
        /// LINESMAX - 4, it prints two line feeds and the footer and returns true, with no form
        /// feed and no new header. Below that it returns false, and the caller adds a blank row and
        /// asks again.
        /// </summary>
        public Boolean EndPage()
        {
            // The 4-row margin holds the two line feeds plus the two footer rows of modes 1 and 2;
            // with LINESMAX 72 padding stops at row 68.
            if (myGlobals.Printer.LINES >= myGlobals.Printer.LINESMAX - 4)
            {
                myGlobals.Printer.NEXTPAGE_FUNC = false;
                myGlobals.Printer.PrintLF();
                myGlobals.Printer.PrintLF();

                // Fuß auf Druck:
                Print_Fuss();

                myGlobals.Printer.NEXTPAGE_FUNC = true;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Looks up a master-data text. It scans ds from its first row for a row whose
        /// strFieldname, trimmed, equals strFindText exactly, case-sensitive and with strFindText
        /// untrimmed, and returns that row's FieldnameReturn trimmed. The cursor is left on the
        /// match or at the end, and every call scans from the start again.
        /// </summary>
        private String FindStammdaten(Sense.Db.ClassDbDataset ds, String strFieldname, String strFindText, String FieldnameReturn)
        {
            try
            {
                ds.MoveFirst();
                while (!ds.Eof)
                {
                    // A stored Kuerzel "EI " matches "EI", but not "ei" or " EI".
                    if (ds.Load(strFieldname).strVal.ToString().Trim() == strFindText)
                    {
                        if (!ds.Load(FieldnameReturn).IsEmpty)
                        {
                            return ds.Load(FieldnameReturn).strVal.ToString().Trim();
                        }
                        else
                        {
                            // A matching row whose return field is empty falls back to the search
                            // text, as does no match at all, so an unknown Kuerzel prints as
                            // itself.
                            return strFindText;
                        }
                    }
                    ds.MoveNext();
                }

                return strFindText;
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " FindStammdaten ", ex);
                // An exception is logged and yields an empty string, so that description is simply
                // missing from the printed row.
                return "";
            }
        }

        #endregion Print
        #region btClose
        /// <summary>
        /// Cancel still saves the dialog's choices, then switches to formAUFMASSSel without
        /// printing.
        /// </summary>
        private void btAbbrechen_Click(object sender, EventArgs e)
        {
            // Felder und einstellungen sichern:
            SaveFields();

            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUFMASSSel);
        }

        /// <summary>
        /// Writes the dialog state to the _DRUCKEN section under the keys SetFields reads: combo
        /// boxes as their selected item's text and checkboxes as "J" or "N". The print code reads
        /// these values back, so this must run before printing. A failure partway is logged and
        /// leaves the keys written so far.
        /// </summary>
        private void SaveFields()
        {
            try
            {
                myGlobals.Configuration.Write(myConfiguration._DRUCKEN, myConfiguration.Seitenform,
                                                    cobSeitenform.GetItemText(cobSeitenform.SelectedItem));
                myGlobals.Configuration.Write(myConfiguration._DRUCKEN, myConfiguration.Kopf,
                                                    cobKopf.GetItemText(cobKopf.SelectedItem));
                myGlobals.Configuration.Write(myConfiguration._DRUCKEN, myConfiguration.Fuss,
                                                    cobFuss.GetItemText(cobFuss.SelectedItem));
                myGlobals.Configuration.Write(myConfiguration._DRUCKEN, myConfiguration.Exemplare,
                                                    cobExemplare.GetItemText(cobExemplare.SelectedItem));

                // Only the checked state counts as "J". Unchecked and indeterminate both store
                // "N", which Print_Paket reads as using the list.
                if (cbAllesDrucken.CheckState == CheckState.Checked)
                {
                    myGlobals.Configuration.Write(myConfiguration._DRUCKEN, myConfiguration.AllesDrucken,
                                                    "J");
                }
                else
                {
                    myGlobals.Configuration.Write(myConfiguration._DRUCKEN, myConfiguration.AllesDrucken,
                                                    "N");
                }

                if (cbZusammenfassung.CheckState == CheckState.Checked)
                {
                    myGlobals.Configuration.Write(myConfiguration._DRUCKEN, myConfiguration.Zusammenfassung,
                                                    "J");
                }
                else
                {
                    myGlobals.Configuration.Write(myConfiguration._DRUCKEN, myConfiguration.Zusammenfassung,
                                                    "N");
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " SaveFields ", ex);
            }
        }
        #endregion btClose
    }
}
