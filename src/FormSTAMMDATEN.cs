/*
 * A master-data menu form that opens an editor for one of six lookup tables or the customer
 * selection, and copies all seven master-data tables to and from one XML file. InitDialog fills
 * Tables with each dataset, the fields to transfer and a sort field. Export and import both walk
 * that list, so InitDialog must have run first; with an empty list, export writes only the root
 * element and import matches no rows. Export writes one element per row, named after its table,
 * with one child element per field. Import clears all seven tables, then appends rows again by
 * matching element names against Tables.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Sense.Db;
using Sense.Forms;
using ValidationType = Sense.Forms.ValidationType;

namespace DorvoTec
{
	public class FormSTAMMDATEN : FormKeyb
	{
		private readonly IContainer components;
		
		private Label lbTitle;
		
		private ButtonKeyb btHolzsorte;
		
		private ButtonKeyb btZusatz;
		
		private ButtonKeyb btQualitaet;
		
		private ButtonKeyb btEinzelQualitaet;
		
		private ButtonKeyb btHolzart;
		
		private ButtonKeyb btVermesser;
		
		private ButtonKeyb btKunden;
		
		private ButtonKeyb btStammdatenSenden;
		
		private ButtonKeyb btStammdatenEmpfangen;

		/// <summary>
		/// Describes one exported table. The constructor asks the dataset for each field's type
		/// once, so export can choose between strVal and lVal without looking the type up again.
		/// </summary>
		public class _tables
		{
			public ClassDbDataset Dataset;
			
			public string Name;
			
			public string SortField;
			
			public int FieldCount;
			
			public string[] FieldName;
			
			public bool[] IsText;

			public _tables(ClassDbDataset ds, string[] fn, string sortfield)
			{
				Dataset = ds;
				Name = ds.TableName;
				SortField = sortfield;
				FieldName = fn;
				FieldCount = fn.Length;
				IsText = new bool[FieldName.Length];
				for (int i = 0; i < FieldCount; i++) {
					// Only ValidationType.Text counts as text. Every other type is exported as the
					// decimal form of lVal.
					if (ds.Field(FieldName[i]).Type == ValidationType.Text) {
						IsText[i] = true;
					} else {
						IsText[i] = false;
					}
				}
			}
		}
		
		/// <summary>
		/// The order of entries sets the order of table blocks in the exported file. Import matches
		/// rows by element name, so there the order does not matter.
		/// </summary>
		readonly Collection<_tables> Tables = new Collection<_tables>();
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			lbTitle = new System.Windows.Forms.Label();
			btHolzsorte = new Sense.Forms.ButtonKeyb();
			btZusatz = new Sense.Forms.ButtonKeyb();
			btQualitaet = new Sense.Forms.ButtonKeyb();
			btEinzelQualitaet = new Sense.Forms.ButtonKeyb();
			btHolzart = new Sense.Forms.ButtonKeyb();
			btVermesser = new Sense.Forms.ButtonKeyb();
			btKunden = new Sense.Forms.ButtonKeyb();
			btStammdatenSenden = new Sense.Forms.ButtonKeyb();
			btStammdatenEmpfangen = new Sense.Forms.ButtonKeyb();
			this.SuspendLayout();
			// 
			// btEnter
			this.btEnter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.btEnter.Location = new System.Drawing.Point(0, 0);
			this.btEnter.Size = new System.Drawing.Size(0, 0);
			// 
			// lbTitle
			this.lbTitle.BackColor = System.Drawing.Color.Black;
			this.lbTitle.ForeColor = System.Drawing.SystemColors.Window;
			this.lbTitle.Location = new System.Drawing.Point(63, 9);
			this.lbTitle.Name = "lbTitle";
			this.lbTitle.Size = new System.Drawing.Size(100, 20);
			this.lbTitle.Text = "lbTitle";
			this.lbTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btHolzsorte
			this.btHolzsorte.Location = new System.Drawing.Point(63, 32);
			this.btHolzsorte.Name = "btHolzsorte";
			this.btHolzsorte.Size = new System.Drawing.Size(100, 20);
			this.btHolzsorte.TabIndex = 3;
			this.btHolzsorte.Text = "btHolzsorte";
			this.btHolzsorte.Click += new System.EventHandler(this.btHolzsorte_Click);
			// 
			// btZusatz
			this.btZusatz.Location = new System.Drawing.Point(63, 58);
			this.btZusatz.Name = "btZusatz";
			this.btZusatz.Size = new System.Drawing.Size(100, 20);
			this.btZusatz.TabIndex = 4;
			this.btZusatz.Text = "btZusatz";
			this.btZusatz.Click += new System.EventHandler(this.btZusatz_Click);
			// 
			// btQualitaet
			this.btQualitaet.Location = new System.Drawing.Point(63, 84);
			this.btQualitaet.Name = "btQualitaet";
			this.btQualitaet.Size = new System.Drawing.Size(100, 20);
			this.btQualitaet.TabIndex = 5;
			this.btQualitaet.Text = "btQualitaet";
			this.btQualitaet.Click += new System.EventHandler(this.btQualitaet_Click);
			// 
			// btEinzelQualitaet
			this.btEinzelQualitaet.Location = new System.Drawing.Point(63, 110);
			this.btEinzelQualitaet.Name = "btEinzelQualitaet";
			this.btEinzelQualitaet.Size = new System.Drawing.Size(100, 20);
			this.btEinzelQualitaet.TabIndex = 6;
			this.btEinzelQualitaet.Text = "btEinzelQualitaet";
			this.btEinzelQualitaet.Click += new System.EventHandler(this.btEinzelQualitaet_Click);
			// 
			// btHolzart
			this.btHolzart.Location = new System.Drawing.Point(64, 141);
			this.btHolzart.Name = "btHolzart";
			this.btHolzart.Size = new System.Drawing.Size(99, 20);
			this.btHolzart.TabIndex = 7;
			this.btHolzart.Text = "btHolzart";
			this.btHolzart.Click += new System.EventHandler(this.btHolzart_Click);
			// 
			// btVermesser
			this.btVermesser.Location = new System.Drawing.Point(65, 169);
			this.btVermesser.Name = "btVermesser";
			this.btVermesser.Size = new System.Drawing.Size(98, 20);
			this.btVermesser.TabIndex = 8;
			this.btVermesser.Text = "btVermesser";
			this.btVermesser.Click += new System.EventHandler(this.btVermesser_Click);
			// 
			// btKunden
			this.btKunden.Location = new System.Drawing.Point(76, 195);
			this.btKunden.Name = "btKunden";
			this.btKunden.Size = new System.Drawing.Size(72, 20);
			this.btKunden.TabIndex = 10;
			this.btKunden.Text = "btKunden";
			this.btKunden.Click += new System.EventHandler(this.btKunden_Click);
			// 
			// btStammdatenSenden
			this.btStammdatenSenden.Location = new System.Drawing.Point(18, 243);
			this.btStammdatenSenden.Name = "btStammdatenSenden";
			this.btStammdatenSenden.Size = new System.Drawing.Size(72, 20);
			this.btStammdatenSenden.TabIndex = 12;
			this.btStammdatenSenden.Text = "btStammdatenSenden";
			this.btStammdatenSenden.Click += new System.EventHandler(this.btStammdatenSenden_Click);
			// 
			// btStammdatenEmpfangen
			this.btStammdatenEmpfangen.Location = new System.Drawing.Point(140, 243);
			this.btStammdatenEmpfangen.Name = "btStammdatenEmpfangen";
			this.btStammdatenEmpfangen.Size = new System.Drawing.Size(72, 20);
			this.btStammdatenEmpfangen.TabIndex = 13;
			this.btStammdatenEmpfangen.Text = "btStammdatenEmpfangen";
			this.btStammdatenEmpfangen.Click += new System.EventHandler(this.btStammdatenEmpfangen_Click);
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.btStammdatenEmpfangen);
			this.Controls.Add(this.btStammdatenSenden);
			this.Controls.Add(this.btKunden);
			this.Controls.Add(this.btVermesser);
			this.Controls.Add(this.btHolzart);
			this.Controls.Add(this.btEinzelQualitaet);
			this.Controls.Add(this.btQualitaet);
			this.Controls.Add(this.btZusatz);
			this.Controls.Add(this.lbTitle);
			this.Controls.Add(this.btHolzsorte);
			this.Name = "FormSTAMMDATEN";
			this.Text = "Mobile - Schnittholz";
			this.Controls.SetChildIndex(this.btEnter, 0);
			this.Controls.SetChildIndex(this.btHolzsorte, 0);
			this.Controls.SetChildIndex(this.lbTitle, 0);
			this.Controls.SetChildIndex(this.btZusatz, 0);
			this.Controls.SetChildIndex(this.btQualitaet, 0);
			this.Controls.SetChildIndex(this.btEinzelQualitaet, 0);
			this.Controls.SetChildIndex(this.btHolzart, 0);
			this.Controls.SetChildIndex(this.btVermesser, 0);
			this.Controls.SetChildIndex(this.btKunden, 0);
			this.Controls.SetChildIndex(this.btStammdatenSenden, 0);
			this.Controls.SetChildIndex(this.btStammdatenEmpfangen, 0);
			this.ResumeLayout(false);
			
		}
		#endregion

		public FormSTAMMDATEN()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			// Stretches the title across the full 240-pixel client width, replacing the 100-pixel
			// designer size.
			lbTitle.Bounds = new Rectangle(0, 0, 240, 20);
			lbTitle.Font = myGlobals.myFont;
			ActKeyboard = myKeyboards.keyb_STAMMDATEN;
		}
		
		public override void InitDialog()
		{
			base.InitDialog();
			
			lbTitle.Text = "Stammdaten";
			// Clearing first stops repeated InitDialog calls from adding each table again, which
			// would export every table twice.
			Tables.Clear();
			Tables.Add(new _tables(myGlobals.theApp.dsHOLZSORTE,
			                       new[] { "tk_HolzsorteID", "Kuerzel", "Bezeichnung" }, "tk_HolzsorteID"));
			Tables.Add(new _tables(myGlobals.theApp.dsZUSATZ,
			                       new[] { "tk_ZusatzID", "Kuerzel", "Bezeichnung" }, "tk_ZusatzID"));
			Tables.Add(new _tables(myGlobals.theApp.dsQUALITAET,
			                       new[] { "tk_QualitaetID", "Kuerzel", "Bezeichnung" }, "tk_QualitaetID"));
			Tables.Add(new _tables(myGlobals.theApp.dsEINZELQUALITAET,
			                       new[] { "tk_EinzelqualitaetID", "Bezeichnung" }, "tk_EinzelqualitaetID"));
			Tables.Add(new _tables(myGlobals.theApp.dsHOLZART,
			                       new[] { "tk_HolzartID", "Kuerzel", "Bezeichnung" }, "tk_HolzartID"));
			Tables.Add(new _tables(myGlobals.theApp.dsVERMESSER,
			                       new[] { "tk_VermesserID", "Name" }, "tk_VermesserID"));
			Tables.Add(new _tables(myGlobals.theApp.dsKUNDE,
			                       new[] {
			                       	"KundenNr", "Name1", "Name2", "Kuerzel", "Strasse", "Land", "PLZ", "Ort", "TelefonNr", "UStNr"
			                       }, "KundenNr"));
		}

		public override void btClose_Click(object sender, EventArgs e)
		{
			myGlobals.theApp.SwitchToForm(myGlobals.theApp.formMain);
		}

		private void btHolzsorte_Click(object sender, EventArgs e)
		{
			// SD tells the shared position form which table to edit. The values 1 to 6 follow the
			// button order on this form.
			myGlobals.theApp.formSTAMMDATENPOS.SD = 1;
			myGlobals.theApp.SwitchToForm(myGlobals.theApp.formSTAMMDATENPOS);
		}

		private void btZusatz_Click(object sender, EventArgs e)
		{
			myGlobals.theApp.formSTAMMDATENPOS.SD = 2;
			myGlobals.theApp.SwitchToForm(myGlobals.theApp.formSTAMMDATENPOS);
		}

		private void btQualitaet_Click(object sender, EventArgs e)
		{
			myGlobals.theApp.formSTAMMDATENPOS.SD = 3;
			myGlobals.theApp.SwitchToForm(myGlobals.theApp.formSTAMMDATENPOS);
		}

		private void btEinzelQualitaet_Click(object sender, EventArgs e)
		{
			myGlobals.theApp.formSTAMMDATENPOS.SD = 4;
			myGlobals.theApp.SwitchToForm(myGlobals.theApp.formSTAMMDATENPOS);
		}

		private void btHolzart_Click(object sender, EventArgs e)
		{
			myGlobals.theApp.formSTAMMDATENPOS.SD = 5;
			myGlobals.theApp.SwitchToForm(myGlobals.theApp.formSTAMMDATENPOS);
		}

		private void btVermesser_Click(object sender, EventArgs e)
		{
			myGlobals.theApp.formSTAMMDATENPOS.SD = 6;
			myGlobals.theApp.SwitchToForm(myGlobals.theApp.formSTAMMDATENPOS);
		}

		private void btKunden_Click(object sender, EventArgs e)
		{
			// Customers use their own selection form, so no SD value is set here.
			myGlobals.theApp.SwitchToForm(myGlobals.theApp.formKUNDENSel);
		}

		private void btStammdatenSenden_Click(object sender, EventArgs e)
		{
			myGlobals.theApp.IsDemoStatus();
			DialogResult dlgResult = myGlobals.theApp.ShowMessageYesNo("Stammdaten senden?");
			if (dlgResult != DialogResult.Yes) {
				return;
			}
			myGlobals.theApp.ShowInfo("Übertragung läuft...");
			// DataExport_Stammdaten returns only 0 or 1, and only 1 is reported as an error.
			int returnValue = DataExport_Stammdaten();
			myGlobals.theApp.HideInfo();
			switch (returnValue) {
				case 1:
					myGlobals.theApp.ShowMessageOk("Fehler bei Datenübertragung!", "OK");
					break;
				default:
					myGlobals.theApp.ShowMessageOk("Datenübertragung abgeschlossen!", "OK");
					break;
			}
		}

		private int DataExport_Stammdaten()
		{
			//File Erstellen
			XmlTextWriter myXmlTextWriter = null;
			try {
				// An existing folder has its old file removed, and a missing folder is created.
				// Any file-system failure here returns 1 before a writer is opened.
				if (Directory.Exists(myGlobals.theApp.STAMMDATEN_FILE_FOLDER)) {
					if (File.Exists(myGlobals.theApp.STAMMDATEN_FILE_PATH)) {
						File.Delete(myGlobals.theApp.STAMMDATEN_FILE_PATH);
					}
				} else {
					Directory.CreateDirectory(myGlobals.theApp.STAMMDATEN_FILE_FOLDER);
				}
			} catch (Exception ex) {
				myGlobals.theApp.WriteToLogFile(ToString() + " DataExport_Stammdaten 1 ", ex);
				return 1; // Fehler bei File erstellung
			}
			try {
				myXmlTextWriter = new XmlTextWriter(myGlobals.theApp.STAMMDATEN_FILE_PATH, Encoding.UTF8) {
				                                                                                       	Formatting =
				                                                                                       		Formatting.Indented
				                                                                                       };
				myXmlTextWriter.WriteStartDocument();
				myXmlTextWriter.WriteStartElement("Stammdaten");
				
				for (int i = 0; i < Tables.Count; i++) {
					// Loads every row in ascending order of the table's sort field. The query text
					// is built only from the table name and the SortField given in InitDialog.
					Tables[i].Dataset.ExecSql("SELECT * FROM " + Tables[i].Dataset.TableName + " ORDER BY " + Tables[i].SortField + " ASC");
					while (!(Tables[i].Dataset.Eof)) {
						myXmlTextWriter.WriteStartElement(Tables[i].Name);
						for (int j = 0; j < Tables[i].FieldCount; j++) {
							ClassDbField loadField = Tables[i].Dataset.Load(Tables[i].FieldName[j]);
							// An empty value still produces an element, so each row always has
							// FieldCount child elements. Import depends on this, because it reads
							// exactly that many elements per row.
							if (!(loadField.IsEmpty)) {
								if (Tables[i].IsText[j]) {
									myXmlTextWriter.WriteElementString(Tables[i].FieldName[j], null, loadField.strVal);
								} else {
									// A non-text field is written as the number's decimal text,
									// for example an lVal of 42 becomes "42".
									myXmlTextWriter.WriteElementString(Tables[i].FieldName[j], null, loadField.lVal.ToString());
								}
							} else {
								myXmlTextWriter.WriteElementString(Tables[i].FieldName[j], null, "");
							}
						}
						myXmlTextWriter.WriteEndElement();
						Tables[i].Dataset.MoveNext();
					}
				}
				myXmlTextWriter.WriteEndElement();
				myXmlTextWriter.Flush();
				myXmlTextWriter.Close();
				return 0;
			} catch (Exception ex) {
				myGlobals.theApp.WriteToLogFile(ToString() + " DataExport_Stammdaten 2 ", ex);
				if (myXmlTextWriter != null) {
					try {
						myXmlTextWriter.Close();
					} catch (Exception) {
					}
				}
				return 1; // Fehler beim schreiben der Datei
			}
		}

		private void btStammdatenEmpfangen_Click(object sender, EventArgs e)
		{
			myGlobals.theApp.IsDemoStatus();
			DialogResult dlgResult = myGlobals.theApp.ShowMessageYesNo("Stammdaten empfangen?");
			if (dlgResult != DialogResult.Yes) {
				return;
			}
			try {
				// The file is checked before DataImport_Stammdaten runs, so a missing file leaves
				// the existing tables untouched.
				if (!File.Exists(myGlobals.theApp.STAMMDATEN_FILE_PATH)) {
					myGlobals.theApp.ShowMessageOk(myGlobals.theApp.STAMMDATEN_FILE_NAME + " wurde nicht gefunden!");
					return;
				}
			} catch (Exception) {
				myGlobals.theApp.ShowMessageOk("Fehler beim Lesen von " + myGlobals.theApp.STAMMDATEN_FILE_NAME + "!");
				return;
			}
			myGlobals.theApp.ShowInfo("Übertragung läuft...");
			int returnValue = DataImport_Stammdaten();
			myGlobals.theApp.HideInfo();
			switch (returnValue) {
				case 1:
				case -1:
					myGlobals.theApp.ShowMessageOk("Fehler bei Datenübertragung!", "OK");
					break;
				default:
					myGlobals.theApp.ShowMessageOk("Datenübertragung abgeschlossen!", "OK");
					break;
			}
		}
		/// <summary>
		/// Returns 0 on success, -1 when a row runs out of field elements, and 1 on any exception.
		/// The file is deleted only on success, so it stays available after a failure.
		/// </summary>
		private int DataImport_Stammdaten()
		{
			XmlTextReader myXmlTextReader = null;
			int cnt;
			try {
				// All seven tables are emptied before anything is read. A later failure therefore
				// leaves them empty or only partly refilled.
				myGlobals.theApp.dsHOLZSORTE.ClearTable();
				myGlobals.theApp.dsHOLZART.ClearTable();
				myGlobals.theApp.dsEINZELQUALITAET.ClearTable();
				myGlobals.theApp.dsKUNDE.ClearTable();
				myGlobals.theApp.dsQUALITAET.ClearTable();
				myGlobals.theApp.dsVERMESSER.ClearTable();
				myGlobals.theApp.dsZUSATZ.ClearTable();

				myXmlTextReader = new XmlTextReader(myGlobals.theApp.STAMMDATEN_FILE_PATH);
				// With no resolver, external DTDs or entities named in the file are not fetched.
				myXmlTextReader.XmlResolver = null;
				// <Stammdaten>
				string strTmp;
				cnt = 0;

				while (myXmlTextReader.Read()) {
					switch (myXmlTextReader.NodeType) {
						case XmlNodeType.Element: // Tabelle Name gefunden
							// Skips the root element. An element whose name matches no entry in
							// Tables is ignored, and the reader moves on.
							if (myXmlTextReader.Name != "Stammdaten") { // Root Element überspringen
								foreach (_tables table in Tables) {
									if (table.Name == (myXmlTextReader.Name)) {
										int len;
										// Reset, MoveLast and, unless Eof, MoveNext move the
										// cursor to the end before the fields are cleared. SaveDs
										// then stores the collected values.
										table.Dataset.Reset();
										table.Dataset.MoveLast();
										if (!(table.Dataset.Eof)) {
											table.Dataset.MoveNext();
										}
										table.Dataset.ClearFields();
										// Each pass reads forward to the next element node,
										// skipping text, whitespace and end tags. In an indented
										// file the gap between two fields is the end tag,
										// whitespace and the next start tag, which is 3 reads. The
										// loop gives up after more than 20 reads.
										for (int fieldCounter = 0; fieldCounter < table.FieldCount; fieldCounter++) {
											int fieldXml = 0;
											do {
												myXmlTextReader.Read();
												fieldXml++;
											} while (!(myXmlTextReader.NodeType == XmlNodeType.Element | fieldXml > 20));
											// Returning -1 leaves the tables already cleared and
											// partly refilled; the caller reports it as a failure.
											if (fieldXml > 20) { //Zeile wird nicht importiert
												myXmlTextReader.Close();
												return -1;
											} else {
												// Values are assigned by element name, not by
												// position. A dataset field with no matching element
												// keeps its cleared value, and an element naming no
												// dataset field is skipped.
												foreach (ClassDbField dbField in table.Dataset.Fields) {
													if (myXmlTextReader.Name == dbField.Name) {
														// Moves from the field element to its text node; an
														// empty element (<x /> or <x></x>) gives an empty Value.
														if (!myXmlTextReader.IsEmptyElement)
															myXmlTextReader.Read();
														strTmp = myXmlTextReader.Value;
														// The text is cut to the field's Length. With a
														// length of 10, an 11-character value keeps its
														// first 10 characters.
														len = (table.Dataset.Field(dbField.Name)).Length;
														if (strTmp.Length > len) {
															strTmp = strTmp.Substring(0, len);
														}
														// Text fields take the string and stop searching.
														// Any other field is parsed as Int64, so an empty
														// element, whose Value is "", fails to parse and
														// sets lVal to null.
														if (dbField.Type == ValidationType.Text) {
															try {
																table.Dataset.Field(dbField.Name).strVal = strTmp;
															} catch (Exception) {
																table.Dataset.Field(dbField.Name).strVal = null;
															}
															break;
														}
														try {
															table.Dataset.Field(dbField.Name).lVal = System.Int64.Parse(strTmp);
														} catch (Exception) {
															table.Dataset.Field(dbField.Name).lVal = null;
														}
														break;
													}
												}
											}
										}
										// Each row is saved as soon as all its fields are read.
										// cnt counts saved rows across all tables.
										table.Dataset.SaveDs();
										cnt++;
										// After every 101 saved rows (cnt > 100), a backup is
										// written to a TempDB folder beside the executable, and
										// the counter starts again from 0.
										if (cnt > 100) {
											string tempPath = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().
											                                        	GetName().CodeBase).LocalPath);
											tempPath += "\\TempDB";
											if (!(Directory.Exists(tempPath))) {
												Directory.CreateDirectory(tempPath);
											}
											myGlobals.theApp.Backup(tempPath);
											cnt = 0;
										}
										break;
									}
								}
							}
							break;
					}
				}
				myXmlTextReader.Close();
				// Deleting the file only after a full pass means a failed import can be run again
				// from the same file.
				File.Delete(myGlobals.theApp.STAMMDATEN_FILE_PATH);
				return 0;
			} catch (Exception ex) {
				// Any exception, including one thrown by Read on malformed XML, ends with return
				// 1. The tables stay as far as the import had got.
				myGlobals.theApp.WriteToLogFile(ToString() + " DataImport_Stammdaten 1 ", ex);
				
				if (myXmlTextReader != null) {
					myXmlTextReader.Close();
				}
				return 1;
			}
		}
	}
}
