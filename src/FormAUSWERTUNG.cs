/*
 * Shows a read-only summary for one measurement file in a two-column list. The caller sets IDFile,
 * PaketNr and BlockNr and then calls InitDialog. InitDialog reads the file header from dsAUFMASS
 * and the package headers from dsKOPF. It takes volume, surface and piece totals from formPOS,
 * first for the whole file and then for each package or block row. Closing switches back to
 * whichever form was recorded as theApp.oldForm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sense.Forms;
using Sense.Db;

namespace DorvoTec
{
    public class FormAUSWERTUNG : FormKeyb
    {
        #region Fields 

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lbTitle;
        private ListView lvAuswertung;

        /// <summary>
        /// These fields select what InitDialog lists. If PaketNr and BlockNr are both -1, every
        /// package header of the file is listed. If only BlockNr is 0, all rows of package PaketNr
        /// are listed. Any other pair lists the single matching package and block row.
        /// </summary>
        public long IDFile;
        public long PaketNr;
        public long BlockNr;

        #endregion 

        #region Constructors 

        /// <summary>
        /// The designer positions are replaced here. The title takes the top 20 pixels and the list
        /// fills the 280 pixels below it. The fixed-width Courier font keeps the padded package and
        /// block numbers aligned.
        /// </summary>
        public FormAUSWERTUNG(): base()
        {
            InitializeComponent();
            lbTitle.Bounds = new Rectangle(0, 0, 240, 20);
            lvAuswertung.Bounds = new Rectangle(0, 20, 240, 280);
            lbTitle.Font = myGlobals.myFont;
            lvAuswertung.Font = new Font("Courier New", 9, FontStyle.Bold);
            this.ActKeyboard = myKeyboards.keyb_leiste;
        }

        #endregion 

        #region Methods 

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, before the base form
        /// releases its own resources.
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

        private void InitializeComponent()
        {
            this.lbTitle = new System.Windows.Forms.Label();
            this.lvAuswertung = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
			// btEnter
			// 
			this.btEnter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.btEnter.Location = new System.Drawing.Point(0, 0);
			this.btEnter.Size = new System.Drawing.Size(0, 0);
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.Black;
            this.lbTitle.ForeColor = System.Drawing.SystemColors.Window;
            this.lbTitle.Location = new System.Drawing.Point(65, 9);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(100, 20);
            this.lbTitle.Text = "lbTitle";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lvAuswertung
            // 
            this.lvAuswertung.FullRowSelect = true;
            this.lvAuswertung.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvAuswertung.Location = new System.Drawing.Point(23, 43);
            this.lvAuswertung.Name = "lvAuswertung";
            this.lvAuswertung.Size = new System.Drawing.Size(197, 214);
            this.lvAuswertung.TabIndex = 3;
            this.lvAuswertung.View = System.Windows.Forms.View.Details;
            // 
            // FormAUSWERTUNG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.lvAuswertung);
            this.Name = "FormAUSWERTUNG";
            this.Text = "Mobile - Schnittholz";
			this.Controls.SetChildIndex(this.btEnter, 0);
			this.Controls.SetChildIndex(this.lvAuswertung, 0);
			this.Controls.SetChildIndex(this.lbTitle, 0);
			this.ResumeLayout(false);

        }
        #endregion 

        #region Overrides Methods 

        /// <summary>
        /// Rebuilds the list from scratch on every call. Four nested try blocks log each failure
        /// with a distinct tag, so a failed file-header query still leaves the package section and
        /// the redisplay of the list running.
        /// </summary>
        public override void InitDialog()
        {
            base.InitDialog();

            this.lbTitle.Text = "Auswertung";

            try
            {
                // Clear removes columns as well as items, so adding two columns again on each call
                // never duplicates them.
                lvAuswertung.Clear();
                lvAuswertung.Hide();
                // FormFactor is cast to int before the multiplication, so a factor of 2 gives
                // widths of 240 and 210, while 1.5 truncates to 1 and gives 120 and 105.
                lvAuswertung.Columns.Add("1", 120 * (int)myGlobals.theApp.FormFactor, HorizontalAlignment.Left);
                lvAuswertung.Columns.Add("2", 105*(int)myGlobals.theApp.FormFactor, HorizontalAlignment.Right);

                try
                {
                    // These totals are filled through ref parameters by formPOS.Auswertung_Aufmass
                    // and later by Auswertung_Paket. If the first call throws, they stay 0 and the
                    // file totals print as zero.
                    double dblVolume = 0;
                    double dblSurface = 0;
                    long ulAnzStck = 0;

                    string strSql = "";
                    long ulOldPaketNr = 0;
                    long ulBlockNr = 0;

                    try
                    {
                        // IDFile is appended to the SQL as a number. Only the first matching row
                        // supplies the customer short name and the measurement number for the
                        // first two lines.
                        strSql = "SELECT * FROM " + myGlobals.theApp.dsAUFMASS.TableName + " WHERE pk_IDFile = " + this.IDFile;
                        myGlobals.theApp.dsAUFMASS.ExecSql(strSql);
                        myGlobals.theApp.dsAUFMASS.MoveFirst();

                        AddItem("Auf: " + myGlobals.theApp.dsAUFMASS.Load("KundenKuerzel").strVal, "");
                        AddItem("Nr: " + myGlobals.theApp.dsAUFMASS.Load("AufmassNr").lVal.ToString(), "");

                        myGlobals.theApp.formPOS.Auswertung_Aufmass(IDFile, ref dblVolume, ref dblSurface, ref ulAnzStck);
                    }
                    catch (Exception e)
                    {
                        myGlobals.theApp.WriteToLogFile( this.ToString() + " InitDialog 1 ", e);
                    }

                    try
                    {
                        // The default query returns all package header rows of the file in package
                        // and block order. Its RecordCount is printed as the package count,
                        // followed by the file-wide totals. That whole block appears only if at
                        // least one header exists.
                        strSql = "SELECT * FROM " + myGlobals.theApp.dsKOPF.TableName + " WHERE pk_IDFile = " + IDFile + " ORDER BY pk_PaketNr, pk_BlockNr ASC";
                        myGlobals.theApp.dsKOPF.ExecSql(strSql);
                        if (myGlobals.theApp.dsKOPF.RecordCount > 0)
                        {
                            AddItem("Pakete: " + myGlobals.theApp.dsKOPF.RecordCount, "");
                            AddItem("", string.Format("{0}", ulAnzStck) + " Stück");
                            AddItem("", myGlobals.GetRoundedStringValueM3(dblVolume) + " m3");
                            AddItem("", myGlobals.GetRoundedStringValueM2(dblSurface) + " m2");
                            AddItem("---------------", "");
                        }

                        // If this test is false, strSql still holds the ordered query above. The
                        // next ExecSql then simply repeats it, so every header row is listed.
                        if( PaketNr != -1 || BlockNr != -1)
                        {
                            if (BlockNr == 0)
                                strSql = "SELECT * FROM " + myGlobals.theApp.dsKOPF.TableName + " WHERE pk_IDFile = " + IDFile + " AND pk_PaketNr = " + PaketNr;
                            else                                
                                strSql = "SELECT * FROM " + myGlobals.theApp.dsKOPF.TableName + " WHERE pk_IDFile = " + IDFile + " AND pk_PaketNr = " + PaketNr + " AND pk_BlockNr = " + BlockNr; 
                        }

                        // ExecSql runs again here in every case, because the result set from the
                        // count query must be re-read from its start for the loop below.
                        myGlobals.theApp.dsKOPF.ExecSql(strSql);
                        if (myGlobals.theApp.dsKOPF.RecordCount > 0)
                        {
                            while (!myGlobals.theApp.dsKOPF.Eof)
                            {
                                // The totals are reset for each row because they go into
                                // Auswertung_Paket by ref. Without the reset, a row would start
                                // from the previous row's values.
                                dblVolume = 0;
                                dblSurface = 0;
                                ulAnzStck = 0;

                                ulOldPaketNr = myGlobals.theApp.dsKOPF.Load("pk_PaketNr").lVal.Value;
                                // An empty block number is treated as 0, which suppresses the
                                // "Blo:" line and is passed to Auswertung_Paket as block 0.
                                ulBlockNr = myGlobals.theApp.dsKOPF.Load("pk_BlockNr").IsEmpty ? 0 : myGlobals.theApp.dsKOPF.Load("pk_BlockNr").lVal.Value;
                                AddItem("", "");
                                // The package number is right-aligned in six characters, so 42
                                // becomes "    42". The wood type and quality short names are
                                // appended only when present.
                                AddItem("Pak: " + ulOldPaketNr.ToString().PadLeft(6, ' ') + (myGlobals.theApp.dsKOPF.Load("HolzartKuerzel").IsEmpty ? "" : myGlobals.theApp.dsKOPF.Load("HolzartKuerzel").strVal.PadLeft(4, ' ')),
                                myGlobals.theApp.dsKOPF.Load("QualitaetKuerzel").IsEmpty ? "" : myGlobals.theApp.dsKOPF.Load("QualitaetKuerzel").strVal.PadRight(11, ' '));
                                if( ulBlockNr >0 )
                                    AddItem("Blo: " + ulBlockNr.ToString().PadLeft(6, ' '), "");
                                myGlobals.theApp.formPOS.Auswertung_Paket(IDFile, ulOldPaketNr, ulBlockNr, ref dblVolume, ref dblSurface, ref ulAnzStck);
                                AddItem("", string.Format("{0}", ulAnzStck) + " Stück");
                                AddItem("", myGlobals.GetRoundedStringValueM3(dblVolume) + " m3");
                                AddItem("", myGlobals.GetRoundedStringValueM2(dblSurface) + " m2");
                                // Without MoveNext, Eof never becomes true and the loop never
                                // ends.
                                myGlobals.theApp.dsKOPF.MoveNext();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 2 ", e);
                    }
                }
                catch (Exception e)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 3 ", e);
                }
                // The list is shown and focused even when an inner block logged an error. Partial
                // output then stays visible.
                lvAuswertung.Show();
                lvAuswertung.Focus();
            }
            catch (Exception e)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 4 ", e);
            }
        }

        /// <summary>
        /// (Overrides <see cref="Sense.Forms.FormBase.btClose_Click"/>).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void btClose_Click(object sender, EventArgs e)
        {
            // Before switching back to formPOS, its m_bInitDialog flag is cleared. Any other
            // previous form is switched to unchanged.
            if (myGlobals.theApp.oldForm == myGlobals.theApp.formPOS)
            {
                myGlobals.theApp.formPOS.m_bInitDialog = false;
            }
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.oldForm);
        }
        #endregion 
        /// <summary>
        /// Adds one row with text1 in the left column and text2 in the right. Passing two empty
        /// strings produces the blank spacer rows between packages.
        /// </summary>
        private void AddItem(string text1, string text2)
        {
            ListViewItem item = new ListViewItem( text1);
            item.SubItems.Add( text2);
            lvAuswertung.Items.Add(item);
        }
    }
}
