/*
 * Shows the capture records of the currently chosen measurement file and lets the user start a new
 * capture, open, correct, evaluate or delete an existing one, or run a backup. InitDialog loads
 * the file's title from dsAUFMASS and one list row per dsKOPF record, then reselects the row
 * matching the shared package and block numbers. Every handler hands its choice to the next form
 * only through the shared myGlobals fields (pk_PaketNr[0], pk_BlockNr[0], Erfassungsart) before
 * calling SwitchToForm. The target form therefore reads whatever values were written last. The tab
 * strip only chooses which on-screen keyboard is active.
 */
namespace DorvoTec {
    using Sense.Forms;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormAUSWAHLERFASSUNG : FormKeyb {
        private IContainer components = null;
        private ButtonKeyb btPAK;
        private ButtonKeyb btBLO;
        private ButtonKeyb btPAR;
        private ButtonKeyb btM23;
        private ButtonKeyb btPLA;
        private ButtonKeyb btQUE;
        private Label lbTitle;
        private ButtonKeyb btOeffnen;
        private ButtonKeyb btLoeschen;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListView listView;
        private ButtonKeyb btKopfdaten;
        private ButtonKeyb btAuswertung;
        private ButtonKeyb btKorrektur;
        private ButtonKeyb btBackup;

        /// <summary>
        /// The designer bounds for the title, list and tab strip are replaced here by a fixed
        /// 240-pixel-wide stack: title at 0–20, list at 20–167, tab strip at 167–190.
        /// </summary>
        public FormAUSWAHLERFASSUNG()
        {
            this.InitializeComponent();
            this.lbTitle.Bounds = new Rectangle(0, 0, 240, 20);
            this.lbTitle.Font = myGlobals.myFont;
            this.listView.Bounds = new Rectangle(0, 20, 240, 147);
            this.listView.Font = myGlobals.myFont;
            // Both tab pages are hidden, so the tab control shows only its tab headers and acts as
            // a two-state switch for SetTabKeyboard.
            this.tabPage1.Hide();
            this.tabPage2.Hide();
            this.tabControl1.Bounds = new Rectangle(0, 167, 240, 23);
            this.tabControl1.Font = myGlobals.myFont;
            this.ActKeyboard = myKeyboards.keyb_leiste;
        }

        /// <summary>
        /// Rebuilds the whole view from the database, both when the form is shown and again after a
        /// delete in btLoeschen_Click. Each of its three stages has its own try/catch, so a failure
        /// in one is logged and the next still runs.
        /// </summary>
        public override void InitDialog()
        {
            base.InitDialog();
            try {
                string str = "SELECT * FROM " +
                    myGlobals.theApp.dsAUFMASS.TableName +
                    " WHERE pk_IDFile = " +
                    myGlobals.pk_IDFile.ToString();
                myGlobals.theApp.dsAUFMASS.ExecSql(str);
                // The title is built from the first record only. If a Load call throws, the label
                // keeps whatever text was assigned before the failure.
                myGlobals.theApp.dsAUFMASS.MoveFirst();
                this.lbTitle.Text = "Aufmass: ";
                this.lbTitle.Text = this.lbTitle.Text + myGlobals.theApp.dsAUFMASS.Load("KundenKuerzel").strVal;
                this.lbTitle.Text = this.lbTitle.Text + "   Nr.: " +
                    myGlobals.theApp.dsAUFMASS.Load("AufmassNr").lVal.ToString();
            } catch(Exception e) {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog ", e);
            }

            // ListView.Clear removes the columns as well as the items, so the four columns must be
            // added again on every call.
            this.listView.Clear();
            // The list stays hidden while it is filled and is shown again only after the fill
            // loop, even if that loop failed.
            this.listView.Hide();
            // FormFactor is cast to int before multiplying, so a factor of 2 gives 120-pixel
            // columns (90 for the last one).
            this.listView.Columns.Add("PaketNr",
                60 * (int)myGlobals.theApp.FormFactor, HorizontalAlignment.Left);
            this.listView.Columns.Add("BlockNr",
                60 * (int)myGlobals.theApp.FormFactor, HorizontalAlignment.Left);
            this.listView.Columns.Add("Qual",
                60 * (int)myGlobals.theApp.FormFactor, HorizontalAlignment.Left);
            this.listView.Columns.Add("EArt",
                45 * (int)myGlobals.theApp.FormFactor, HorizontalAlignment.Left);

            try {
                string str2 = "SELECT * FROM " +
                     myGlobals.theApp.dsKOPF.TableName +
                     " WHERE pk_IDFile = " +
                     myGlobals.pk_IDFile.ToString() +
                     " ORDER BY pk_PaketNr, pk_BlockNr ASC";
                myGlobals.theApp.dsKOPF.ExecSql(str2);
                // Produces one row per header record, ordered by package and then block, so rows
                // with the same package appear together.
                if(myGlobals.theApp.dsKOPF.RecordCount > 0) {
                    myGlobals.theApp.dsKOPF.MoveFirst();
                    while(!myGlobals.theApp.dsKOPF.Eof) {
                        ListViewItem item = new ListViewItem(myGlobals.theApp.dsKOPF.Load("pk_PaketNr").lVal.ToString());
                        // An empty block number is shown as an empty cell. Every later reader of
                        // the row turns an empty cell back into block 0.
                        if(!myGlobals.theApp.dsKOPF.Load("pk_BlockNr").IsEmpty) {
                            item.SubItems.Add(myGlobals.theApp.dsKOPF.Load("pk_BlockNr").lVal.ToString());
                        } else {
                            item.SubItems.Add("");
                        }
                        item.SubItems.Add(myGlobals.theApp.dsKOPF.Load("QualitaetKuerzel").IsEmpty
                            ? "" : myGlobals.theApp.dsKOPF.Load("QualitaetKuerzel").strVal);
                        item.SubItems.Add(myGlobals.theApp.GetErfassunsartText(myGlobals.theApp.dsKOPF.Load("Erfassungsart").lVal.Value));
                        // The Tag holds the boxed capture type. The handlers unbox it with (long),
                        // which works only if Value is a long.
                        item.Tag = myGlobals.theApp.dsKOPF.Load("Erfassungsart").lVal.Value;
                        this.listView.Items.Add(item);
                        myGlobals.theApp.dsKOPF.MoveNext();
                    }
                }
            } catch(Exception e) {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 1 ", e);
            }

            this.listView.Show();
            this.listView.Focus();
            // Finds the row whose package and block equal the shared pk_PaketNr[0] and
            // pk_BlockNr[0], counting an empty block cell as 0. For example, globals 12/0 match
            // the row "12","". If nothing matches, the first row is selected. A cell that
            // long.Parse rejects throws, and the exception is logged.
            try {
                bool blIsGefunden = false;
                for(int i = 0; i < this.listView.Items.Count; i++) {
                    long lPak = long.Parse(this.listView.Items[i].SubItems[0].Text);
                    long lBlock;
                    if(this.listView.Items[i].SubItems[1].Text.Length > 0) {
                        lBlock = long.Parse(this.listView.Items[i].SubItems[1].Text);
                    } else {
                        lBlock = 0;
                    }
                    if((myGlobals.pk_PaketNr[0] == lPak) && (myGlobals.pk_BlockNr[0] == lBlock)) {
                        this.listView.Items[i].Selected = true;
                        this.listView.Items[i].Focused = true;
                        blIsGefunden = true;
                        break;
                    }
                }
                if(!blIsGefunden && this.listView.Items.Count > 0) {
                    this.listView.Items[0].Selected = true;
                    this.listView.Items[0].Focused = true;
                }
            } catch(Exception e) {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 2 ", e);
            }

            // The form always returns to the first tab. Setting SelectedIndex may not raise
            // SelectedIndexChanged when the index is already 0, so the keyboard is set explicitly.
            this.tabControl1.SelectedIndex = 0;
            this.SetTabKeyboard();
        }

        /// <summary>
        /// Closing always goes back to formAUFMASSSel rather than to the previous form.
        /// </summary>
        public override void btClose_Click(object sender, EventArgs e) {
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUFMASSSel);
        }

