/*
 * Edits Nennstaerke and/or QualitaetKuerzel of one KOPF record of the current Aufmass. InitDialog
 * loads the parameters and the quality keyboard list, puts the Aufmass customer and number into
 * the title, moves dsKOPF to the row matching the globally chosen package (and block, in mode 2),
 * and reads that row. SetPage and SetFields then use one of three PARAMETER flag combinations to
 * decide which inputs are shown and prefilled. btEnter_Click checks these fields and writes them
 * back to dsKOPF, saves, and returns to formAUSWAHLERFASSUNG, the same form that cancel returns
 * to.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using Sense.Db;
using Sense.Forms;

namespace DorvoTec
{
	/// <summary>
	/// Erben sämtlicher Formulare von FormDb
	/// hat somit alle Vorteile von FormDb 
	/// </summary>
	public class FormINPUTAFTER : FormDb
	{
		#region FormDesigner
		private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Label lbQualitaetKuerzel;
        private TextBoxDb tbQualitaetKuerzel;
        private System.Windows.Forms.Label lbNennstaerke;
        private TextBoxDb tbNennstaerke;

		private System.ComponentModel.IContainer components;
        #endregion

        #region Methoden
        /// <summary>Konstruktor</summary>
        public FormINPUTAFTER()
		{
            // The controls must exist before the bounds, fonts and bindings below are set; the
            // designer positions are overwritten here.
            InitializeComponent();
            //Dataset einsetzen
            Dataset = myGlobals.theApp.dsINPUTAFTER;
            
            // Positionen der Felder zuweisen (Resource)
            lbTitle.Bounds = new System.Drawing.Rectangle(0,0,240,15);
			lbTitle.Font = myGlobals.myFont;
			lbQualitaetKuerzel.Bounds  = new Rectangle(5,53,100,17);
			tbQualitaetKuerzel.Bounds  = new Rectangle(110,53,50,17);
			lbNennstaerke.Bounds = new Rectangle(5, 71, 100, 17);
			tbNennstaerke.Bounds = new Rectangle(110, 71, 50, 17);

			lbTitle.Font = myGlobals.myFont;
			lbQualitaetKuerzel.Font = myGlobals.myFont;
			tbQualitaetKuerzel.Font = myGlobals.myFont;
            lbNennstaerke.Font = myGlobals.myFont;
            tbNennstaerke.Font = myGlobals.myFont;

			try
			{
				// Binds each text box to its column of the form's dataset, with its keyboard and
				// label; keyb_qualitaet gets its entries later, from FillBOOK in InitDialog.
				tbQualitaetKuerzel.SetProperties(Dataset.Field("QualitaetKuerzel"), 6, myKeyboards.keyb_qualitaet, lbQualitaetKuerzel, null);
                tbNennstaerke.SetProperties(Dataset.Field("Nennstaerke"), 5, myKeyboards.keyb_num, lbNennstaerke, null);
				// Both the form's default keyboard and the currently active one are set to
				// keyb_leiste.
				ActKeyboard = Keyboard = myKeyboards.keyb_leiste;
				ClearFields();
				
			}
			catch (Exception ex)
			{
				// A failure skips the rest of this block and is only logged; construction still
				// completes.
				myGlobals.theApp.WriteToLogFile(ToString() + " Konstruktor ", ex);
			}
		}
		/// <summary>InitDialog</summary>
		public override void InitDialog()
		{
			// Base setup runs first, then values left from an earlier record are cleared.
			base.InitDialog();
			ClearFields();

			// Parameter einlesen, initialisieren
            PARAMETER.FillParameter(myGlobals.pk_IDFile);

			// die Qualitaetsarray füllen
			FillBOOK(myKeyboards.keyb_qualitaet, myGlobals.theApp.dsQUALITAET, myGlobals.sQualitaetKuerzel, "Kuerzel");

            string sSQL;
            // zum Titel den Kunden und die AufmassNr. dazulegen
            try
            {
                // If the Aufmass record is missing or a load fails, the error is logged and the
                // title keeps its previous text.
                sSQL = "SELECT * FROM " + myGlobals.theApp.dsAUFMASS.TableName + " WHERE pk_IDFile = " + myGlobals.pk_IDFile;
                myGlobals.theApp.dsAUFMASS.ExecSql(sSQL);
                myGlobals.theApp.dsAUFMASS.MoveFirst();
                lbTitle.Text = "Aufmass: ";
                lbTitle.Text += myGlobals.theApp.dsAUFMASS.Load("KundenKuerzel").strVal;
                lbTitle.Text += "   Nr.: " + myGlobals.theApp.dsAUFMASS.Load("AufmassNr").lVal;
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(ToString() + " InitDialog 1 ", ex);
            }

            // KOPF zu den Aufmasspositionen einlesen
            // letzten Satz finden
            // Satz danach einsetzen
            try
            {
                // Places the form's own dataset behind its last record, unless it is already at
                // Eof.
                Dataset.MoveLast();
                if (!Dataset.Eof)
                {
                    Dataset.MoveNext();
                }

                // Because rows are ordered by package and then block, the scans below stop at the
                // first matching row in that order.
                sSQL = "SELECT * FROM " + myGlobals.theApp.dsKOPF.TableName + " WHERE pk_IDFile = " + myGlobals.pk_IDFile +
                    " ORDER BY pk_PaketNr, pk_BlockNr ASC";
                myGlobals.theApp.dsKOPF.ExecSql(sSQL);
                myGlobals.theApp.dsKOPF.MoveFirst();
                
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(ToString() + " InitDialog 2 ", ex);
            }

            // Mode 1 matches on file and package only, so when a package has several blocks the
            // lowest pk_BlockNr wins; mode 2 also needs pk_BlockNr[0]. Without a match the cursor
            // ends at Eof.
            if (myGlobals.Erfassungsart == 1)
            {
                try
                {
                    while (!(myGlobals.theApp.dsKOPF.Eof))
                    {
                        if (myGlobals.theApp.dsKOPF.Load("pk_IDFile").lVal.Value == myGlobals.pk_IDFile)
                        {
                            if (myGlobals.theApp.dsKOPF.Load("pk_PaketNr").lVal.Value == myGlobals.pk_PaketNr[0])
                            {
                                break;
                            }
                        }
                        myGlobals.theApp.dsKOPF.MoveNext();
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(ToString() + " InitDialog 3 ", ex);
                }
            }
            if (myGlobals.Erfassungsart == 2)
            {
                try
                {
                    while (!(myGlobals.theApp.dsKOPF.Eof))
                    {
                        if (myGlobals.theApp.dsKOPF.Load("pk_IDFile").lVal.Value == myGlobals.pk_IDFile)
                        {
                            if (myGlobals.theApp.dsKOPF.Load("pk_PaketNr").lVal.Value == myGlobals.pk_PaketNr[0])
                            {
                                if (myGlobals.theApp.dsKOPF.Load("pk_BlockNr").lVal.Value == myGlobals.pk_BlockNr[0])
                                {
                                    break;
                                }
                            }
                        }
                        myGlobals.theApp.dsKOPF.MoveNext();
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(ToString() + " InitDialog 4 ", ex);
                }
            }
            // die ersten Werte einblenden

            try
            {
                // Clearing first ensures no values from an earlier row survive if Read fails.
                myGlobals.theApp.dsKOPF.ClearFields();
                myGlobals.theApp.dsKOPF.Read();


            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(ToString() + " InitDialog 5 ", ex);
            }
			// Both rely on the PARAMETER flags filled above and on the dsKOPF row just read.
			SetPage();
            SetFields();

		}
        #region SetPage
        private void SetPage()
        {
            // Maps the three supported combinations of
            // Nennstaerke/QualitaetEinzel/QualitaetUmbenennen to pages 1, 2 and 4; for example,
            // J/N/J gives 4. Every other combination, including any with QualitaetUmbenennen "N",
            // gives 512.
            if (PARAMETER.Nennstaerke == "J" && PARAMETER.QualitaetEinzel == "J" && PARAMETER.QualitaetUmbenennen == "J")
            {
                Page = 1;
            }
			else if (PARAMETER.Nennstaerke == "N" && PARAMETER.QualitaetEinzel == "N" && PARAMETER.QualitaetUmbenennen == "J")
			{
				Page = 2;
			}
			else if (PARAMETER.Nennstaerke == "J" && PARAMETER.QualitaetEinzel == "N" && PARAMETER.QualitaetUmbenennen == "J")
			{
				Page = 4;
			}
			else
            {
                Page = 512;
            }
			try
            {
                // ShowPage works with the Page value set above; failures are only logged.
                ShowPage();
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(ToString() + " SetPage ", ex);
            }
        }
        #endregion SetPage
                    #region SetFields
        /// <summary>
        /// Prefills the visible inputs from the current dsKOPF row for the same three flag
        /// combinations as SetPage; for any other combination nothing is filled. Both the form's
        /// field and the text box are set, because btEnter_Click reads Nennstaerke from the field
        /// but the quality from the text box.
        /// </summary>
        private void SetFields()
        {
            //Stärke einblenden
            if (PARAMETER.Nennstaerke == "J" && PARAMETER.QualitaetEinzel == "J" && PARAMETER.QualitaetUmbenennen == "J")
            {
                try
                {
                    Field("Nennstaerke").lVal = myGlobals.theApp.dsKOPF.Field("Nennstaerke").lVal;
                    // A null Nennstaerke makes .Value throw; this is caught and logged, and the
                    // text box keeps what ClearFields left, although the field was already
                    // assigned.
                    tbNennstaerke.Text = myGlobals.theApp.dsKOPF.Field("Nennstaerke").lVal.Value.ToString();
					tbNennstaerke.Focus();

				}
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(ToString() + " SetFields 1 ", ex);
                }

            }

			//Qualität einblenden
			if (PARAMETER.Nennstaerke == "N" && PARAMETER.QualitaetEinzel == "N" && PARAMETER.QualitaetUmbenennen == "J")
			{
				try
				{
					Field("QualitaetKuerzel").strVal = myGlobals.theApp.dsKOPF.Field("QualitaetKuerzel").strVal;
					tbQualitaetKuerzel.Text = myGlobals.theApp.dsKOPF.Field("QualitaetKuerzel").strVal;
					tbQualitaetKuerzel.Focus();

				}
				catch (Exception ex)
				{
					myGlobals.theApp.WriteToLogFile(ToString() + " SetFields 2 ", ex);
				}
			}

			// Both inputs are filled here, but focus goes to the quality box.
			if (PARAMETER.Nennstaerke == "J" && PARAMETER.QualitaetEinzel == "N" && PARAMETER.QualitaetUmbenennen == "J")
			{
				try
				{
					Field("Nennstaerke").lVal = myGlobals.theApp.dsKOPF.Field("Nennstaerke").lVal;
					tbNennstaerke.Text = myGlobals.theApp.dsKOPF.Field("Nennstaerke").lVal.Value.ToString();
					Field("QualitaetKuerzel").strVal = myGlobals.theApp.dsKOPF.Field("QualitaetKuerzel").strVal;
					tbQualitaetKuerzel.Text = myGlobals.theApp.dsKOPF.Field("QualitaetKuerzel").strVal;
					tbQualitaetKuerzel.Focus();

				}
				catch (Exception ex)
				{
					myGlobals.theApp.WriteToLogFile(ToString() + " SetFields 3 ", ex);
				}
			}
		}
        #endregion SetFields

        /// <summary>	Abbruch	</summary>
        public override void btClose_Click(object sender, EventArgs e)
		{
			// Leaves without calling SaveDs, so values typed here are not copied into dsKOPF.
			myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUSWAHLERFASSUNG);
		}

			#region Feldpruefungen
			/// <summary> pruefe die Nennstaerke </summary>
			private bool pf_Nennstaerke()
			{
				// An empty field together with an empty text box counts as valid. Otherwise the
				// value must be above zero: a null value fails the lifted comparison, so null or 0
				// returns false and btEnter_Click stops.
				if (!(Field("Nennstaerke").IsEmpty) || tbNennstaerke.Text.Length > 0)
				{
					if ((Field("Nennstaerke").lVal > 0) &&
						(Field("Nennstaerke").lVal != null))
					{
						return true;
					}
					return false;
				}
				return true;
			}
				#endregion Feldpruefungen

				#region btEnter_Click
		/// <summary> Fehlerprüfung und Eintrag in die Tabelle </summary>
		public override void btEnter_Click(object sender, EventArgs e)
		{
			// Each mode validates and then copies the form's values into the current dsKOPF row. A
			// failed check returns before the save and the form switch, so the user stays on this
			// form.
			if (PARAMETER.Nennstaerke == "J" && PARAMETER.QualitaetEinzel == "J" && PARAMETER.QualitaetUmbenennen == "J")
			{
				if (!pf_Nennstaerke()) return;
				try
				{
					myGlobals.theApp.dsKOPF.Field("Nennstaerke").lVal = Field("Nennstaerke").lVal;
				}
				catch (Exception ex)
				{
					myGlobals.theApp.WriteToLogFile(ToString() + " btEnter_Click 1 ", ex);
				}
			}

			//Qualitaet eintragen
			if (PARAMETER.Nennstaerke == "N" && PARAMETER.QualitaetEinzel == "N" && PARAMETER.QualitaetUmbenennen == "J")
			{
                try
                {
                    // An empty box is stored as null, not as an empty string.
                    if (tbQualitaetKuerzel.Text.Length == 0)
                    {
                        myGlobals.theApp.dsKOPF.Field("QualitaetKuerzel").strVal = null;
                    }
                    else
                    {
                        myGlobals.theApp.dsKOPF.Field("QualitaetKuerzel").strVal = tbQualitaetKuerzel.Text;
                    }
                }
                catch (Exception ex)
                {
                    myGlobals.theApp.WriteToLogFile(ToString() + " btEnter_Click 2 ", ex);
                }
            }	

			if (PARAMETER.Nennstaerke == "J" && PARAMETER.QualitaetEinzel == "N" && PARAMETER.QualitaetUmbenennen == "J")
			{
				if (!pf_Nennstaerke()) return;
				try
				{
					myGlobals.theApp.dsKOPF.Field("Nennstaerke").lVal = Field("Nennstaerke").lVal;
					if (tbQualitaetKuerzel.Text.Length == 0)
					{
						myGlobals.theApp.dsKOPF.Field("QualitaetKuerzel").strVal = null;
					}
					else
					{
						myGlobals.theApp.dsKOPF.Field("QualitaetKuerzel").strVal = tbQualitaetKuerzel.Text;
					}
				}
				catch (Exception ex)
				{
					myGlobals.theApp.WriteToLogFile(ToString() + " btEnter_Click 3 ", ex);
				}
			}

			// The save runs in every mode, even when no branch above applied or an assignment failed
			// and was logged.
			try
            {
                myGlobals.theApp.dsKOPF.SaveDs();
            }
			catch (Exception ex)
			{
				myGlobals.theApp.WriteToLogFile(ToString() + " btEnter_Click 4 ", ex);
			}
            // The form switches back even after a save failure has been logged.
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUSWAHLERFASSUNG);
		}

			#endregion btEnter_Click
#endregion Methoden

        #region FillBOOK
        // Blaettern in den Datentabellen
        private void FillBOOK(ClassKeyboard keyb, ClassDbDataset ds, string[] array, string fieldname)
        {
            // Copies the fieldname column of each record of ds into array, stopping at
            // ds.RecordCount or 700 entries, whichever comes first. If array is shorter than that,
            // the exception is logged and the keyboard's page counts stay unchanged.
            try
            {
                ds.MoveFirst();
                int i;
                for (i = 0; i < ds.RecordCount && i < 700; i++)
                {
                    array[i] = ds.Load(fieldname).strVal;
                    ds.MoveNext();
                }
                if (i == 0)
                {
                    // An empty table still gets one page.
                    keyb.act_page = 1;
                    keyb.tot_pages = 1;
                }
                else
                {
                    keyb.act_page = 1;
                    // Rounded up to whole pages: with page_length 10, 25 entries give 3 pages, and
                    // exactly 20 entries give 2.
                    keyb.tot_pages = (i - 1) / keyb.page_length + 1;
                }
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile(ToString() + " FillBOOK ", ex);
            }
        }   //    FillBOOK
        #endregion FillBOOK
		#region Dispose
		/// <summary>Ressourcen bereinigen</summary>
		protected override void Dispose(bool disposing)
		{
			// components holds designer-created components; base disposal runs in every case.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion Dispose

		#region Designcode
		/// <summary>Für die Designerunterstützung benötigte Methode - Der Inhalt der Methode darf nicht mit einem Code-Editor geändert werden</summary>
		private void InitializeComponent()
		{
			this.lbTitle = new System.Windows.Forms.Label();
			this.lbQualitaetKuerzel = new System.Windows.Forms.Label();
			this.tbQualitaetKuerzel = new Sense.Db.TextBoxDb();
			this.lbNennstaerke = new System.Windows.Forms.Label();
			this.tbNennstaerke = new Sense.Db.TextBoxDb();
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
			this.lbTitle.Location = new System.Drawing.Point(64, 14);
			this.lbTitle.Name = "lbTitle";
			this.lbTitle.Size = new System.Drawing.Size(100, 20);
			this.lbTitle.Text = "lbTitle";
			this.lbTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lbQualitaetKuerzel
			// 
			this.lbQualitaetKuerzel.Location = new System.Drawing.Point(10, 52);
			this.lbQualitaetKuerzel.Name = "lbQualitaetKuerzel";
			this.lbQualitaetKuerzel.Size = new System.Drawing.Size(100, 20);
			this.lbQualitaetKuerzel.Text = "Qualität:";
			// 
			// tbQualitaetKuerzel
			// 
			this.tbQualitaetKuerzel.AfterInputField = null;
			this.tbQualitaetKuerzel.Caret = 0;
			this.tbQualitaetKuerzel.DbField = null;
			this.tbQualitaetKuerzel.DecimalPlaces = 0;
			this.tbQualitaetKuerzel.Keyboard = null;
			this.tbQualitaetKuerzel.Label = null;
			this.tbQualitaetKuerzel.Location = new System.Drawing.Point(116, 51);
			this.tbQualitaetKuerzel.Name = "tbQualitaetKuerzel";
			this.tbQualitaetKuerzel.Page = ((uint)(0u));
			this.tbQualitaetKuerzel.Size = new System.Drawing.Size(100, 21);
			this.tbQualitaetKuerzel.TabIndex = 13;
			this.tbQualitaetKuerzel.Text = "tbQualitaetKuerzel";
			this.tbQualitaetKuerzel.ValidateFor = Sense.Forms.ValidationType.string_type;
			// 
			// lbNennstaerke
			// 
			this.lbNennstaerke.Location = new System.Drawing.Point(10, 79);
			this.lbNennstaerke.Name = "lbNennstaerke";
			this.lbNennstaerke.Size = new System.Drawing.Size(100, 20);
			this.lbNennstaerke.Text = "Stärke:";
			// 
			// tbNennstaerke
			// 
			this.tbNennstaerke.AfterInputField = null;
			this.tbNennstaerke.Caret = 0;
			this.tbNennstaerke.DbField = null;
			this.tbNennstaerke.DecimalPlaces = 0;
			this.tbNennstaerke.Keyboard = null;
			this.tbNennstaerke.Label = null;
			this.tbNennstaerke.Location = new System.Drawing.Point(116, 78);
			this.tbNennstaerke.Name = "tbNennstaerke";
			this.tbNennstaerke.Page = ((uint)(0u));
			this.tbNennstaerke.Size = new System.Drawing.Size(100, 21);
			this.tbNennstaerke.TabIndex = 15;
			this.tbNennstaerke.Text = "tbNennstaerke";
			this.tbNennstaerke.ValidateFor = Sense.Forms.ValidationType.string_type;
			// 
			// FormINPUTAFTER
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(239, 293);
			this.Controls.Add(this.lbNennstaerke);
			this.Controls.Add(this.tbNennstaerke);
			this.Controls.Add(this.lbQualitaetKuerzel);
			this.Controls.Add(this.tbQualitaetKuerzel);
			this.Controls.Add(this.lbTitle);
			this.Name = "FormINPUTAFTER";
			this.Text = "Mobile - Schnittholz";
			this.Controls.SetChildIndex(this.btEnter, 0);
			this.Controls.SetChildIndex(this.lbTitle, 0);
			this.Controls.SetChildIndex(this.tbQualitaetKuerzel, 0);
			this.Controls.SetChildIndex(this.lbQualitaetKuerzel, 0);
			this.Controls.SetChildIndex(this.tbNennstaerke, 0);
			this.Controls.SetChildIndex(this.lbNennstaerke, 0);
			this.ResumeLayout(false);

		}
		#endregion Designcode
    }
}
