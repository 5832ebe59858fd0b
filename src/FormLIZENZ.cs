/*
 * Lets the user enter and check a license number on a fixed 240-pixel-wide layout, backed by the
 * shared printer dataset. The constructor binds the input box to the dataset's "Bemerkungen1"
 * field. InitDialog refreshes the device number and licensed or demo status each time the dialog
 * is shown, and prefills and locks the box once the device is licensed. btEnter_Click compares the
 * entered value with keys derived from two serial numbers, updates the global license flag and the
 * stored configuration, and returns to the setup form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Sense.Forms;
using Sense.Db;

namespace DorvoTec
{
    public partial class FormLIZENZ : FormDb
    {
        public FormLIZENZ()
        {
            InitializeComponent();

            // The dataset has to be assigned before SetProperties below looks up the
            // "Bemerkungen1" field in it.
            this.Dataset = myGlobals.theApp.dsPRINTERPROGRAMM;

            lbTitle.Bounds = new Rectangle(0, 0, 240, 20);
            lbSeriennummer.Bounds = new Rectangle(5, 30, 230, 40);
            lbLizenznummer.Bounds = new Rectangle(5, 75, 230, 20);
            tbBemerkungen1.Bounds = new Rectangle(5, 95, 230, 20);
            lbLizenz.Bounds = new Rectangle(0, 120, 240, 20);

            lbTitle.Font = myGlobals.myFont;
            lbSeriennummer.Font = myGlobals.myFont;
            lbLizenznummer.Font = myGlobals.myFont;
            lbLizenz.Font = myGlobals.myFont;
            tbBemerkungen1.Font = myGlobals.myFont;

            try 
            {
                // btEnter_Click reads the entry through this dataset field, not through the
                // control's Text.
                tbBemerkungen1.SetProperties(this.Dataset.Field("Bemerkungen1"), (uint)1, myKeyboards.keyb_num, null, null);   

                this.ActKeyboard = this.Keyboard = myKeyboards.keyb_leiste;

                ClearFields();
            }
            catch (Exception exc)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " Konstruktor " , exc);
            }
        }

        public override void InitDialog()
        {
            base.InitDialog();

            ClearFields();

            lbTitle.Text = "Lizenznummer";
            lbSeriennummer.Text = "Gerätenummer:\n" + myGlobals.theApp.GetMySerialNumber(0);
            lbLizenznummer.Text = "Lizenznummer:";
            if (myGlobals.bLicensed)
            {
				lbLizenz.ForeColor = Color.Green;
				lbLizenz.Text = "Vollversion.";
            }
            else
            {
				lbLizenz.ForeColor = Color.Red;
				lbLizenz.Text = "Demoversion !";
            }

            try
            {
                // Moves to the last record and then one step further unless already at Eof. A
                // failure here is only logged, so the dialog still opens.
                this.Dataset.MoveLast();
                if (this.Dataset.Eof == false)
                    this.Dataset.MoveNext();
            }
            catch (Exception e) { myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 1 ", e); }
            if (myGlobals.bLicensed)
            {
                    // When licensed, the stored number is shown and the box is disabled. Otherwise
                    // the box stays open for input.
                    tbBemerkungen1.Text = myGlobals.Configuration.Read( myConfiguration._ALLGEMEIN, myConfiguration.Lizenznummer );
					tbBemerkungen1.Enabled = false;
            }
            else
                tbBemerkungen1.Enabled = true;

            tbBemerkungen1.Focus();
        }

        public override void btClose_Click(object sender, EventArgs e)
        {
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formSETUP);
        }

        public override void btEnter_Click(object sender, EventArgs e)
        {
            try
            {
                this.Focus();

                string key1 = myGlobals.theApp.GetLicenseKey(myGlobals.theApp.GetMySerialNumber(0));
                string key2 = myGlobals.theApp.GetLicenseKey(myGlobals.theApp.GetMySerialNumber(1));

                // Trimmed so that leading or trailing spaces do not fail the comparison.
                string s = this.Dataset.Field("Bemerkungen1").strVal.Trim();

                // A match against the key for either serial number index 0 or index 1 is accepted.
                if (key1 == s || key2 == s)
                {
                    myGlobals.bLicensed = true;
                    myGlobals.Configuration.Write(myConfiguration._ALLGEMEIN, myConfiguration.Lizenznummer, s);
                    myGlobals.theApp.ShowMessageOk("Lizenznummer korrekt.", "OK");
                    myGlobals.theApp.SwitchToForm(myGlobals.theApp.formSETUP); 
                }
                else if (s == "47380")
                {
                    // This fixed value is stored as the license number, but bLicensed is left
                    // unchanged, so InitDialog still reports the demo version.
                    myGlobals.Configuration.Write(myConfiguration._ALLGEMEIN, myConfiguration.Lizenznummer, s);
                    myGlobals.theApp.ShowMessageOk("Demo-Hinweis wird bis Ablauf des Demo-Zeitraumes nicht mehr angezeigt!", "OK");
                    myGlobals.theApp.SwitchToForm(myGlobals.theApp.formSETUP);
                }
                else
                {
                    // A wrong entry clears the flag even if it was set before, and focus returns
                    // to the box for another try.
                    myGlobals.bLicensed = false;
                    myGlobals.theApp.ShowMessageOk("Falsche Lizenznummer!", "OK");
                    tbBemerkungen1.Focus();;
                }
            }
            catch (Exception exc)
            {
                        // Errors are only logged, and the form stays open.
                        myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Click " , exc);
            }
        }

    }
}
