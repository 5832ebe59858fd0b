/*
 * Shows the records of the shared measurement dataset as a sortable two-line list and lets the
 * user open, edit, delete, print or evaluate the selected record, or export every record flagged
 * for transfer to XML files. Navigation stores the chosen record's id in myGlobals.pk_IDFile and
 * then switches forms, so each record button reads the id from listID at the list box's selected
 * index. The sort column and direction are loaded from the registry in the constructor and changed
 * by taps on the header label. setSQL turns them into a query and saves them back to the registry
 * each time it runs. m_DS and the other datasets belong to the application, so every query run
 * here replaces the record set and cursor those objects hold.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Sense.Forms;

namespace DorvoTec
{
	public partial class FormAUFMASSSel : FormKeyb
	{
		/// <summary>
		/// Holds one entry per list box item, in the same order, so a selected index maps directly
		/// to a record id; FillListBox rebuilds both lists together.
		/// </summary>
		private Collection<_listID> listID = new Collection<_listID>();
		/// <summary>
		/// Taken from the application when the form is built; every ExecSql in this form replaces
		/// the record set this object currently holds.
		/// </summary>
		private DatasetAUFMASS m_DS = myGlobals.theApp.dsAUFMASS;
		/// <summary>
		/// Header column borders in unscaled pixels, multiplied by FormFactor in
		/// FormAUFMASSSel_MouseUp: 0–90 short name, 90–125 number, 125–200 date, 200–240 transfer
		/// flag.
		/// </summary>
		private int[] coordination_X_Fields = new int[] { 0, 90, 125, 200, 240 };
		/// <summary>
		/// Header row border: taps above 15 (scaled) pick a column of the first caption line, and
		/// lower taps sort by the order number on the second line.
		/// </summary>
		private int[] coordination_Y_Fields = new int[] { 0, 15, 30 };
		/// <summary>
		/// Current sort column as a sortFields value from 1 to 5; it is persisted in the registry
		/// together with sortOrder.
		/// </summary>
		private int sortField;
		/// <summary>
		/// Holds a sortOrders value: 0 for ascending, 1 for descending.
		/// </summary>
		private int sortOrder;
		/// <summary>
		/// These values serve both as the stored registry value and as the switch key in setSQL;
		/// they start at 1, so 0 matches no column.
		/// </summary>
		private enum sortFields { Aufmass = 1, Nr = 2, Datum = 3, Due = 4, AuftrNr = 5 }
		private enum sortOrders { ASC, DESC }
		/// <summary>
		/// Per-row data kept beside the list text: the record id used for navigation, plus the two
		/// values quoted in confirmation messages.
		/// </summary>
		private struct _listID
		{
			public long Identity;
			public string sLine;
			public string Aufmass;
			public string Nr;
		}

		/// <summary>
		/// Overrides the designer bounds and fonts; ReadOrderFromRegistry has to run before
		/// InitDialog, because InitDialog builds its query from sortField and sortOrder.
		/// </summary>
		public FormAUFMASSSel()
		{
			InitializeComponent();
			lbCaption.Bounds = new Rectangle(0, 0, 240, 30);
			listBox1.Bounds = new Rectangle(0, 30, 240, 150);
			tabPage1.Hide();
			tabPage2.Hide();
			tabPage3.Hide();
			tabControl1.Bounds = new Rectangle(0, 210, 240, 23);
			tabControl1.Font = myGlobals.myFont;
			this.ActKeyboard = myKeyboards.keyb_leiste;
			ReadOrderFromRegistry();
			listBox1.Font = new Font("Courier New", 10, FontStyle.Bold);
			lbCaption.Font = new Font("Courier New", 10, FontStyle.Bold);
			// Tall items leave room for the two text lines that each entry gets from the newline
			// added in FillListBox.
			listBox1.ItemHeight = (int)(40);
			// A tap on the header label reaches the form's handler, in form coordinates.
			lbCaption.MouseUp += (s, e) => FormAUFMASSSel_MouseUp(s, new MouseEventArgs(e.Button, e.Clicks, e.X + lbCaption.Left, e.Y + lbCaption.Top, e.Delta));
		}
		/// <summary>
		/// INIT dialog
		/// </summary>
		public override void InitDialog()
		{
			base.InitDialog();
			// Passing false keeps the stored sort direction, since only a header tap flips it;
			// setSQL also writes the sort back to the registry.
			m_DS.ExecSql(this.setSQL(sortField, false));
			SetCaption();
			FillListBox();
			// SelectedIndexChanged fires only when the index actually changes, so SetTabKeyboard
			// is also called directly afterwards.
			tabControl1.SelectedIndex = 0;
			SetTabKeyboard();
		}

		
		/// <summary>
		/// Caption des Anzeigefeldes
		/// </summary>
		private void SetCaption()
		{
			// SQL-spalten:
			//KundenKuerzel AufmassNr Datum             AuftragsNr Due
			string caption = " Aufmass  | Nr|  Datum| DÜ\n Auftr-Nr";
			// Positions 0, 11, 15, 23 and 27 are the blanks in front of "Aufmass", "Nr", "Datum",
			// "DÜ" and "Auftr-Nr", so the caption text and these indices must be changed together.
			char[] captionChars = caption.ToCharArray();
			//alle Spalten initial auf standard setzen(initial gibt es keine sortierung )
			captionChars[0] = ' '; 
			captionChars[11] = ' ';
			captionChars[15] = ' ';
			captionChars[23] = ' ';
			captionChars[27] = ' ';
			//nur eine Spalte darf sortiert sein...
			if (sortField == 1)
			{
				// Ascending order puts ▼ and descending order puts ▲ into the blank before the
				// sorted column; for example, sortField 3 with DESC turns position 15 into ▲.
				if (sortOrder == (int)sortOrders.ASC)
				{
					captionChars[0] = '▼';
				}
				if (sortOrder == (int)sortOrders.DESC)
				{
					captionChars[0] = '▲';
				}
			}
			if (sortField == 2)
			{
				if (sortOrder == (int)sortOrders.ASC)
				{
					captionChars[11] = '▼';
				}
				if (sortOrder == (int)sortOrders.DESC)
				{
					captionChars[11] = '▲';
				}
			}
			if (sortField == 3)
			{
				if (sortOrder == (int)sortOrders.ASC)
				{
					captionChars[15] = '▼';
				}
				if (sortOrder == (int)sortOrders.DESC)
				{
					captionChars[15] = '▲';
				}
			}
			if (sortField == 4)
			{
				if (sortOrder == (int)sortOrders.ASC)
				{
					captionChars[23] = '▼';
				}
				if (sortOrder == (int)sortOrders.DESC)
				{
					captionChars[23] = '▲';
				}
			}
			if (sortField == 5)
			{
				if (sortOrder == (int)sortOrders.ASC)
				{
					captionChars[27] = '▼';
				}
				if (sortOrder == (int)sortOrders.DESC)
				{
					captionChars[27] = '▲';
				}
			}
			//neues Caption setzen
			lbCaption.Text = new string(captionChars);
		}
		/// <summary>
		/// Liste mit den Datensätzen füllen
		/// </summary>
		private void FillListBox()
		{
			// Records whether the remembered id in myGlobals.pk_IDFile occurs in the new list; if
			// it does not, the first entry is selected instead.
			bool found = false;
			//Liste löschen
			listBox1.Items.Clear();
			listID.Clear();
			try
			{
				//Wenn Datensätze vorhanden, dann...
				if (m_DS.RecordCount > 0)
				{
					// an den Anfang der Abfrage
					m_DS.MoveFirst();
					//Datensätze in eine Arraylist kopieren
					while (!m_DS.Eof)
					{   //formartierte Daten...
						// A Due of 0 shows a blank, 1 shows "m" (marked for transfer) and 2 shows
						// "ü" (already transferred); any other value also shows a blank.
						string dueFlag = "";
						if (m_DS.Load("Due").lVal.Value == 0) dueFlag = "";
						if (m_DS.Load("Due").lVal.Value == 1) dueFlag = "m";
						if (m_DS.Load("Due").lVal.Value == 2) dueFlag = "ü";
						_listID listId = new _listID();
						listId.Identity = (long)m_DS.Load("pk_IDFile").lVal;
						// The first line holds the short name padded to 11, the number
						// right-aligned in 2, the date in 8 and the flag in 1, separated by
						// blanks, so the values line up under the fixed-width caption. The order
						// number goes on a second line. Remove(6,2) drops the characters at
						// positions 6 and 7, so an input such as "01.02.2024" becomes "01.02.24".
						// An empty date becomes 8 blanks.
						string line = m_DS.Load("KundenKuerzel").strVal.PadRight(11, ' ') +
							" " + Convert.ToString(m_DS.Load("AufmassNr").lVal).PadLeft(2, ' ') + " " +
							(m_DS.Load("Datum").IsEmpty ? " ".PadLeft(8, ' ') : m_DS.Load("Datum").strVal.Remove(6,2).PadLeft(8, ' ')) + " " + dueFlag.PadLeft(1, ' ') + 
							("\n" + (m_DS.Load("AuftragsNr").IsEmpty ? " " : m_DS.Load("AuftragsNr").strVal));
						listId.sLine = line;
						listId.Aufmass = m_DS.Load("KundenKuerzel").strVal;
						listId.Nr = Convert.ToString(m_DS.Load("AufmassNr").lVal);
						listID.Add(listId);
						m_DS.MoveNext();
					}
					// Items are added in query order, which keeps listBox1 index i matched to
					// listID[i] for the button handlers.
					for (int i = 0; i < listID.Count; i++)
					{
						listBox1.Items.Add(listID[i].sLine);
						//wenn der letzte identity auszuwählen ist...					
						if (myGlobals.pk_IDFile == listID[i].Identity)
						{
							listBox1.SelectedIndex = listBox1.Items.Count - 1;
							found = true;
						}
					}
					if (!found)
						listBox1.SelectedIndex = 0;
				}
				// This also runs for an empty record set, where no item has been selected.
				ResizeListBox();
				listBox1.Focus();
				listBox1.EnsureVisible(listBox1.SelectedIndex);
			}
			catch (System.Exception ex)
			{
				// Errors while reading are only logged; the list keeps whatever entries were added
				// before the failure.
				myGlobals.theApp.WriteToLogFile(this.ToString() + " FillListBox() ", ex);
			}
		}
        /// <summary>
        /// List Role's Size depending on the device
        /// </summary>
        private void ResizeListBox()
        {
            // FormFactor scales the 240-pixel base layout; with a factor of 2 the list gets the
            // bounds (0, 60, 480, 300).
            int Factor = (int)myGlobals.theApp.FormFactor;
            listBox1.Bounds = new Rectangle(0, (30 * Factor), (240 * Factor), (150 * Factor));
            listBox1.Update();
        }

		/// <summary>
		/// Builds the list query for column field (1–5). When afterpressing is true it first sets
		/// the direction: the same column as before toggles it, and any other column starts again
		/// at ascending. For example, a list sorted by Datum descending followed by a tap on Nr
		/// gives "select * from &lt;table&gt; order by AufmassNr ASC, identity_id ASC".
		/// </summary>
		private string setSQL(int field, bool afterpressing)
		{
			string sql = "select * from " + m_DS.TableName;
			if (afterpressing)
			{
				if (this.sortField == field)
				{
					sortOrder = sortOrder == (int)sortOrders.ASC ? (int)sortOrders.DESC : (int)sortOrders.ASC;
				}
				else
				{
					sortOrder = (int)sortOrders.ASC;
				}
			}
			// sortField has to hold the old column during the comparison above, so it is updated
			// only after that comparison.
			sortField = field;
			switch ((sortFields)field)
			{
				case sortFields.Aufmass:
					sql = sql + " order by " + "KundenKuerzel";
					break;
				case sortFields.Nr:
					sql = sql + " order by " + "AufmassNr";
					break;
				case sortFields.Datum:
					// The date column sorts by Datum2, not by the Datum text shown in the list.
					sql = sql + " order by " + "Datum2";
					break;
				case sortFields.Due:
					sql = sql + " order by " + "Due";
					break;
				case sortFields.AuftrNr:
					sql = sql + " order by " + "AuftragsNr";
					break;
			}
			// Using identity_id as a second key, in the same direction, keeps rows with equal
			// values in a fixed order.
			sql = sql + ((sortOrder == (int)sortOrders.ASC) ? " ASC" : " DESC") + ", identity_id" + ((sortOrder == (int)sortOrders.ASC) ? " ASC" : " DESC");
			// Every query built here saves the sort, including the one built by InitDialog.
			SetOrderFromRegistry();
			return sql;

		}

		public override void btClose_Click(object sender, EventArgs e)
		{
			myGlobals.theApp.SwitchToForm(myGlobals.theApp.formMain);
		}

		/// <summary>
		/// Every record button uses this bounds check, which also rejects -1 when the list is
		/// empty.
		/// </summary>
		private void btKopfdaten_Click(object sender, EventArgs e)
		{
			if (listBox1.SelectedIndex >= 0 && listBox1.SelectedIndex < listID.Count)
			{
				// The id is left in myGlobals.pk_IDFile before the switch, and FillListBox uses it
				// to select this record again when the list is rebuilt.
				myGlobals.pk_IDFile = listID[listBox1.SelectedIndex].Identity;
				myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUFMASS);
			}
		}

		private void btNeuesAufmass_Click(object sender, EventArgs e)
		{		
			myGlobals.theApp.IsDemoStatus();
			// Stores -1 instead of a listed id; this button does not need a selection.
			myGlobals.pk_IDFile = -1;
			myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUFMASS);
		}

		private void btBearbeiten_Click(object sender, EventArgs e)
		{
			if (listBox1.SelectedIndex >= 0 && listBox1.SelectedIndex < listID.Count)
			{
				myGlobals.theApp.IsDemoStatus();

				myGlobals.pk_IDFile = listID[listBox1.SelectedIndex].Identity;
				myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUSWAHLERFASSUNG);
			}
		}

		private void btAuswertung_Click(object sender, EventArgs e)
		{
			if (listBox1.SelectedIndex >= 0 && listBox1.SelectedIndex < listID.Count)
			{
				myGlobals.theApp.IsDemoStatus();
								
				myGlobals.pk_IDFile = listID[listBox1.SelectedIndex].Identity;
				myGlobals.theApp.formAUSWERTUNG.IDFile = myGlobals.pk_IDFile;
				// Package and block are set to -1 both on the evaluation form and in element 0 of
				// the global arrays, so only the record id carries over.
				myGlobals.theApp.formAUSWERTUNG.PaketNr = myGlobals.pk_PaketNr[0] = -1;
				myGlobals.theApp.formAUSWERTUNG.BlockNr = myGlobals.pk_BlockNr[0] = -1;

				myGlobals.theApp.SwitchToForm(myGlobals.theApp.formAUSWERTUNG);
			}
		}

		private void btLoeschen_Click(object sender, EventArgs e)
		{
			if (listBox1.SelectedIndex >= 0 && listBox1.SelectedIndex < listID.Count)
			{
				// Two confirmations are needed before anything is deleted.
				if (myGlobals.theApp.ShowMessageYesNo("Aufmass: \"" + listID[listBox1.SelectedIndex].Aufmass +
					"\" Nr: \"" + listID[listBox1.SelectedIndex].Nr + "\" löschen ?") == DialogResult.Yes)
				{
					if (myGlobals.theApp.ShowMessageYesNo("Sind Sie sicher ?") == DialogResult.Yes)
					{
						try
						{
							// Rows with this id are removed from the list table first and then
							// from the four related tables. If one statement throws, the deletions
							// already run remain and the rest are skipped.
							string sql = "DELETE FROM " + m_DS.TableName + " WHERE pk_IDFile = " + Convert.ToString(listID[listBox1.SelectedIndex].Identity);
							m_DS.ExecSql(sql);
							sql = "DELETE FROM " + myGlobals.theApp.dsKOPF.TableName + " WHERE pk_IDFile = " + Convert.ToString(listID[listBox1.SelectedIndex].Identity);
							myGlobals.theApp.dsKOPF.ExecSql(sql);
							sql = "DELETE FROM " + myGlobals.theApp.dsPOS.TableName + " WHERE pk_IDFile = " + Convert.ToString(listID[listBox1.SelectedIndex].Identity);
							myGlobals.theApp.dsPOS.ExecSql(sql);
							sql = "DELETE FROM " + myGlobals.theApp.dsPARAMETER.TableName + " WHERE pk_IDFile = " + Convert.ToString(listID[listBox1.SelectedIndex].Identity);
							myGlobals.theApp.dsPARAMETER.ExecSql(sql);
							sql = "DELETE FROM " + myGlobals.theApp.dsVORBELEGUNG_KOPF.TableName + " WHERE pk_IDFile = " + Convert.ToString(listID[listBox1.SelectedIndex].Identity);
							myGlobals.theApp.dsVORBELEGUNG_KOPF.ExecSql(sql);
						}
						catch (Exception ex)
						{
							myGlobals.theApp.WriteToLogFile(this.ToString() + " btLoeschen_Click ", ex);
						}
						// Reloads in every case, after success or a logged error, so the list
						// matches the tables again.
						InitDialog();
					}
				}
			}
		}

		private void btParameter_Click(object sender, EventArgs e)
		{
			if (listBox1.SelectedIndex >= 0 && listBox1.SelectedIndex < listID.Count)
			{
				myGlobals.theApp.IsDemoStatus();

				myGlobals.pk_IDFile = listID[listBox1.SelectedIndex].Identity;
				myGlobals.theApp.SwitchToForm(myGlobals.theApp.formPARAMETER);
			}
		}

		private void btDrucken_Click(object sender, EventArgs e)
		{
			if (listBox1.SelectedIndex >= 0 && listBox1.SelectedIndex < listID.Count)
			{
				myGlobals.theApp.IsDemoStatus();
				myGlobals.pk_IDFile = listID[listBox1.SelectedIndex].Identity;
				myGlobals.theApp.SwitchToForm(myGlobals.theApp.formPRINT);
			}
		}

		private void btDueMarkieren_Click(object sender, EventArgs e)
		{
			if (listBox1.SelectedIndex >= 0 && listBox1.SelectedIndex < listID.Count)
			{
				myGlobals.pk_IDFile = listID[listBox1.SelectedIndex].Identity;
				// MoveToRecord searches the record set the list was filled from and leaves the
				// cursor on the match, which Read and SaveDs below then work on.
				if (MoveToRecord(listID[listBox1.SelectedIndex].Identity))
				{
					// Due works as a three-state flag: 0 asks and then marks, 1 unmarks without
					// asking, and 2 asks before marking an already transferred record again.
					if (m_DS.Load("Due").lVal == 0)
					{
						if (myGlobals.theApp.ShowMessageYesNo("Aufmass: \"" + listID[listBox1.SelectedIndex].Aufmass +
							"\" Nr: \"" + listID[listBox1.SelectedIndex].Nr +
							"\" für Datenübertragung markieren ?") == DialogResult.Yes)
						{
							// The change is saved on the record under the cursor, and FillListBox
							// then rebuilds the list from m_DS.
							m_DS.Read();
							m_DS.Field("Due").lVal = 1;
							m_DS.SaveDs();
							FillListBox();
						}
						return;
					}
					if (m_DS.Load("Due").lVal == 1)
					{
						m_DS.Read();
						m_DS.Field("Due").lVal = 0;
						m_DS.SaveDs();
						FillListBox();
						return;
					}
					if (m_DS.Load("Due").lVal == 2)
					{
						if (myGlobals.theApp.ShowMessageYesNo("Aufmass: \"" + listID[listBox1.SelectedIndex].Aufmass +
							"\" Nr: \"" + listID[listBox1.SelectedIndex].Nr +
							"\" wurde bereits übertragen.\nNochmal markieren?") == DialogResult.Yes)
						{
							m_DS.Read();
							m_DS.Field("Due").lVal = 1;
							m_DS.SaveDs();
							FillListBox();
						}
						return;
					}
				}
				else
				{
					myGlobals.theApp.ShowMessageOk("Liste nicht gefunden!");
				}
			}
		}

		private void btDueSenden_Click(object sender, EventArgs e)
		{
			myGlobals.theApp.IsDemoStatus();
			// Any answer other than Yes cancels before anything is written.
			if (myGlobals.theApp.ShowMessageYesNo("Aufmasse übertragen?") != DialogResult.Yes)
				return;
			myGlobals.theApp.ShowInfo("Übertragung läuft...");
			string sql;
			// Returns 1 for an error, 2 when no record was marked and 0 for success; files written
			// before an error stay in the folder.
			int dueResult = DataExport();
			myGlobals.theApp.HideInfo();
			switch (dueResult)
			{
				case 1:
					myGlobals.theApp.ShowMessageOk("Fehler bei Datenübertragung!", "OK");
					break;
				case 2:
					myGlobals.theApp.ShowMessageOk("Keine Aufmasse für Übertragung markiert!", "OK");
					break;
				default:
					myGlobals.theApp.ShowMessageOk("Datenübertragung abgeschlossen!", "OK");
					try
					{
						// Records still at Due 1 are switched to 2 only after a successful export,
						// so a failed run leaves them marked for the next attempt.
						sql = "SELECT * FROM " + m_DS.TableName + " WHERE Due = 1 ORDER BY pk_IDFile ASC";
						m_DS.ExecSql(sql);
						if (m_DS.RecordCount > 0)
						{
							m_DS.MoveFirst();
							while (!m_DS.Eof)
							{
								m_DS.ClearFields();
								m_DS.Read();
								m_DS.Field("Due").lVal = 2;
								m_DS.SaveDs();
							}
						}
					}
					catch (Exception ex)
					{
						myGlobals.theApp.WriteToLogFile(this.ToString() + " btDueSenden_Click 2 ", ex);
					}
					break;
			}
			// m_DS was last queried with a Due filter; InitDialog runs the sorted list query again
			// before refilling.
			sql = "SELECT * FROM " + m_DS.TableName + " ORDER BY pk_IDFile ASC";
			m_DS.ExecSql(sql);
			InitDialog();
		}

		/// <summary>
		/// Exportquery
		/// </summary>
		private int DataExport()
		{
			// Writes one XML file per record with Due 1 into the master data folder. Each file
			// nests an Aufmass element, then one Paket per header row, then one Pos per position
			// row. The helper methods open these elements and this method closes them.
			string sql;
			XmlTextWriter writer;
			long id_File = 0, id_Paket = 0, id_Block = 0;

			try
			{
				// If the folder cannot be created, the export ends with 1 before any query runs.
				if (!System.IO.Directory.Exists(myGlobals.theApp.STAMMDATEN_FILE_FOLDER))
				{
					System.IO.Directory.CreateDirectory(myGlobals.theApp.STAMMDATEN_FILE_FOLDER);
				}
			}
			catch (Exception ex)
			{
				myGlobals.theApp.WriteToLogFile(this.ToString() + " DataExport 1 ", ex);
				return 1;
			}

			try
			{
				sql = "SELECT * FROM " + m_DS.TableName + " WHERE Due = 1 ORDER BY pk_IDFile ASC";
				m_DS.ExecSql(sql);
				if (m_DS.RecordCount > 0)
				{
					m_DS.MoveFirst();
					while (!m_DS.Eof)
					{
						id_File = (long)m_DS.Load("pk_IDFile").lVal;

						// The file name is the short name, an underscore, the number and ".xml",
						// so "ABC" and 7 give ABC_7.xml; an existing file with that name is
						// replaced.
						writer = new XmlTextWriter(@"" + myGlobals.theApp.STAMMDATEN_FILE_FOLDER + @"\" + 
							m_DS.Load("KundenKuerzel").strVal + "_" +
							m_DS.Load("AufmassNr").lVal.ToString() + ".xml", System.Text.Encoding.UTF8);
						writer.Formatting = Formatting.Indented;
						writer.WriteStartDocument();

                        // This call must come before DataExport_Kopf and DataExport_Pos, because
                        // they repeat the number, short name and customer number it stores in
                        // fields.
                        DataExport_Aufmass(m_DS, writer);
						
                        try
                        {
                            sql = "SELECT * FROM " + myGlobals.theApp.dsKOPF.TableName + " WHERE pk_IDFile = " + id_File.ToString() +
                                " ORDER BY pk_PaketNr, pk_BlockNr ASC";
                            myGlobals.theApp.dsKOPF.ExecSql(sql);
							if (myGlobals.theApp.dsKOPF.RecordCount > 0)
							{
								myGlobals.theApp.dsKOPF.MoveFirst();
								while (!myGlobals.theApp.dsKOPF.Eof)
								{
									id_Paket = (long)myGlobals.theApp.dsKOPF.Load("pk_PaketNr").lVal;
									// An empty block number is treated as 0.
									id_Block = myGlobals.theApp.dsKOPF.Load("pk_BlockNr").IsEmpty ?
										0 : (long)myGlobals.theApp.dsKOPF.Load("pk_BlockNr").lVal;

									DataExport_Kopf(myGlobals.theApp.dsKOPF, writer);
									
									try
									{
										// Block 0 selects every position of the package; any other
										// block number limits the positions to that block.
										if (id_Block == 0)
										{
											sql = "SELECT * FROM " + myGlobals.theApp.dsPOS.TableName +
												" WHERE pk_IDFile = " + id_File.ToString() +
												" AND pk_PaketNr = " + id_Paket.ToString() +
												" ORDER BY Nr ASC";
										}
										else
										{
											sql = "SELECT * FROM " + myGlobals.theApp.dsPOS.TableName +
												" WHERE pk_IDFile = " + id_File.ToString() +
												" AND pk_PaketNr = " + id_Paket.ToString() +
												" AND pk_BlockNr = " + id_Block.ToString() +
												" ORDER BY Nr ASC";
										}
										myGlobals.theApp.dsPOS.ExecSql(sql);
										if (myGlobals.theApp.dsPOS.RecordCount > 0)
										{
											myGlobals.theApp.dsPOS.MoveFirst();
											while (!myGlobals.theApp.dsPOS.Eof)
											{
												DataExport_Pos(myGlobals.theApp.dsPOS, writer);
												// Closes the Pos element that DataExport_Pos leaves
												// open.
												writer.WriteEndElement();
												myGlobals.theApp.dsPOS.MoveNext();
											}
										}
									}
									catch (Exception ex)
									{
										myGlobals.theApp.WriteToLogFile(this.ToString() + " DataExport 2 ", ex);
										// The file stays incomplete; the caller reports code 1
										// and no Due flag is set to 2.
										writer.Close();
										return 1;
									}
									// Closes the Paket element opened by DataExport_Kopf, after
									// all of its positions.
									writer.WriteEndElement();
									myGlobals.theApp.dsKOPF.MoveNext();
								}
							}
                        }
                        catch (Exception ex)
                        {
                            myGlobals.theApp.WriteToLogFile(this.ToString() + " DataExport 3 ", ex);
                            writer.Close();
                            return 1;
                        }
						// Closes the Aufmass element opened by DataExport_Aufmass, then flushes
						// and closes the file before moving to the next marked record.
						writer.WriteEndElement();
						writer.Flush();
						writer.Close();
						m_DS.MoveNext();
					}
					// Reached after the last marked record; the caller changes the Due flags, not
					// this method.
					return 0;
				}
				else
				{
					return 2;
				}
			}
			catch (Exception ex)
			{
				myGlobals.theApp.WriteToLogFile(this.ToString() + " DataExport 4 ", ex);
				return 1;
			}
		}

		/// <summary>
		/// Values of the record being exported, set by DataExport_Aufmass and repeated in every
		/// Paket and Pos element of the same file.
		/// </summary>
		private string m_AufmassNr;
		private string m_KundenKuerzel;
		private string m_KundenNr;

		/// <summary>
		/// Daten für Aufmass exportieren
		/// </summary>
		private void DataExport_Aufmass(DatasetAUFMASS _AUFMASS, XmlTextWriter writer)
		{
			// Opens the Aufmass element and writes the record's fields plus the customer address;
			// the element stays open for the packages. Errors are logged and swallowed, so a file
			// can lack some of these elements while the export continues.
			try
			{
				m_AufmassNr = _AUFMASS.Load("AufmassNr").lVal.ToString();
				m_KundenKuerzel = _AUFMASS.Load("KundenKuerzel").strVal;
				m_KundenNr = _AUFMASS.Load("KundenNr").IsEmpty ? "" : _AUFMASS.Load("KundenNr").lVal.ToString();
				
				writer.WriteStartElement("Aufmass");
				writer.WriteElementString("AufmassNr", null, m_AufmassNr);
				writer.WriteElementString("KundenKuerzel", null, m_KundenKuerzel);
				writer.WriteElementString("KundenNr", null, m_KundenNr);

				Boolean _sucheKunde = false;
				// Scans the customer dataset linearly by short name, ignoring case and surrounding
				// blanks; on a match the cursor stays on that customer for the reads below.
				myGlobals.theApp.dsKUNDE.MoveFirst();
				for (int i = 0; i < myGlobals.theApp.dsKUNDE.RecordCount; i++)
				{
					if (myGlobals.theApp.dsKUNDE.Load("Kuerzel").strVal.ToUpper().Trim() == m_KundenKuerzel.ToUpper().Trim())
					{
						_sucheKunde = true;
						break;
					}
					myGlobals.theApp.dsKUNDE.MoveNext();
				}
				if (_sucheKunde)
				{
					writer.WriteElementString("KundenName1", null, myGlobals.theApp.dsKUNDE.Load("Name1").IsEmpty ? "" : myGlobals.theApp.dsKUNDE.Load("Name1").strVal);
					writer.WriteElementString("KundenName2", null, myGlobals.theApp.dsKUNDE.Load("Name2").IsEmpty ? "" : myGlobals.theApp.dsKUNDE.Load("Name2").strVal);
					writer.WriteElementString("Strasse", null, myGlobals.theApp.dsKUNDE.Load("Strasse").IsEmpty ? "" : myGlobals.theApp.dsKUNDE.Load("Strasse").strVal);
					writer.WriteElementString("Land", null, myGlobals.theApp.dsKUNDE.Load("Land").IsEmpty ? "" : myGlobals.theApp.dsKUNDE.Load("Land").strVal);
					writer.WriteElementString("PLZ", null, myGlobals.theApp.dsKUNDE.Load("PLZ").IsEmpty ? "" : myGlobals.theApp.dsKUNDE.Load("PLZ").strVal);
					writer.WriteElementString("Ort", null, myGlobals.theApp.dsKUNDE.Load("Ort").IsEmpty ? "" : myGlobals.theApp.dsKUNDE.Load("Ort").strVal);
					writer.WriteElementString("TelefonNr", null, myGlobals.theApp.dsKUNDE.Load("TelefonNr").IsEmpty ? "" : myGlobals.theApp.dsKUNDE.Load("TelefonNr").strVal);
					writer.WriteElementString("IDNr", null, myGlobals.theApp.dsKUNDE.Load("UStNr").IsEmpty ? "" : myGlobals.theApp.dsKUNDE.Load("UStNr").strVal);
				}
				else
				{
					// Without a match the same element names are written empty, so every file has
					// the same layout.
					writer.WriteElementString("KundenName1", null, "");
					writer.WriteElementString("KundenName2", null, "");
					writer.WriteElementString("Strasse", null, "");
					writer.WriteElementString("Land", null, "");
					writer.WriteElementString("PLZ", null, "");
					writer.WriteElementString("Ort", null, "");
					writer.WriteElementString("TelefonNr", null, "");
					writer.WriteElementString("IDNr", null, "");
				}
				writer.WriteElementString("Datum", null, _AUFMASS.Load("Datum").IsEmpty ? "" : _AUFMASS.Load("Datum").strVal);
				writer.WriteElementString("VermesserName", null, _AUFMASS.Load("VermesserName").IsEmpty ? "" : _AUFMASS.Load("VermesserName").strVal);
				writer.WriteElementString("AuftragsNr", null, _AUFMASS.Load("AuftragsNr").IsEmpty ? "" : _AUFMASS.Load("AuftragsNr").strVal);
				// The three remark parts are joined without a separator.
				writer.WriteElementString("Bemerkung", null, (_AUFMASS.Load("Bemerkung1").IsEmpty ? "" : _AUFMASS.Load("Bemerkung1").strVal) + 
					(_AUFMASS.Load("Bemerkung2").IsEmpty ? "" : _AUFMASS.Load("Bemerkung2").strVal) + 
					(_AUFMASS.Load("Bemerkung3").IsEmpty ? "" : _AUFMASS.Load("Bemerkung3").strVal));
			}
			catch (Exception ex)
			{
				myGlobals.theApp.WriteToLogFile(this.ToString() + " DataExport_Aufmass ", ex);
			}
		}

		/// <summary>
		/// Package and block of the header row being exported, repeated in each of its Pos
		/// elements.
		/// </summary>
		private string m_PaketNr;
		private string m_BlockNr;

		/// <summary>
		/// Daten für Kopf exportieren
		/// </summary>
		private void DataExport_Kopf(DatasetKOPF _KOPF, XmlTextWriter writer)
		{
			// Opens a Paket element with the package and block as attributes and repeats them as
			// child elements; the caller closes it after the positions. An empty block is written
			// as "0", which matches the 0 that DataExport uses to select positions.
			try
			{
				m_PaketNr = _KOPF.Load("pk_PaketNr").lVal.ToString();
				m_BlockNr = _KOPF.Load("pk_BlockNr").IsEmpty ? "0" : _KOPF.Load("pk_BlockNr").lVal.ToString();
				
				writer.WriteStartElement("Paket");
				writer.WriteAttributeString("PaketNr", null, m_PaketNr);
				writer.WriteAttributeString("BlockNr", null, m_BlockNr);
				
				writer.WriteElementString("AufmassNr", null, m_AufmassNr);
				writer.WriteElementString("KundenKuerzel", null, m_KundenKuerzel);
				writer.WriteElementString("KundenNr", null, m_KundenNr);
				writer.WriteElementString("PaketNr", null, m_PaketNr);
				writer.WriteElementString("BlockNr", null, m_BlockNr);
				writer.WriteElementString("HolzartKuerzel", null, _KOPF.Load("HolzartKuerzel").IsEmpty ? "" : _KOPF.Load("HolzartKuerzel").strVal);
				writer.WriteElementString("HolzsorteKuerzel", null, _KOPF.Load("HolzsorteKuerzel").IsEmpty ? "" : _KOPF.Load("HolzsorteKuerzel").strVal);
				writer.WriteElementString("QualitaetKuerzel", null, _KOPF.Load("QualitaetKuerzel").IsEmpty ? "" : _KOPF.Load("QualitaetKuerzel").strVal);
				writer.WriteElementString("ZusatzKuerzel", null, _KOPF.Load("ZusatzKuerzel").IsEmpty ? "" : _KOPF.Load("ZusatzKuerzel").strVal);
				writer.WriteElementString("Nennstaerke", null, _KOPF.Load("Nennstaerke").IsEmpty ? "" : _KOPF.Load("Nennstaerke").lVal.ToString());
				writer.WriteElementString("Breite", null, _KOPF.Load("Breite").IsEmpty ? "" : _KOPF.Load("Breite").lVal.ToString());
				writer.WriteElementString("PartieNr", null, _KOPF.Load("PartieNr").IsEmpty ? "" : _KOPF.Load("PartieNr").lVal.ToString());
				// The stored capture type number is exported as the text that GetErfassunsartText
				// returns for it.
				writer.WriteElementString("Erfassungsart", null, _KOPF.Load("Erfassungsart").IsEmpty ? "" : myGlobals.theApp.GetErfassunsartText(_KOPF.Load("Erfassungsart").lVal.Value));
			}
			catch (Exception ex)
			{
				myGlobals.theApp.WriteToLogFile(this.ToString() + " DataExport_Kopf ", ex);
			}
		}

		/// <summary>
		/// Daten für Pos exportieren
		/// </summary>
		private void DataExport_Pos(DatasetPOS _POS, XmlTextWriter writer)
		{
			// Opens a Pos element and writes one position, which the caller later closes; stored
			// integers are scaled for output.
			try
			{
				writer.WriteStartElement("Pos");
				writer.WriteAttributeString("Nr", null, _POS.Load("Nr").lVal.ToString());

				writer.WriteElementString("AufmassNr", null, m_AufmassNr);
				writer.WriteElementString("KundenKuerzel", null, m_KundenKuerzel);
				writer.WriteElementString("KundenNr", null, m_KundenNr);
				writer.WriteElementString("PaketNr", null, m_PaketNr);
				writer.WriteElementString("BlockNr", null, m_BlockNr);
				writer.WriteElementString("Nr", null, _POS.Load("Nr").lVal.ToString());
				// Thickness and width are stored in tenths, so 245 becomes "24.5", and Menge is
				// stored in thousandths, so 1250 becomes "1.250". The decimal mark follows the
				// current culture, because String.Format is called without a format provider.
				writer.WriteElementString("Staerke", null, _POS.Load("Staerke").IsEmpty ? "" : String.Format("{0:0.0}",
					(_POS.Load("Staerke").lVal.Value / 10.0f)));
				writer.WriteElementString("Laenge", null, _POS.Load("Laenge").IsEmpty ? "" : _POS.Load("Laenge").lVal.ToString());
				writer.WriteElementString("Breite", null, _POS.Load("Breite").IsEmpty ? "" : String.Format("{0:0.0}",
					(_POS.Load("Breite").lVal.Value / 10.0f)));
				writer.WriteElementString("Querschnitt1", null, _POS.Load("Querschnitt1").IsEmpty ? "" : 
					_POS.Load("Querschnitt1").lVal.ToString());
				writer.WriteElementString("Querschnitt2", null, _POS.Load("Querschnitt2").IsEmpty ? "" : 
					_POS.Load("Querschnitt2").lVal.ToString());
				writer.WriteElementString("Stueck", null, _POS.Load("Stueck").IsEmpty ? "" : _POS.Load("Stueck").lVal.ToString());
				writer.WriteElementString("Menge", null, _POS.Load("Menge").IsEmpty ? "" : String.Format("{0:0.000}",
					(_POS.Load("Menge").lVal.Value / 1000.0f)));
				writer.WriteElementString("Einzelqualitaet", null, _POS.Load("EinzelqualitaetBezeichnung").IsEmpty ? 
					"" : _POS.Load("EinzelqualitaetBezeichnung").strVal);
				// m3 and m2 are converted to double and rounded by the shared helpers.
				writer.WriteElementString("m3", null, _POS.Load("m3").IsEmpty ? "" : myGlobals.GetRoundedStringValueM3(myGlobals.ConvertToDouble(_POS.Load("m3"))));
				writer.WriteElementString("m2", null, _POS.Load("m2").IsEmpty ? "" : myGlobals.GetRoundedStringValueM2(myGlobals.ConvertToDouble(_POS.Load("m2"))));
			}
			catch (Exception ex)
			{
				myGlobals.theApp.WriteToLogFile(this.ToString() + " DataExport_Pos ", ex);
			}
		}

		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetTabKeyboard();
		}

		/// <summary>
		/// Tab 0 shows the list keyboard, tab 1 the parameter/print keyboard, and any other index
		/// the transfer keyboard.
		/// </summary>
		private void SetTabKeyboard()
		{
			if (tabControl1.SelectedIndex == 0)
			{
				SetKeyboard(myKeyboards.keyb_AUFMASSSEL_LISTE);
				return;
			}
			if (tabControl1.SelectedIndex == 1)
			{
				SetKeyboard(myKeyboards.keyb_AUFMASSSEL_PARAMDRUCK);
				return;
			}
			SetKeyboard(myKeyboards.keyb_AUFMASSSEL_DUE);
		}

		/// <summary>
		/// Datensatz in Aufmasstabelle bewegen
		/// </summary>
		/// <param name="IDFile">Kriterium für Suche</param>
		/// <returns>true wenn gefunden</returns>
		private bool MoveToRecord(long IDFile)
		{
			// Walks m_DS from the first record. It returns true with the cursor on the record
			// whose pk_IDFile matches, and false when nothing matches or reading fails.
			try
			{
				m_DS.MoveFirst();
				while (!m_DS.Eof)
				{
					if (m_DS.Load("pk_IDFile").lVal.Value == IDFile)
					{
						return true;
					}
					m_DS.MoveNext();
				}
				return false;
			}
			catch (Exception ex)
			{
				myGlobals.theApp.WriteToLogFile(this.ToString() + " MoveToRecord ", ex);
				return false;
			}
		}

		/// <summary>
		/// Klick auf die Überschrift: Sortierung nach der angeklickten Spalte
		/// </summary>
		private void FormAUFMASSSel_MouseUp(object sender, MouseEventArgs e)
		{
			// An empty sql means the tap hit no column, and the check at the end then skips the
			// reload.
			string sql = "";
			// Only taps within the caption's height and strictly between x 0 and 240 (scaled)
			// count.
			if (e.Y >= lbCaption.Top && e.Y <= lbCaption.Bottom && e.X > coordination_X_Fields[0] * myGlobals.theApp.FormFactor && e.X < coordination_X_Fields[4] * myGlobals.theApp.FormFactor)
			{
				if (e.Y < coordination_Y_Fields[1] * myGlobals.theApp.FormFactor)
				{
					// The strict comparisons leave the exact borders (90, 125 and 200, scaled)
					// unassigned, so a tap there changes nothing; with a factor of 1, a tap at x
					// 100, y 10 sorts by Nr.
					if (e.X < coordination_X_Fields[1] * myGlobals.theApp.FormFactor)
					{
						sql = setSQL((int)sortFields.Aufmass, true);
					}
					if (e.X > coordination_X_Fields[1] * myGlobals.theApp.FormFactor && e.X < coordination_X_Fields[2] * myGlobals.theApp.FormFactor)
					{
						sql = setSQL((int)sortFields.Nr, true);
					}
					if (e.X > coordination_X_Fields[2] * myGlobals.theApp.FormFactor && e.X < coordination_X_Fields[3] * myGlobals.theApp.FormFactor)
					{
						sql = setSQL((int)sortFields.Datum, true);
					}
					if (e.X > coordination_X_Fields[3] * myGlobals.theApp.FormFactor && e.X < coordination_X_Fields[4] * myGlobals.theApp.FormFactor)
					{
						sql = setSQL((int)sortFields.Due, true);
					}
				}
				else
				{
					// Any tap on the second caption line sorts by order number, whatever its x
					// position.
					sql = setSQL((int)sortFields.AuftrNr, true);
				}
			}
			// A query built for a valid column contains " order by " after the table name, so this
			// check passes only when a column was hit.
			if (sql.IndexOf(" order by ") > 0)
			{
				m_DS.ExecSql(sql);
				SetCaption();
				FillListBox();
			}
		}

		/// <summary>
		/// Reihenfolge aus der Registry holen
		/// </summary>
		private void ReadOrderFromRegistry()
		{
			Microsoft.Win32.RegistryKey key = null;

			// Defaults of Datum descending, used when the key is new or its values cannot be read.
			sortField = (int)sortFields.Datum;
			sortOrder = (int)sortOrders.DESC;
			
			try
			{
				// The key is opened writable; a missing key is created and filled with the
				// defaults.
				key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\MobileSchnittholz\\Aufmass", true);
				if (key == null)
				{
					key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\MobileSchnittholz\\Aufmass");
					key.SetValue("sortField", sortField, Microsoft.Win32.RegistryValueKind.DWord);
					key.SetValue("sortOrder", sortOrder, Microsoft.Win32.RegistryValueKind.DWord);
				}
			}
			catch (Exception)
			{
				key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\MobileSchnittholz\\Aufmass");
				key.SetValue("sortField", sortField, Microsoft.Win32.RegistryValueKind.DWord);
				key.SetValue("sortOrder", sortOrder, Microsoft.Win32.RegistryValueKind.DWord);
			}

			try
			{
				// GetValue returns the stored values, or the current defaults when a value is
				// missing; a failed cast restores the defaults.
				sortField = (int)key.GetValue("sortField", sortField);
				sortOrder = (int)key.GetValue("sortOrder", sortOrder);
			}
			catch (Exception)
			{
				sortField = (int)sortFields.Datum;
				sortOrder = (int)sortOrders.DESC;
			}
			key.Close();
		}

		/// <summary>
		/// Reihenfolge in die Registry speichern
		/// </summary>
		private void SetOrderFromRegistry()
		{
			// Saves the current sort under the same key; failures while opening or writing are
			// ignored.
			Microsoft.Win32.RegistryKey key = null;

			try
			{
				key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\MobileSchnittholz\\Aufmass", true);
			}
			catch (Exception)
			{}
			try
			{
				key.SetValue("sortField", sortField, Microsoft.Win32.RegistryValueKind.DWord);
				key.SetValue("sortOrder", sortOrder, Microsoft.Win32.RegistryValueKind.DWord);
			}
			catch (Exception)
			{ }
			key.Close();
		}

		private void btBackup_Click(object sender, EventArgs e)
		{
			// Only an explicit No cancels, and the completion message appears only when MyBackup
			// returns true.
			if (myGlobals.theApp.ShowMessageYesNo("Datensicherung durchführen?") == DialogResult.No)
				return;
			if (myGlobals.theApp.MyBackup())
			{
				myGlobals.theApp.ShowMessageOk("Datensicherung abgeschlossen.");
			}
		}
	}
}
