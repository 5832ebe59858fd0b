/*
 * A printer settings screen for choosing the printer, its port and its baud rate, and for sending
 * a test page. InitDialog fills the three combo boxes from myGlobals.Printer and preselects the
 * values stored under the _DRUCKER section of the configuration. RTFSelected then shows or hides
 * the port and baud controls to match the chosen printer. Enter saves the three item texts, passes
 * the three selected indexes to SetPrinter and returns to the setup form, while Close returns
 * without saving. The test print button uses the current selections without saving them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sense.Forms;

namespace DorvoTec
{
	public class FormPRINTER : FormKeyb
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lbTitle;
		private Sense.Forms.ButtonKeyb btTestprint;
		private System.Windows.Forms.ComboBox cbPrinter;
		private System.Windows.Forms.Label lbPrinter;
		private System.Windows.Forms.Label lbPort;
		private System.Windows.Forms.ComboBox cbPort;
		private System.Windows.Forms.Label lbBaud;
		private System.Windows.Forms.ComboBox cbBaud;

		public FormPRINTER()
		{
			// InitializeComponent has to run first because it creates the controls. The bounds
			// below then replace the designer positions with a single 240-pixel-wide column.
			InitializeComponent();
			this.lbTitle.Bounds = new Rectangle(0, 0, 240, 20);
			this.lbTitle.Font = myGlobals.myFont;
			// Each label sits directly above its combo box. For example, lbPrinter starts at y 33
			// with height 17, so it ends at y 50, which is where cbPrinter starts.
			this.lbPrinter.Bounds = new Rectangle(5, 33, 70, 17);
			this.cbPrinter.Bounds = new Rectangle(5, 50, 230, 20);
			this.lbPort.Bounds = new Rectangle(5, 78, 230, 17);
			this.cbPort.Bounds = new Rectangle(5, 95, 230, 20);
			this.lbBaud.Bounds = new Rectangle(5, 123, 50, 17);
			this.cbBaud.Bounds = new Rectangle(5, 140, 70, 20);
			this.lbPrinter.Font = myGlobals.myFont;
			this.cbPrinter.Font = myGlobals.myFont;
			this.lbPort.Font = myGlobals.myFont;
			this.cbPort.Font = myGlobals.myFont;
			this.lbBaud.Font = myGlobals.myFont;
			this.cbBaud.Font = myGlobals.myFont;
			this.ActKeyboard = myKeyboards.keyb_PRINTER;
		}

		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it stays null and only the base
			// form's disposal runs.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		private void InitializeComponent()
		{
			this.lbTitle = new System.Windows.Forms.Label();
			this.btTestprint = new Sense.Forms.ButtonKeyb();
			this.cbPrinter = new System.Windows.Forms.ComboBox();
			this.lbPrinter = new System.Windows.Forms.Label();
			this.lbPort = new System.Windows.Forms.Label();
			this.cbPort = new System.Windows.Forms.ComboBox();
			this.lbBaud = new System.Windows.Forms.Label();
			this.cbBaud = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// btEnter
			// 
			this.btEnter.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			this.btEnter.Location = new System.Drawing.Point(0, 0);
			this.btEnter.Size = new System.Drawing.Size(0, 0);
			// 
			// lbTitle
			// 
			this.lbTitle.BackColor = System.Drawing.Color.Black;
			this.lbTitle.ForeColor = System.Drawing.SystemColors.Window;
			this.lbTitle.Location = new System.Drawing.Point(69, 16);
			this.lbTitle.Name = "lbTitle";
			this.lbTitle.Size = new System.Drawing.Size(100, 20);
			this.lbTitle.Text = "lbTitle";
			this.lbTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btTestprint
			// 
			this.btTestprint.Location = new System.Drawing.Point(82, 250);
			this.btTestprint.Name = "btTestprint";
			this.btTestprint.Size = new System.Drawing.Size(72, 20);
			this.btTestprint.TabIndex = 3;
			this.btTestprint.Text = "btTestprint";
			this.btTestprint.Click += new System.EventHandler(this.btTestprint_Click);
			// 
			// cbPrinter
			// 
			this.cbPrinter.Location = new System.Drawing.Point(21, 67);
			this.cbPrinter.Name = "cbPrinter";
			this.cbPrinter.Size = new System.Drawing.Size(100, 22);
			this.cbPrinter.TabIndex = 5;
			this.cbPrinter.SelectedIndexChanged += new System.EventHandler(this.cbPrinter_SelectedIndexChanged);
			// 
			// lbPrinter
			// 
			this.lbPrinter.Location = new System.Drawing.Point(21, 44);
			this.lbPrinter.Name = "lbPrinter";
			this.lbPrinter.Size = new System.Drawing.Size(55, 20);
			this.lbPrinter.Text = "lbPrinter";
			// 
			// lbPort
			// 
			this.lbPort.Location = new System.Drawing.Point(21, 104);
			this.lbPort.Name = "lbPort";
			this.lbPort.Size = new System.Drawing.Size(55, 20);
			this.lbPort.Text = "lbPort";
			// 
			// cbPort
			// 
			this.cbPort.Location = new System.Drawing.Point(82, 102);
			this.cbPort.Name = "cbPort";
			this.cbPort.Size = new System.Drawing.Size(100, 22);
			this.cbPort.TabIndex = 9;
			// 
			// lbBaud
			// 
			this.lbBaud.Location = new System.Drawing.Point(21, 140);
			this.lbBaud.Name = "lbBaud";
			this.lbBaud.Size = new System.Drawing.Size(51, 20);
			this.lbBaud.Text = "lbBaud";
			// 
			// cbBaud
			// 
			this.cbBaud.Location = new System.Drawing.Point(82, 140);
			this.cbBaud.Name = "cbBaud";
			this.cbBaud.Size = new System.Drawing.Size(100, 22);
			this.cbBaud.TabIndex = 11;
			// 
			// FormPRINTER
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.cbBaud);
			this.Controls.Add(this.lbBaud);
			this.Controls.Add(this.cbPort);
			this.Controls.Add(this.lbPort);
			this.Controls.Add(this.lbPrinter);
			this.Controls.Add(this.cbPrinter);
			this.Controls.Add(this.btTestprint);
			this.Controls.Add(this.lbTitle);
			this.Name = "FormPRINTER";
			this.Text = "Mobile - Schnittholz";
			this.Controls.SetChildIndex(this.btEnter, 0);
			this.Controls.SetChildIndex(this.lbTitle, 0);
			this.Controls.SetChildIndex(this.btTestprint, 0);
			this.Controls.SetChildIndex(this.cbPrinter, 0);
			this.Controls.SetChildIndex(this.lbPrinter, 0);
			this.Controls.SetChildIndex(this.lbPort, 0);
			this.Controls.SetChildIndex(this.cbPort, 0);
			this.Controls.SetChildIndex(this.lbBaud, 0);
			this.Controls.SetChildIndex(this.cbBaud, 0);
			this.ResumeLayout(false);

		}
		#endregion

		#region "public overrides.."
        /// <summary>
        /// The combo boxes are filled before the stored values are looked up, because
        /// FindAndSelectItem can only match items that are already in the list. Selecting a printer
        /// raises SelectedIndexChanged, which already calls RTFSelected. The explicit RTFSelected
        /// call at the end also covers the case where no stored printer text matched and the event
        /// never fired.
        /// </summary>
        public override void InitDialog()
        {
			base.InitDialog();
			this.lbTitle.Text = "Drucker";
			this.lbPrinter.Text = "Drucker:";
			this.lbPort.Text = "Schnittstelle:";
			this.lbBaud.Text = "Baud:";

			myGlobals.Printer.FillComboBoxPrinter(this.cbPrinter);
			myGlobals.Printer.FillComboBoxPort(this.cbPort);
			myGlobals.Printer.FillComboBoxBaud(this.cbBaud);
			this.FindAndSelectItem(cbPrinter, myGlobals.Configuration.Read(myConfiguration._DRUCKER, myConfiguration.Drucker));
			this.FindAndSelectItem(cbPort, myGlobals.Configuration.Read(myConfiguration._DRUCKER, myConfiguration.Schnittstelle));
			this.FindAndSelectItem(cbBaud, myGlobals.Configuration.Read(myConfiguration._DRUCKER, myConfiguration.Baud));
			this.RTFSelected();
        }

		public override void btClose_Click(object sender, EventArgs e)
		{
			myGlobals.theApp.SwitchToForm(myGlobals.theApp.formSETUP);
		}
		/// <summary>
		/// The texts are saved before SetPrinter runs, so the new settings are kept even when
		/// SetPrinter throws.
		/// </summary>
		public override void btEnter_Click(object sender, EventArgs e)
		{
			myGlobals.Configuration.Write(myConfiguration._DRUCKER, myConfiguration.Drucker,      this.cbPrinter.GetItemText(this.cbPrinter.SelectedItem));
			myGlobals.Configuration.Write(myConfiguration._DRUCKER, myConfiguration.Schnittstelle, this.cbPort.GetItemText(this.cbPort.SelectedItem));
			myGlobals.Configuration.Write(myConfiguration._DRUCKER, myConfiguration.Baud, this.cbBaud.GetItemText(this.cbBaud.SelectedItem));

			#region "Follow Printsettings, defined in Program"
			// The combo box indexes, not the texts, are passed to the printer. This holds only
			// while the Fill methods list the items in the order SetPrinter expects. int.Parse
			// throws if the lines-per-page setting is missing or not a number; that is logged, and
			// every print sets the printer again.
			try
			{
				myGlobals.Printer.SetPrinter(this.cbPrinter.SelectedIndex, this.cbPort.SelectedIndex, this.cbBaud.SelectedIndex, "Init", int.Parse(myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.ZeilenProSeite)));
			}
			catch (Exception ex)
			{
				myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Click ", ex);
			}
			#endregion

			// The form switches back even after a failure, because the catch above only logs the
			// exception.
			myGlobals.theApp.SwitchToForm(myGlobals.theApp.formSETUP);
		}

        #endregion

        #region "local events"
		/// <summary>
		/// The info text stays on screen until the method ends. A failure hides it and shows an
		/// error message, and success hides it and shows a completion message.
		/// </summary>
		private void btTestprint_Click(object sender, EventArgs e)
		{
			myGlobals.theApp.ShowInfo("Ausdruck läuft...");
			try
			{
				// A bad lines-per-page value ends in the catch below, like any printing failure.
				myGlobals.Printer.SetPrinter(this.cbPrinter.SelectedIndex, this.cbPort.SelectedIndex, this.cbBaud.SelectedIndex, "Testausdruck", int.Parse(myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.ZeilenProSeite)));
				// If PrintStart fails, it has shown the reason and removed the info text itself,
				// and the method returns.
				if (myGlobals.Printer.PrintStart() == false) return;
				#region Drucken
				myGlobals.Printer.PrintStringDouble("Mobile Schnittholzerfassung");
				myGlobals.Printer.PrintLF();
				myGlobals.Printer.PrintLF();
				myGlobals.Printer.PrintStringBold("Version: " + myGlobals.Version);
				myGlobals.Printer.PrintLF();
				// Day and month are padded to two digits and the year to four, so day 5 prints as
				// "05".
				myGlobals.Printer.PrintString("Datum:   " + string.Format("{0:00}.{1:00}.{2:0000}", DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year));
				myGlobals.Printer.PrintLF();
				myGlobals.Printer.PrintString("Uhrzeit: " + DateTime.Now.ToString("HH:mm:ss"));
				myGlobals.Printer.PrintLF();
				myGlobals.Printer.PrintLF();
				// Each group of characters goes on its own line, so the printout shows how the
				// selected printer renders it.
				myGlobals.Printer.PrintString("abcdefghijklmnopqrstuvwxyz");
				myGlobals.Printer.PrintLF();
				myGlobals.Printer.PrintString("ABCDEFGHIJKLMNOPQRSTUVWXYZ");
				myGlobals.Printer.PrintLF();
				myGlobals.Printer.PrintString("0123456789");
				myGlobals.Printer.PrintLF();
				myGlobals.Printer.PrintString("äöüÄÖÜß");
				myGlobals.Printer.PrintLF();
				myGlobals.Printer.PrintString("+-*/@.,:;_!\"%&()?");
				myGlobals.Printer.PrintLF();
				myGlobals.Printer.PrintFF();
				#endregion
				myGlobals.Printer.PrintEnd();
			}
			catch (Exception ex)
			{
				myGlobals.theApp.WriteToLogFile(this.ToString() + " btTestprint_Click ", ex);
				myGlobals.theApp.HideInfo();
				myGlobals.theApp.ShowMessageOk("Fehler beim Ausdruck!","OK");
				return;
			}
			myGlobals.theApp.HideInfo();
			myGlobals.theApp.ShowMessageOk("Ausdruck fertiggestellt.","OK");
		}
		/// <summary>
		/// Searches the items in order and selects the first one whose display text equals strText
		/// exactly and case-sensitively. If nothing matches, the current selection is left as it
		/// is. Any exception is logged and swallowed, so InitDialog carries on with the remaining
		/// boxes.
		/// </summary>
		private void FindAndSelectItem(ComboBox cb, string strText)
		{
			int i;
			try
			{
				if (cb.Items.Count > 0)
				{
					for (i = 0; i < cb.Items.Count; i++)
					{
						if (cb.GetItemText(cb.Items[i]) == strText)
						{
							cb.SelectedItem = cb.Items[i];
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				myGlobals.theApp.WriteToLogFile(this.ToString() + " FindAndSelectItem ", ex);
			}
		}

		#endregion

		/// <summary>
		/// Keeps the port and baud controls in step with each change of printer, including changes
		/// made from code through FindAndSelectItem.
		/// </summary>
		private void cbPrinter_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.RTFSelected();
		}

		/// <summary>
		/// Does nothing while no printer is selected (SelectedIndex is -1).
		/// </summary>
		private void RTFSelected()
		{
			try
			{
				if (this.cbPrinter.SelectedIndex >= 0)
				{
					// Only the first three characters are compared, case-sensitively. An item text
					// starting with "RTF" therefore takes the first branch. Text shorter than
					// three characters makes Substring throw, and the catch logs the exception
					// without changing the controls.
					if (this.cbPrinter.GetItemText(this.cbPrinter.Items[this.cbPrinter.SelectedIndex]).Substring(0, 3) == "RTF") 
					{
						// In this branch lbPort shows the output location instead of a port
						// caption, so the else branch has to restore its caption.
						this.lbPort.Text = "Ausgabe: \"\\My Documents\"";
						this.lbBaud.Hide();
						this.cbPort.Hide();
						this.cbBaud.Hide();
					}
					else
					{
						this.lbPort.Text = "Schnittstelle:";
						this.lbBaud.Show();
						this.cbPort.Show();
						this.cbBaud.Show();
					}
				}
			}
			catch (Exception ex)
			{
				myGlobals.theApp.WriteToLogFile(this.ToString() + " RTFSelected ", ex);
			}

		}
	}
}