        /// <summary>
        /// Starts a new capture with type 1. Package number -1 is written in place of a listed
        /// package number. In demo status the button does nothing.
        /// </summary>
        private void btPAK_Click(object sender, EventArgs e) {
            if(myGlobals.theApp.IsDemoStatus()) {
                return;
            }
            myGlobals.Erfassungsart = 1;
            myGlobals.pk_PaketNr[0] = -1;
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formKOPF);
        }

        private void btBLO_Click(object sender, EventArgs e) {
            if(myGlobals.theApp.IsDemoStatus()) {
                return;
            }
            myGlobals.Erfassungsart = 2;
            myGlobals.pk_PaketNr[0] = -1;
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formKOPF);
        }

        /// <summary>
        /// Same pattern as the other new-capture buttons with type 3, but this one goes to
        /// formINPUT instead of formKOPF.
        /// </summary>
        private void btPAR_Click(object sender, EventArgs e) {
            if(myGlobals.theApp.IsDemoStatus()) {
                return;
            }
            myGlobals.Erfassungsart = 3;
            myGlobals.pk_PaketNr[0] = -1;
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formINPUT);
        }

        private void btQUE_Click(object sender, EventArgs e) {
            if(myGlobals.theApp.IsDemoStatus()) {
                return;
            }
            myGlobals.Erfassungsart = 4;
            myGlobals.pk_PaketNr[0] = -1;
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formKOPF);
        }

        private void btM23_Click(object sender, EventArgs e) {
            if(myGlobals.theApp.IsDemoStatus()) {
                return;
            }
            myGlobals.Erfassungsart = 5;
            myGlobals.pk_PaketNr[0] = -1;
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formKOPF);
        }

        private void btPLA_Click(object sender, EventArgs e) {
            if(myGlobals.theApp.IsDemoStatus()) {
                return;
            }
            myGlobals.Erfassungsart = 6;
            myGlobals.pk_PaketNr[0] = -1;
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formKOPF);
        }

        /// <summary>
        /// Copies the focused row's package, block (empty cell becomes 0) and capture type from its
        /// Tag into the globals, then opens formKOPF. Does nothing when no row has focus.
        /// </summary>
        private void btKopfdaten_Click(object sender, EventArgs e) {
            if(this.listView.FocusedItem != null) {
                myGlobals.pk_PaketNr[0] = long.Parse(this.listView.FocusedItem.SubItems[0].Text);
                if(this.listView.FocusedItem.SubItems[1].Text.Length > 0) {
                    myGlobals.pk_BlockNr[0] = long.Parse(this.listView.FocusedItem.SubItems[1].Text);
                } else {
                    myGlobals.pk_BlockNr[0] = 0;
                }
                myGlobals.Erfassungsart = (long)this.listView.FocusedItem.Tag;
                myGlobals.theApp.SwitchToForm(myGlobals.theApp.formKOPF);
            }
        }

        /// <summary>
        /// Uses the same row-to-globals copy as btKopfdaten_Click, but the target is formPOS.
        /// </summary>
        private void btOeffnen_Click(object sender, EventArgs e) {
            if(this.listView.FocusedItem != null) {
                myGlobals.theApp.IsDemoStatus();
                myGlobals.pk_PaketNr[0] = long.Parse(this.listView.FocusedItem.SubItems[0].Text);
                if(this.listView.FocusedItem.SubItems[1].Text.Length > 0) {
                    myGlobals.pk_BlockNr[0] = long.Parse(this.listView.FocusedItem.SubItems[1].Text);
                } else {
                    myGlobals.pk_BlockNr[0] = 0;
                }
                myGlobals.Erfassungsart = (long)this.listView.FocusedItem.Tag;
                myGlobals.theApp.SwitchToForm(myGlobals.theApp.formPOS);
            }
        }

        /// <summary>
        /// The globals are overwritten even when the correction is refused. Only types 1 and 2,
        /// which are set by btPAK and btBLO, go on to formKORREKTUR; any other type shows a message
        /// instead.
        /// </summary>
        private void btKorrektur_Click_1(object sender, EventArgs e) {
            if(this.listView.FocusedItem != null) {
                myGlobals.theApp.IsDemoStatus();
                myGlobals.pk_PaketNr[0] = long.Parse(this.listView.FocusedItem.SubItems[0].Text);
                if(this.listView.FocusedItem.SubItems[1].Text.Length > 0) {
                    myGlobals.pk_BlockNr[0] = long.Parse(this.listView.FocusedItem.SubItems[1].Text);
                } else {
                    myGlobals.pk_BlockNr[0] = 0;
                }
                myGlobals.Erfassungsart = (long)this.listView.FocusedItem.Tag;
                if((myGlobals.Erfassungsart == 1) || (myGlobals.Erfassungsart == 2)) {
                    myGlobals.theApp.SwitchToForm(myGlobals.theApp.formKORREKTUR);
                } else {
                    myGlobals.theApp.ShowMessageOk("Korrektur nur in PAK- und BLO-Erfassung möglich!");
                }
            }
        }

        /// <summary>
        /// Unlike the other row handlers, this one leaves Erfassungsart untouched. It passes file,
        /// package and block to formAUSWERTUNG through that form's own properties as well as
        /// through the globals.
        /// </summary>
        private void btAuswertung_Click(object sender, EventArgs e) {
            if(this.listView.FocusedItem != null) {
                myGlobals.theApp.IsDemoStatus();
                myGlobals.pk_PaketNr[0] = long.Parse(this.listView.FocusedItem.SubItems[0].Text);
                if(this.listView.FocusedItem.SubItems[1].Text.Length > 0) {
                    myGlobals.pk_BlockNr[0] = long.Parse(this.listView.FocusedItem.SubItems[1].Text);
                } else {
                    myGlobals.pk_BlockNr[0] = 0;
                }
                myGlobals.theApp.formAUSWERTUNG.IDFile = myGlobals.pk_IDFile;
                myGlobals.theApp.formAUSWERTUNG.PaketNr = myGlobals.pk_PaketNr[0];
                myGlobals.theApp.formAUSWERTUNG.BlockNr = myGlobals.pk_BlockNr[0];
                myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUSWERTUNG);
            }
        }

        /// <summary>
        /// Deletion needs two Yes answers in a row. A row with a block number deletes only that
        /// package/block pair. A row with an empty block cell deletes every record of the package,
        /// whatever its block. Header rows in dsKOPF go first, then position rows in dsPOS. If the
        /// first delete throws, the second is skipped, and the list is reloaded either way.
        /// </summary>
        private void btLoeschen_Click(object sender, EventArgs e) {
            if(this.listView.FocusedItem != null) {
                long lPak = long.Parse(this.listView.FocusedItem.SubItems[0].Text);
                long lBlock = 0;
                if(this.listView.FocusedItem.SubItems[1].Text.Length > 0) {
                    lBlock = long.Parse(this.listView.FocusedItem.SubItems[1].Text);
                    if(myGlobals.theApp.ShowMessageYesNo("Paket: \"" + lPak.ToString() + "\"mit Block: \"" + lBlock.ToString() + "\" löschen ?")
                        == DialogResult.Yes && myGlobals.theApp.ShowMessageYesNo("Sind Sie sicher ?") == DialogResult.Yes) {
                        try {
                            string str = "DELETE FROM " +
                                myGlobals.theApp.dsKOPF.TableName +
                                " WHERE pk_IDFile = " +
                                myGlobals.pk_IDFile.ToString() +
                                " AND pk_PaketNr = " +
                                lPak.ToString() +
                                " AND pk_BlockNr = " +
                                lBlock.ToString();
                            myGlobals.theApp.dsKOPF.ExecSql(str);
                            str = "DELETE FROM " +
                                myGlobals.theApp.dsPOS.TableName +
                                " WHERE pk_IDFile = " +
                                myGlobals.pk_IDFile.ToString() +
                                " AND pk_PaketNr = " +
                                lPak.ToString() +
                                " AND pk_BlockNr = " +
                                lBlock.ToString();
                            myGlobals.theApp.dsPOS.ExecSql(str);
                        } catch(Exception e2) {
                            myGlobals.theApp.WriteToLogFile(this.ToString() + " btLoeschen_Click ", e2);
                        }
                        // Reloads the list after the confirmed delete. Reselection falls back to
                        // the first row when the globals point to the deleted record.
                        this.InitDialog();
                    }
                } else if(myGlobals.theApp.ShowMessageYesNo("Paket: \"" + lPak.ToString() + "\" löschen ?")
                    == DialogResult.Yes && myGlobals.theApp.ShowMessageYesNo("Sind Sie sicher ?") == DialogResult.Yes) {
                    try {
                        string str2 = "DELETE FROM " +
                            myGlobals.theApp.dsKOPF.TableName +
                            " WHERE pk_IDFile = " +
                            myGlobals.pk_IDFile.ToString() +
                            " AND pk_PaketNr = " +
                            lPak.ToString();
                        myGlobals.theApp.dsKOPF.ExecSql(str2);
                        str2 = "DELETE FROM " +
                            myGlobals.theApp.dsPOS.TableName +
                            " WHERE pk_IDFile = " +
                            myGlobals.pk_IDFile.ToString() +
                            " AND pk_PaketNr = " +
                            lPak.ToString();
                        myGlobals.theApp.dsPOS.ExecSql(str2);
                    } catch(Exception e3) {
                        myGlobals.theApp.WriteToLogFile(this.ToString() + " btLoeschen_Click ", e3);
                    }
                    this.InitDialog();
                }
            }
        }

        /// <summary>
        /// Switching tabs swaps the keyboard: index 0 uses the new-capture keyboard, and any other
        /// index uses the package keyboard.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {
            this.SetTabKeyboard();
        }

        private void SetTabKeyboard() {
            if(this.tabControl1.SelectedIndex == 0) {
                this.SetKeyboard(myKeyboards.keyb_AUSWAHLERFASSUNG_NEU);
            } else {
                this.SetKeyboard(myKeyboards.keyb_AUSWAHLERFASSUNG_PAKET);
            }
        }

        /// <summary>
        /// Only an explicit No cancels the backup. The completion message appears only when
        /// MyBackup returns true.
        /// </summary>
        private void btBackup_Click(object sender, EventArgs e) {
            if(myGlobals.theApp.ShowMessageYesNo("Datensicherung durchführen?") == DialogResult.No) {
                return;
            }
            if(myGlobals.theApp.MyBackup()) {
                myGlobals.theApp.ShowMessageOk("Datensicherung abgeschlossen.");
            }
        }

        /// <summary>
        /// Disposes the designer container when it exists, then lets the base form dispose the
        /// remaining controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires each Click handler. The bounds of lbTitle, listView and
        /// tabControl1 are replaced afterwards by the constructor. Each SetChildIndex(…, 0) call
        /// moves its control to the front of the z-order, so later calls end up in front of earlier
        /// ones, and keybpanel, moved first, ends up behind all of them.
        /// </summary>
        private void InitializeComponent() {
            this.btPAK = new ButtonKeyb();
            this.btBLO = new ButtonKeyb();
            this.btPAR = new ButtonKeyb();
            this.btM23 = new ButtonKeyb();
            this.btPLA = new ButtonKeyb();
            this.btQUE = new ButtonKeyb();
            this.lbTitle = new Label();
            this.btOeffnen = new ButtonKeyb();
            this.btLoeschen = new ButtonKeyb();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.listView = new System.Windows.Forms.ListView();
            this.btKopfdaten = new ButtonKeyb();
            this.btAuswertung = new ButtonKeyb();
            this.btKorrektur = new ButtonKeyb();
            this.btBackup = new ButtonKeyb();
            this.tabControl1.SuspendLayout();
            base.SuspendLayout();
            this.btEnter.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            this.btPAK.Location = new Point(0x10, 0x59);
            this.btPAK.Name = "btPAK";
            this.btPAK.Size = new Size(0x73, 20);
            this.btPAK.TabIndex = 9;
            this.btPAK.Text = "paketweise";
            this.btPAK.Click += new EventHandler(this.btPAK_Click);
            this.btBLO.Location = new Point(14, 0x73);
            this.btBLO.Name = "btBLO";
            this.btBLO.Size = new Size(0x75, 20);
            this.btBLO.TabIndex = 10;
            this.btBLO.Text = "blockweise";
            this.btBLO.Click += new EventHandler(this.btBLO_Click);
            this.btPAR.Location = new Point(14, 0x8d);
            this.btPAR.Name = "btPAR";
            this.btPAR.Size = new Size(0x75, 20);
            this.btPAR.TabIndex = 11;
            this.btPAR.Text = "parallel";
            this.btPAR.Click += new EventHandler(this.btPAR_Click);
            this.btM23.Location = new Point(14, 0xc1);
            this.btM23.Name = "btM23";
            this.btM23.Size = new Size(0x75, 20);
            this.btM23.TabIndex = 12;
            this.btM23.Text = "m2/m3 Eingang";
            this.btM23.Click += new EventHandler(this.btM23_Click);
            this.btPLA.Location = new Point(14, 0xdb);
            this.btPLA.Name = "btPLA";
            this.btPLA.Size = new Size(0x75, 20);
            this.btPLA.TabIndex = 13;
            this.btPLA.Text = "platten";
            this.btPLA.Click += new EventHandler(this.btPLA_Click);
            this.btQUE.Location = new Point(14, 0xa7);
            this.btQUE.Name = "btQUE";
            this.btQUE.Size = new Size(0x75, 20);
            this.btQUE.TabIndex = 14;
            this.btQUE.Text = "querschnitt";
            this.btQUE.Click += new EventHandler(this.btQUE_Click);
            this.lbTitle.BackColor = Color.Black;
            this.lbTitle.ForeColor = SystemColors.Window;
            this.lbTitle.Location = new Point(0x2c, 10);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new Size(0xa5, 0x13);
            this.lbTitle.Text = "aufmass + nr";
            this.lbTitle.TextAlign = ContentAlignment.TopCenter;
            this.btOeffnen.Location = new Point(0x95, 0x59);
            this.btOeffnen.Name = "btOeffnen";
            this.btOeffnen.Size = new Size(0x48, 20);
            this.btOeffnen.TabIndex = 15;
            this.btOeffnen.Text = "btOeffnen";
            this.btOeffnen.Click += new EventHandler(this.btOeffnen_Click);
            this.btLoeschen.Location = new Point(0x95, 0x73);
            this.btLoeschen.Name = "btLoeschen";
            this.btLoeschen.Size = new Size(0x48, 20);
            this.btLoeschen.TabIndex = 0x10;
            this.btLoeschen.Text = "btLoeschen";
            this.btLoeschen.Click += new EventHandler(this.btLoeschen_Click);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = DockStyle.None;
            this.tabControl1.Location = new Point(14, 0xf5);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(220, 0x25);
            this.tabControl1.TabIndex = 0x13;
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabPage1.Location = new Point(0, 0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new Size(220, 14);
            this.tabPage1.Text = "Neu";
            this.tabPage2.Location = new Point(0, 0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new Size(0xd4, 11);
            this.tabPage2.Text = "Paket/Block";
            this.listView.FullRowSelect = true;
            this.listView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listView.Location = new Point(14, 0x20);
            this.listView.Name = "listView";
            this.listView.Size = new Size(0xda, 0x33);
            this.listView.TabIndex = 0x15;
            this.listView.View = View.Details;
            this.btKopfdaten.Location = new Point(0x95, 0x8d);
            this.btKopfdaten.Name = "btKopfdaten";
            this.btKopfdaten.Size = new Size(0x48, 20);
            this.btKopfdaten.TabIndex = 0x17;
            this.btKopfdaten.Text = "btKopfdaten";
            this.btKopfdaten.Click += new EventHandler(this.btKopfdaten_Click);
            this.btAuswertung.Location = new Point(0x95, 0xa7);
            this.btAuswertung.Name = "btAuswertung";
            this.btAuswertung.Size = new Size(0x48, 20);
            this.btAuswertung.TabIndex = 0x19;
            this.btAuswertung.Text = "btAuswertung";
            this.btAuswertung.Click += new EventHandler(this.btAuswertung_Click);
            this.btKorrektur.Location = new Point(0x95, 0xc1);
            this.btKorrektur.Name = "btKorrektur";
            this.btKorrektur.Size = new Size(0x48, 20);
            this.btKorrektur.TabIndex = 0x1d;
            this.btKorrektur.Text = "btKorrektur";
            this.btKorrektur.Click += new EventHandler(this.btKorrektur_Click_1);
            this.btBackup.Location = new Point(0x95, 0xdb);
            this.btBackup.Name = "btBackup";
            this.btBackup.Size = new Size(0x47, 0x13);
            this.btBackup.TabIndex = 0x1f;
            this.btBackup.Text = "btBackup";
            this.btBackup.Click += new EventHandler(this.btBackup_Click);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.ClientSize = new Size(0xf9, 0x131);
            base.Controls.Add(this.btBackup);
            base.Controls.Add(this.btKorrektur);
            base.Controls.Add(this.btAuswertung);
            base.Controls.Add(this.btKopfdaten);
            base.Controls.Add(this.listView);
            base.Controls.Add(this.tabControl1);
            base.Controls.Add(this.btLoeschen);
            base.Controls.Add(this.btOeffnen);
            base.Controls.Add(this.lbTitle);
            base.Controls.Add(this.btPAK);
            base.Controls.Add(this.btBLO);
            base.Controls.Add(this.btPAR);
            base.Controls.Add(this.btQUE);
            base.Controls.Add(this.btM23);
            base.Controls.Add(this.btPLA);
            base.Name = "FormAUSWAHLERFASSUNG";
            this.Text = "Mobile - Schnittholz";
            base.Controls.SetChildIndex(this.keybpanel, 0);
            base.Controls.SetChildIndex(this.btEnter, 0);
            base.Controls.SetChildIndex(this.btPLA, 0);
            base.Controls.SetChildIndex(this.btM23, 0);
            base.Controls.SetChildIndex(this.btQUE, 0);
            base.Controls.SetChildIndex(this.btPAR, 0);
            base.Controls.SetChildIndex(this.btBLO, 0);
            base.Controls.SetChildIndex(this.btPAK, 0);
            base.Controls.SetChildIndex(this.lbTitle, 0);
            base.Controls.SetChildIndex(this.btOeffnen, 0);
            base.Controls.SetChildIndex(this.btLoeschen, 0);
            base.Controls.SetChildIndex(this.tabControl1, 0);
            base.Controls.SetChildIndex(this.listView, 0);
            base.Controls.SetChildIndex(this.btKopfdaten, 0);
            base.Controls.SetChildIndex(this.btAuswertung, 0);
            base.Controls.SetChildIndex(this.btKorrektur, 0);
            base.Controls.SetChildIndex(this.btBackup, 0);
            this.tabControl1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
