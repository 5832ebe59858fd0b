/*
 * Offers three combo boxes that each list every row of the dsKOPF table as a fixed-width text
 * line, and stores the three selections in myGlobals.Wechsel1 to Wechsel3. InitDialog builds one
 * master list, a blank entry followed by one cbData per dsKOPF row filled by FillArrayList. It
 * gives each combo box its own shallow clone of that list, then preselects the entries that match
 * the values already held in the globals. btEnter_Click writes the current selections back and
 * returns to formPOS; btClose_Click returns without saving. Errors at each stage are logged and
 * the remaining steps still run.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows;
using System.Drawing;
using OpenNETCF.Windows.Forms;
using System.Collections;

namespace DorvoTec
{
	public class FormJUMP : Sense.Forms.FormKeyb
	{
		private System.ComponentModel.IContainer components;
        private Label lbTitle;
        private ComboBox cbWechsel1;
        private ComboBox cbWechsel2;
        private ComboBox cbWechsel3;

        /// <summary>
        /// The master list is rebuilt on each InitDialog; the three lists below are clones of it,
        /// each bound to one combo box.
        /// </summary>
        private ArrayList cbDataArrayList;
        /// <summary>
        /// Each combo box gets its own list because controls bound to the same list object share
        /// one binding position, so a selection in one box would move the others.
        /// </summary>
        private ArrayList cbDataArrayList1;
        private ArrayList cbDataArrayList2;
        private ArrayList cbDataArrayList3;

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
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


		#region Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbTitle = new System.Windows.Forms.Label();
            this.cbWechsel1 = new System.Windows.Forms.ComboBox();
            this.cbWechsel2 = new System.Windows.Forms.ComboBox();
            this.cbWechsel3 = new System.Windows.Forms.ComboBox();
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
            this.lbTitle.Location = new System.Drawing.Point(64, 9);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(100, 20);
            this.lbTitle.Text = "lbTitle";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cbWechsel1
            // 
            this.cbWechsel1.Location = new System.Drawing.Point(16, 44);
            this.cbWechsel1.Name = "cbWechsel1";
            this.cbWechsel1.Size = new System.Drawing.Size(207, 22);
            this.cbWechsel1.TabIndex = 3;
            // 
            // cbWechsel2
            // 
            this.cbWechsel2.Location = new System.Drawing.Point(16, 104);
            this.cbWechsel2.Name = "cbWechsel2";
            this.cbWechsel2.Size = new System.Drawing.Size(207, 22);
            this.cbWechsel2.TabIndex = 4;
            // 
            // cbWechsel3
            // 
            this.cbWechsel3.Location = new System.Drawing.Point(16, 162);
            this.cbWechsel3.Name = "cbWechsel3";
            this.cbWechsel3.Size = new System.Drawing.Size(207, 22);
            this.cbWechsel3.TabIndex = 5;
            // 
            // FormJUMP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.cbWechsel3);
            this.Controls.Add(this.cbWechsel2);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.cbWechsel1);
            this.Name = "FormJUMP";
            this.Text = "Mobile - Schnittholz";
            this.Controls.SetChildIndex(this.btEnter, 0);
            this.Controls.SetChildIndex(this.cbWechsel1, 0);
            this.Controls.SetChildIndex(this.lbTitle, 0);
            this.Controls.SetChildIndex(this.cbWechsel2, 0);
            this.Controls.SetChildIndex(this.cbWechsel3, 0);
            this.ResumeLayout(false);
        }
		#endregion

        public FormJUMP()
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();

            lbTitle.Bounds = new Rectangle(0, 0, 240, 20);
            cbWechsel1.Bounds = new Rectangle(5, 40, 230, 20);
            cbWechsel2.Bounds = new Rectangle(5, 100, 230, 20);
            cbWechsel3.Bounds = new Rectangle(5, 160, 230, 20);

            lbTitle.Font = myGlobals.myFont;
            // A monospaced font keeps the padded, '|'-separated columns built in FillArrayList
            // lined up from row to row.
            cbWechsel1.Font = new Font("Courier New", 7, FontStyle.Bold);
            cbWechsel2.Font = new Font("Courier New", 7, FontStyle.Bold);
            cbWechsel3.Font = new Font("Courier New", 7, FontStyle.Bold);

            ActKeyboard = myKeyboards.keyb_leiste;
            cbDataArrayList = new ArrayList();
            cbDataArrayList1 = new ArrayList();
            cbDataArrayList2 = new ArrayList();
            cbDataArrayList3 = new ArrayList();
        }

        public override void InitDialog()
        {
            base.InitDialog();

            lbTitle.Text = "Paketwechsel";

            try
            {
                cbDataArrayList.Clear();
                // The blank entry with ID 0 always sits at index 0; it is the "nothing selected"
                // choice and the fallback that PresetComboBox relies on.
                cbDataArrayList.Add(new cbData("", 0, 0, 0, 0, 0));
                cbDataArrayList1.Clear();
                cbDataArrayList2.Clear();
                cbDataArrayList3.Clear();
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 1 ", ex);
            }

            // Called outside the try blocks; FillArrayList catches and logs its own errors, so a
            // failed query leaves only the rows read so far after the blank entry.
            FillArrayList(cbDataArrayList);
            try
            {
                // ArrayList.Clone is shallow, so all three lists hold the same cbData objects and
                // only the list containers differ.
                cbDataArrayList1 = (ArrayList)cbDataArrayList.Clone();
                cbWechsel1.DataSource = cbDataArrayList1;
                // TEXT is displayed and ID is the value; IDs are 0 for the blank entry and 1, 2, 3
                // and so on for rows in query order.
                cbWechsel1.DisplayMember = "TEXT";
                cbWechsel1.ValueMember = "ID";

                cbDataArrayList2 = (ArrayList)cbDataArrayList.Clone();
                cbWechsel2.DataSource = cbDataArrayList2;
                cbWechsel2.DisplayMember = "TEXT";
                cbWechsel2.ValueMember = "ID";

                cbDataArrayList3 = (ArrayList)cbDataArrayList.Clone();
                cbWechsel3.DataSource = cbDataArrayList3;
                cbWechsel3.DisplayMember = "TEXT";
                cbWechsel3.ValueMember = "ID";
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 3 ", ex);
            }

            // Presetting has to follow the DataSource assignment, since it selects items by
            // reference from the bound list.
            PresetComboBox(cbDataArrayList1, myGlobals.Wechsel1, cbWechsel1);
            PresetComboBox(cbDataArrayList2, myGlobals.Wechsel2, cbWechsel2);
            PresetComboBox(cbDataArrayList3, myGlobals.Wechsel3, cbWechsel3);
        }

        public void FillArrayList(ArrayList al)
        {
            try
            {
                // Ordering by file, package and block fixes the order of the combo entries and
                // with it the iID numbering.
                string strSQLSelect = "SELECT * FROM " + myGlobals.theApp.dsKOPF.TableName + 
                    " ORDER BY pk_IDFile, pk_PaketNr, pk_BlockNr ASC";
                myGlobals.theApp.dsKOPF.ExecSql(strSQLSelect);
                if (myGlobals.theApp.dsKOPF.RecordCount > 0)
                {
                    string strText = "";
                    int iID = 1;
                    long pk_IDFile;
                    long pk_PaketNr;
                    long pk_BlockNr;
                    string strKUERZELJAHR = "";
                    string strKuerzel;
                    string strHolzart;
                    long lngErfassungsArt;

                    myGlobals.theApp.dsKOPF.MoveFirst();
                    // The dsKOPF cursor drives the loop while dsAUFMASS is queried again for each
                    // row, so the inner query never moves the outer cursor.
                    while (!myGlobals.theApp.dsKOPF.Eof)
                    {
                        pk_IDFile = (long)myGlobals.theApp.dsKOPF.Load("pk_IDFile").lVal;

                        strSQLSelect = "SELECT * FROM " + myGlobals.theApp.dsAUFMASS.TableName 
                            + " WHERE pk_IDFile = " + pk_IDFile.ToString();

                        myGlobals.theApp.dsAUFMASS.ExecSql(strSQLSelect);
                        // Only the first dsAUFMASS row for the file supplies the customer
                        // abbreviation and the measurement number.
                        myGlobals.theApp.dsAUFMASS.MoveFirst();

                        // Example: KundenKuerzel "ABC" and AufmassNr 3 give "       ABC  3", which
                        // is the abbreviation right-aligned in 10 characters, a space, then " 3".
                        strKUERZELJAHR =
                            String.Format("{0} {1}",
                            myGlobals.theApp.dsAUFMASS.Load("KundenKuerzel").strVal.PadLeft(10),
                            myGlobals.theApp.dsAUFMASS.Load("AufmassNr").lVal.ToString().PadLeft(2));

                        pk_PaketNr = (long)myGlobals.theApp.dsKOPF.Load("pk_PaketNr").lVal;
                        // Empty BlockNr, quality and wood-type columns fall back to 0 or "", so
                        // the format below never gets a missing value.
                        if (!myGlobals.theApp.dsKOPF.Load("pk_BlockNr").IsEmpty)
                            pk_BlockNr = (long)myGlobals.theApp.dsKOPF.Load("pk_BlockNr").lVal;
                        else
                            pk_BlockNr = 0;
                        if (!myGlobals.theApp.dsKOPF.Load("QualitaetKuerzel").IsEmpty)
                            strKuerzel = myGlobals.theApp.dsKOPF.Load("QualitaetKuerzel").strVal;
                        else
                            strKuerzel = "";
                        if (!myGlobals.theApp.dsKOPF.Load("HolzartKuerzel").IsEmpty)
                            strHolzart = myGlobals.theApp.dsKOPF.Load("HolzartKuerzel").strVal;
                        else
                            strHolzart = "";
                        lngErfassungsArt = (long)myGlobals.theApp.dsKOPF.Load("Erfassungsart").lVal;

                        // Example: package 12, block 0, wood type "EI" and quality "A" give "
                        // 12|      | EI|A" after the customer part; block 0 shows six spaces in
                        // place of a number.
                        strText = String.Format("{0}|{1}|{2}|{3}|{4}",
                            strKUERZELJAHR,
                            pk_PaketNr.ToString().PadLeft(6),
                            (pk_BlockNr == 0 ? " ".PadLeft(6) : pk_BlockNr.ToString().PadLeft(6)),
                            strHolzart.PadLeft(3),
                            strKuerzel);

                        // iID goes up by one per row, so each entry's ID equals its index in the
                        // master list.
                        al.Add(new cbData(strText, iID, pk_IDFile, pk_PaketNr, pk_BlockNr, lngErfassungsArt));
                        iID += 1;

                        myGlobals.theApp.dsKOPF.MoveNext();
                    }
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " FillArrayList ", ex);
            }
        }

        public override void btClose_Click(object sender, System.EventArgs e)
        {
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formPOS);
        }

        public override void btEnter_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The casts read the selected objects from the bound lists; because the clones are
                // shallow, these are the same objects as in the master list.
                myGlobals.Wechsel1 = (cbData)cbWechsel1.SelectedItem;
                myGlobals.Wechsel2 = (cbData)cbWechsel2.SelectedItem;
                myGlobals.Wechsel3 = (cbData)cbWechsel3.SelectedItem;
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Click 1 ", ex);
            }

            // The switch happens even when storing the selections failed and was logged.
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formPOS);
        }

        /// <summary>
        /// Selects in cb the first item whose file, package and block numbers equal those of
        /// preset. Text and ID are not compared, so a preset taken from an earlier fill still
        /// matches after the list is rebuilt.
        /// </summary>
        private void PresetComboBox(ArrayList DataArrayList, cbData preset, ComboBox cb)
        {
            try
            {
                bool bFound = false;
                cbData cbD = new cbData("", 0, 0, 0, 0, 0);

                for (int i = 0; i < DataArrayList.Count; i++)
                {
                    cbD = (cbData)DataArrayList[i];
                    if (cbD.pk_IDFile == preset.pk_IDFile &&
                        cbD.pk_PaketNr == preset.pk_PaketNr &&
                        cbD.pk_BlockNr == preset.pk_BlockNr)
                    {
                        cb.SelectedItem = DataArrayList[i];
                        bFound = true;
                        break;
                    }
                }
                if (!bFound)
                {
                    // With no match, for example when the stored package is no longer in dsKOPF,
                    // the selection falls back to the blank entry at index 0, which InitDialog
                    // always adds first.
                    cb.SelectedItem = DataArrayList[0];
                    preset = new cbData("", 0, 0, 0, 0, 0);
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " PresetComboBox ", ex);
            }
        }
    }
}
