/*
 * Lets the user view and edit printer-related settings that are stored in the configuration
 * section _DRUCKER_PROGRAMM, spread over four tabs: option checkboxes and combo boxes, three
 * remark lines, and two sets of header/footer lines. The constructor lays out, labels and fills
 * the controls and binds the text boxes to fields of the shared dsPRINTERPROGRAMM dataset.
 * InitDialog clears the fields, loads every setting through SetFields and opens the first tab.
 * Switching tabs goes through SetTabKeyboard, which sets the base page and toggles which controls
 * are visible. btEnter_Click writes every control's value back to the configuration and returns to
 * formSETUP, while btClose_Click returns without writing.
 */
using System;
using Sense.Forms;
using Sense.Db;

namespace DorvoTec
{
    public partial class FormPRINTERPROGRAMM : FormDb
    {
        /// <summary>
        /// Builds the form once. Every control is a direct child of the form, not of a tab page, so
        /// the tab control only acts as a header strip and the layout below replaces the designer
        /// positions.
        /// </summary>
        public FormPRINTERPROGRAMM()
            : base()
        {
            // Designer-Unterstützung. Nicht entfernen!
            InitializeComponent();

            // Must come before the SetProperties calls below, because they look up their fields
            // through this.Dataset.
            this.Dataset = myGlobals.theApp.dsPRINTERPROGRAMM;

            // The tab pages stay hidden and the tab control is shrunk to a 240 by 23 strip, so
            // only the tab headers show and the form's own controls fill the area below.
            tabPage1.Hide();
            tabPage2.Hide();
            tabPage3.Hide();
            tabPage4.Hide();
            tabControl1.Bounds = new System.Drawing.Rectangle(0, 0, 240, 23);
            tabControl1.Font = myGlobals.myFont;
            // The option rows are 22 pixels apart starting at y = 25, with labels at x = 5 and
            // inputs at x = 200. The remark, Kopf/Fuss 1 and Kopf/Fuss 2 groups also start at y =
            // 25 and share the same area, so which group appears depends on what each tab makes
            // visible or shows through the base page.
            this.lbEndlospapier.Bounds = new System.Drawing.Rectangle(5, 25, 195, 20);
            this.cbEndlospapier.Bounds = new System.Drawing.Rectangle(200, 25, 20, 20);
            this.lbAdressdatei.Bounds = new System.Drawing.Rectangle(5, 47, 195, 20);
            this.cbAdressdatei.Bounds = new System.Drawing.Rectangle(200, 47, 20, 20);
            this.lbDruckform_Paketsumme.Bounds = new System.Drawing.Rectangle(5, 69, 195, 20);
            this.cobDruckform_Paketsumme.Bounds = new System.Drawing.Rectangle(200, 69, 35, 20);
            this.lbDruckform_Zusammenstellung.Bounds = new System.Drawing.Rectangle(5, 91, 195, 20);
            this.cobDruckform_Zusammenstellung.Bounds = new System.Drawing.Rectangle(200, 91, 35, 20);
            this.lbZusammenstellungSeite.Bounds = new System.Drawing.Rectangle(5, 113, 195, 20);
            this.cbZusammenstellungSeite.Bounds = new System.Drawing.Rectangle(200, 113, 20, 20);
            this.lbZeilenProSeite.Bounds = new System.Drawing.Rectangle(5, 135, 195, 20);
            this.cbZeilenProSeite.Bounds = new System.Drawing.Rectangle(200, 135, 35, 20);
            this.lbAdresseAbZeile.Bounds = new System.Drawing.Rectangle(5, 157, 195, 20);
            this.cbAdresseAbZeile.Bounds = new System.Drawing.Rectangle(200, 157, 35, 20);
            this.lbListeAbZeile.Bounds = new System.Drawing.Rectangle(5, 179, 195, 20);
            this.cbListeAbZeile.Bounds = new System.Drawing.Rectangle(200, 179, 35, 20);
            this.lb2SeiteAbZeile.Bounds = new System.Drawing.Rectangle(5, 201, 195, 20);
            this.cb2SeiteAbZeile.Bounds = new System.Drawing.Rectangle(200, 201, 35, 20);
            this.lbBemerkungen.Bounds = new System.Drawing.Rectangle(5, 25, 100, 20);
            this.tbBemerkungen1.Bounds = new System.Drawing.Rectangle(5, 45, 230, 20);
            this.tbBemerkungen2.Bounds = new System.Drawing.Rectangle(5, 65, 230, 20);
            this.tbBemerkungen3.Bounds = new System.Drawing.Rectangle(5, 85, 230, 20);
            this.lbKopf1.Bounds = new System.Drawing.Rectangle(5, 25, 100, 12);
            this.tbKopf1_1.Bounds = new System.Drawing.Rectangle(5, 37, 230, 19);
            this.tbKopf1_2.Bounds = new System.Drawing.Rectangle(5, 56, 230, 19);
            this.tbKopf1_3.Bounds = new System.Drawing.Rectangle(5, 75, 230, 19);
            this.lbFuss1.Bounds = new System.Drawing.Rectangle(5, 96, 100, 12);
            this.tbFuss1_1.Bounds = new System.Drawing.Rectangle(5, 108, 230, 19);
            this.tbFuss1_2.Bounds = new System.Drawing.Rectangle(5, 127, 230, 19);
            this.lbKopf2.Bounds = new System.Drawing.Rectangle(5, 25, 100, 12);
            this.tbKopf2_1.Bounds = new System.Drawing.Rectangle(5, 37, 230, 19);
            this.tbKopf2_2.Bounds = new System.Drawing.Rectangle(5, 56, 230, 19);
            this.tbKopf2_3.Bounds = new System.Drawing.Rectangle(5, 75, 230, 19);
            this.lbFuss2.Bounds = new System.Drawing.Rectangle(5, 96, 100, 12);
            this.tbFuss2_1.Bounds = new System.Drawing.Rectangle(5, 108, 230, 19);
            this.tbFuss2_2.Bounds = new System.Drawing.Rectangle(5, 127, 230, 19);
            this.lbEndlospapier.Font = myGlobals.myFont;
            this.cbEndlospapier.Font = myGlobals.myFont;
            this.lbAdressdatei.Font = myGlobals.myFont;
            this.cbAdressdatei.Font = myGlobals.myFont;
            this.lbDruckform_Paketsumme.Font = myGlobals.myFont;
            this.cobDruckform_Paketsumme.Font = myGlobals.myFont;
            this.lbDruckform_Zusammenstellung.Font = myGlobals.myFont;
            this.cobDruckform_Zusammenstellung.Font = myGlobals.myFont;
            this.lbZusammenstellungSeite.Font = myGlobals.myFont;
            this.cbZusammenstellungSeite.Font = myGlobals.myFont;
            this.lbZeilenProSeite.Font = myGlobals.myFont;
            this.cbZeilenProSeite.Font = myGlobals.myFont;
            this.lbAdresseAbZeile.Font = myGlobals.myFont;
            this.cbAdresseAbZeile.Font = myGlobals.myFont;
            this.lbListeAbZeile.Font = myGlobals.myFont;
            this.cbListeAbZeile.Font = myGlobals.myFont;
            this.lb2SeiteAbZeile.Font = myGlobals.myFont;
            this.cb2SeiteAbZeile.Font = myGlobals.myFont;
            this.lbBemerkungen.Font = myGlobals.myFont;
            this.tbBemerkungen1.Font = myGlobals.myFont;
            this.tbBemerkungen2.Font = myGlobals.myFont;
            this.tbBemerkungen3.Font = myGlobals.myFont;
            // The header and footer boxes use a smaller bold font (8 pt for boxes, 7 pt for their
            // labels) so that three header lines plus two footer lines fit in rows 19 pixels high.
            System.Drawing.Font f1 = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8, System.Drawing.FontStyle.Bold);
            System.Drawing.Font f2 = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 7, System.Drawing.FontStyle.Bold);
            this.lbKopf1.Font = f2;
            this.tbKopf1_1.Font = f1;
            this.tbKopf1_2.Font = f1;
            this.tbKopf1_3.Font = f1;
            this.lbFuss1.Font = f2;
            this.tbFuss1_1.Font = f1;
            this.tbFuss1_2.Font = f1;
            this.lbKopf2.Font = f2;
            this.tbKopf2_1.Font = f1;
            this.tbKopf2_2.Font = f1;
            this.tbKopf2_3.Font = f1;
            this.lbFuss2.Font = f2;
            this.tbFuss2_1.Font = f1;
            this.tbFuss2_2.Font = f1;
            // The designer texts are placeholders; these are the captions the user sees.
            this.lbEndlospapier.Text = "Endlospapier:";
            this.lbAdressdatei.Text = "Adressdatei drucken:";
            this.lbDruckform_Paketsumme.Text = "Druckform Paketsumme:";
            this.lbDruckform_Zusammenstellung.Text = "Druckform Zusammenst.:";
            this.lbZusammenstellungSeite.Text = "Zusammenst. auf nächste Seite:";
            this.lbZeilenProSeite.Text = "Zeilen pro Seite:";
            this.lbAdresseAbZeile.Text = "Adresse ab Zeile:";
            this.lbListeAbZeile.Text = "Liste ab Zeile:";
            this.lb2SeiteAbZeile.Text = "2. Seite ab Zeile:";
            this.lbBemerkungen.Text = "Bemerkungen:";
            this.lbKopf1.Text = "Kopf 1:";
            this.lbFuss1.Text = "Fuss 1:";
            this.lbKopf2.Text = "Kopf 2:";
            this.lbFuss2.Text = "Fuss 2:";
            // Each combo box is filled with plain number strings, and SetFields and btEnter_Click
            // compare and store exactly these strings. The ranges are 1 to 4 here, 1 to 5 for
            // Zusammenstellung, 1 to 30 for the three start-line boxes and 40 to 80 (41 items) for
            // lines per page.
            cobDruckform_Paketsumme.Items.Clear();
            for (int i = 1; i <= 4; i += 1)
            {
                cobDruckform_Paketsumme.Items.Add(i.ToString());
            }
            cobDruckform_Zusammenstellung.Items.Clear();
            for (int i = 1; i <= 5; i += 1)
            {
                cobDruckform_Zusammenstellung.Items.Add(i.ToString());
            }
            cbAdresseAbZeile.Items.Clear();
            for (int i = 1; i <= 30; i += 1)
            {
                cbAdresseAbZeile.Items.Add(i.ToString());
            }
            cbListeAbZeile.Items.Clear();
            for (int i = 1; i <= 30; i += 1)
            {
                cbListeAbZeile.Items.Add(i.ToString());
            }
            cb2SeiteAbZeile.Items.Clear();
            for (int i = 1; i <= 30; i += 1)
            {
                cb2SeiteAbZeile.Items.Add(i.ToString());
            }
            cbZeilenProSeite.Items.Clear();
            // A stored value outside 40 to 80, such as 35, finds no item here, so
            // FindAndSelectItem leaves the selection as it was.
            for (int i = 40; i <= 80; i += 1)
            {
                cbZeilenProSeite.Items.Add(i.ToString());
            }
            try
            {
                // Binds each text box to its dataset field. The second argument is the page number
                // used by SetTabKeyboard: 2 for the remarks, 4 for Kopf/Fuss 1 and 8 for Kopf/Fuss
                // 2. The label is passed only for the first box of each group, and all boxes start
                // with the alphabetic keyboard.
                this.tbBemerkungen1.SetProperties(this.Dataset.Field("Bemerkungen1"), 2, myKeyboards.keyb_alpha, this.lbBemerkungen, null);
                this.tbBemerkungen2.SetProperties(this.Dataset.Field("Bemerkungen2"), 2, myKeyboards.keyb_alpha, null, null);
                this.tbBemerkungen3.SetProperties(this.Dataset.Field("Bemerkungen3"), 2, myKeyboards.keyb_alpha, null, null);
                this.tbKopf1_1.SetProperties(this.Dataset.Field("Kopf1_1"), 4, myKeyboards.keyb_alpha, this.lbKopf1, null);
                this.tbKopf1_2.SetProperties(this.Dataset.Field("Kopf1_2"), 4, myKeyboards.keyb_alpha, null, null);
                this.tbKopf1_3.SetProperties(this.Dataset.Field("Kopf1_3"), 4, myKeyboards.keyb_alpha, null, null);
                this.tbFuss1_1.SetProperties(this.Dataset.Field("Fuss1_1"), 4, myKeyboards.keyb_alpha, this.lbFuss1, null);
                this.tbFuss1_2.SetProperties(this.Dataset.Field("Fuss1_2"), 4, myKeyboards.keyb_alpha, null, null);
                this.tbKopf2_1.SetProperties(this.Dataset.Field("Kopf2_1"), 8, myKeyboards.keyb_alpha, this.lbKopf2, null);
                this.tbKopf2_2.SetProperties(this.Dataset.Field("Kopf2_2"), 8, myKeyboards.keyb_alpha, null, null);
                this.tbKopf2_3.SetProperties(this.Dataset.Field("Kopf2_3"), 8, myKeyboards.keyb_alpha, null, null);
                this.tbFuss2_1.SetProperties(this.Dataset.Field("Fuss2_1"), 8, myKeyboards.keyb_alpha, this.lbFuss2, null);
                this.tbFuss2_2.SetProperties(this.Dataset.Field("Fuss2_2"), 8, myKeyboards.keyb_alpha, null, null);
                // The form starts with the keyb_leiste keyboard, which is also the one
                // SetTabKeyboard selects for the first tab.
                this.ActKeyboard = this.Keyboard = myKeyboards.keyb_leiste;
                // If any step in this block throws, the remaining bindings are skipped and only a
                // log entry is written. Text boxes left unbound keep a null DbField, and SetFields
                // would then fail on them.
                this.ClearFields();
            }
            catch (Exception e)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " Konstruktor ", e);
            }
        }



        /// <summary>
        /// Runs each time the form is opened. Clearing comes before SetFields so that the loaded
        /// configuration values are not wiped afterwards. Controls are hidden first and then shown
        /// again for the first tab through SetTabKeyboard.
        /// </summary>
        public override void InitDialog()
        {
            base.InitDialog();
            ClearFields();
            HideControls();

            try
            {
                // Moves the dataset to its last record and then one step further when it is not
                // yet at the end, leaving the cursor past the last record. A failure is logged,
                // and loading the fields still goes ahead.
                base.Dataset.MoveLast();

                if (!base.Dataset.Eof)
                    base.Dataset.MoveNext();

            }
            catch (Exception E)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 1 ", E);
            }


            SetFields();

            // Setting SelectedIndex to 0 raises SelectedIndexChanged only when the index actually
            // changes, so SetTabKeyboard is also called directly to make sure the first tab is
            // always set up.
            this.tabControl1.SelectedIndex = 0;
            SetTabKeyboard();
            // SetTabKeyboard never makes the Endlospapier row visible, so it stays hidden here.
            // Its checkbox still holds the value loaded by SetFields, and btEnter_Click writes
            // that value back.
            this.lbEndlospapier.Visible = false;
            this.cbEndlospapier.Visible = false;
        }

        /// <summary>
        /// Leaves without saving: the configuration keeps its old values, and the edits on screen
        /// are dropped the next time InitDialog runs SetFields.
        /// </summary>
        public override void btClose_Click(System.Object sender, System.EventArgs e)
        {
            {
                myGlobals.theApp.SwitchToForm(myGlobals.theApp.formSETUP);
            }
        }

        /// <summary>
        /// Saves every control to the _DRUCKER_PROGRAMM section, checkboxes as "J" or "N" and combo
        /// boxes as their displayed text, then returns to formSETUP. If a write throws, the rest of
        /// the writes are skipped and the error is logged, but the form switch still happens.
        /// </summary>
        public override void btEnter_Click(System.Object sender, System.EventArgs e)
        {
            //['Eintragen in die Konfigurations Datei
            try
            {
                // Only CheckState.Checked gives "J". An unchecked or indeterminate box gives "N",
                // which matches SetFields, where anything other than "J" reads back as unchecked.
                if (this.cbEndlospapier.CheckState == System.Windows.Forms.CheckState.Checked)
                    myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Endlospapier, "J");
                else
                    myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Endlospapier, "N");

                if (this.cbAdressdatei.CheckState == System.Windows.Forms.CheckState.Checked)
                    myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Adressdatei, "J");
                else
                    myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Adressdatei, "N");

                // GetItemText returns the same text that FindAndSelectItem compares against, so,
                // for example, selecting the item "3" stores "3" and reselects it on the next
                // load.
                myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Druckform_Paketsumme, this.cobDruckform_Paketsumme.GetItemText(this.cobDruckform_Paketsumme.SelectedItem));
                myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Druckform_Zusammenstellung, this.cobDruckform_Zusammenstellung.GetItemText(this.cobDruckform_Zusammenstellung.SelectedItem));

                if (this.cbZusammenstellungSeite.CheckState == System.Windows.Forms.CheckState.Checked)
                    myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.ZusammenstellungSeite, "J");
                else
                    myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.ZusammenstellungSeite, "N");

                myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.ZeilenProSeite, this.cbZeilenProSeite.GetItemText(this.cbZeilenProSeite.SelectedItem));
                myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.AdresseAbZeile, this.cbAdresseAbZeile.GetItemText(this.cbAdresseAbZeile.SelectedItem));
                myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.ListeAbZeile, this.cbListeAbZeile.GetItemText(this.cbListeAbZeile.SelectedItem));
                myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Seite2AbZeile, this.cb2SeiteAbZeile.GetItemText(this.cb2SeiteAbZeile.SelectedItem));

                // The remark and header/footer lines are saved straight from the text boxes' Text,
                // not from the dataset fields that SetFields filled.
                myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Bemerkungen1, this.tbBemerkungen1.Text);
                myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Bemerkungen2, this.tbBemerkungen2.Text);
                myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Bemerkungen3, this.tbBemerkungen3.Text);

                myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf1_1, this.tbKopf1_1.Text);
                myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf1_2, this.tbKopf1_2.Text);
                myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf1_3, this.tbKopf1_3.Text);

                myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Fuss1_1, this.tbFuss1_1.Text);
                myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Fuss1_2, this.tbFuss1_2.Text);

                myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf2_1, this.tbKopf2_1.Text);
                myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf2_2, this.tbKopf2_2.Text);
                myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf2_3, this.tbKopf2_3.Text);

                myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Fuss2_1, this.tbFuss2_1.Text);
                myGlobals.Configuration.Write(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Fuss2_2, this.tbFuss2_2.Text);

            }
            catch (Exception E)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Click ", E);
            }
            myGlobals.theApp.SwitchToForm(myGlobals.theApp.formSETUP);
        }

        /// <summary>
        /// Loads every setting from the configuration into the controls. Checkboxes become checked
        /// only when the stored value is exactly "J", so a missing or empty value gives unchecked.
        /// Combo boxes are matched by their text. Text values go through the bound dataset field
        /// first. One failing step skips all later fields and is logged.
        /// </summary>
        private void SetFields()
        {
            //Auf die Felder schreiben
            try
            {
                if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Endlospapier) == "J")
                    this.cbEndlospapier.CheckState = System.Windows.Forms.CheckState.Checked;
                else
                    this.cbEndlospapier.CheckState = System.Windows.Forms.CheckState.Unchecked;

                if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Adressdatei) == "J")
                    this.cbAdressdatei.CheckState = System.Windows.Forms.CheckState.Checked;
                else
                    this.cbAdressdatei.CheckState = System.Windows.Forms.CheckState.Unchecked;


                // The value read from the configuration is matched against the item texts filled
                // in by the constructor.
                FindAndSelectItem(this.cobDruckform_Paketsumme, myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Druckform_Paketsumme));
                FindAndSelectItem(this.cobDruckform_Zusammenstellung, myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Druckform_Zusammenstellung));

                if (myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.ZusammenstellungSeite) == "J")
                    this.cbZusammenstellungSeite.CheckState = System.Windows.Forms.CheckState.Checked;
                else
                    this.cbZusammenstellungSeite.CheckState = System.Windows.Forms.CheckState.Unchecked;

                FindAndSelectItem(this.cbZeilenProSeite, myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.ZeilenProSeite));
                FindAndSelectItem(this.cbAdresseAbZeile, myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.AdresseAbZeile));
                FindAndSelectItem(this.cbListeAbZeile, myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.ListeAbZeile));
                FindAndSelectItem(this.cb2SeiteAbZeile, myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Seite2AbZeile));



                // The value is stored in the bound dataset field first, and the text box then
                // shows what the field returns. This keeps the field and the box in step. It
                // depends on SetProperties having set DbField, otherwise DbField.Name throws.
                base.Field(this.tbBemerkungen1.DbField.Name).strVal = myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Bemerkungen1);
                this.tbBemerkungen1.Text = base.Field(this.tbBemerkungen1.DbField.Name).strVal;

                base.Field(this.tbBemerkungen2.DbField.Name).strVal = myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Bemerkungen2);
                this.tbBemerkungen2.Text = base.Field(this.tbBemerkungen2.DbField.Name).strVal;

                base.Field(this.tbBemerkungen3.DbField.Name).strVal = myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Bemerkungen3);
                this.tbBemerkungen3.Text = base.Field(this.tbBemerkungen3.DbField.Name).strVal;


                base.Field(this.tbKopf1_1.DbField.Name).strVal = myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf1_1);
                this.tbKopf1_1.Text = base.Field(this.tbKopf1_1.DbField.Name).strVal;

                base.Field(this.tbKopf1_2.DbField.Name).strVal = myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf1_2);
                this.tbKopf1_2.Text = base.Field(this.tbKopf1_2.DbField.Name).strVal;

                base.Field(this.tbKopf1_3.DbField.Name).strVal = myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf1_3);
                this.tbKopf1_3.Text = base.Field(this.tbKopf1_3.DbField.Name).strVal;


                base.Field(this.tbFuss1_1.DbField.Name).strVal = myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Fuss1_1);
                this.tbFuss1_1.Text = base.Field(this.tbFuss1_1.DbField.Name).strVal;

                base.Field(this.tbFuss1_2.DbField.Name).strVal = myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Fuss1_2);
                this.tbFuss1_2.Text = base.Field(this.tbFuss1_2.DbField.Name).strVal;


                base.Field(this.tbKopf2_1.DbField.Name).strVal = myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf2_1);
                this.tbKopf2_1.Text = base.Field(this.tbKopf2_1.DbField.Name).strVal;

                base.Field(this.tbKopf2_2.DbField.Name).strVal = myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf2_2);
                this.tbKopf2_2.Text = base.Field(this.tbKopf2_2.DbField.Name).strVal;

                base.Field(this.tbKopf2_3.DbField.Name).strVal = myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Kopf2_3);
                this.tbKopf2_3.Text = base.Field(this.tbKopf2_3.DbField.Name).strVal;

                base.Field(this.tbFuss2_1.DbField.Name).strVal = myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Fuss2_1);
                this.tbFuss2_1.Text = base.Field(this.tbFuss2_1.DbField.Name).strVal;

                base.Field(this.tbFuss2_2.DbField.Name).strVal = myGlobals.Configuration.Read(myConfiguration._DRUCKER_PROGRAMM, myConfiguration.Fuss2_2);
                this.tbFuss2_2.Text = base.Field(this.tbFuss2_2.DbField.Name).strVal;

            }
            catch (Exception E)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " SetFields ", E);
            }
        }

        /// <summary>
        /// Selects the first item whose displayed text equals strText exactly, which is a
        /// case-sensitive ordinal comparison. With no match, or an empty list, the current
        /// selection stays unchanged rather than being cleared. Errors are logged and not passed
        /// on.
        /// </summary>
        private void FindAndSelectItem(System.Windows.Forms.ComboBox cb, string strText)
        {
            int i = 0;

            try
            {
                if (cb.Items.Count > 0)
                {
                    for (i = 0; i < cb.Items.Count; i += 1)
                    {
                        if (cb.GetItemText(cb.Items[i]) == strText)
                        {
                            cb.SelectedItem = cb.Items[i];
                            break;
                        }
                    }
                }
            }
            catch (Exception E)
            {
                myGlobals.theApp.WriteToLogFile(this.ToString() + " FindAndSelectItem ", E);
            }
        }

        /// <summary>
        /// Hides every option row of the first tab. InitDialog calls this before SetTabKeyboard
        /// shows the rows again, except for Endlospapier.
        /// </summary>
        private void HideControls()
        {
            this.lbEndlospapier.Visible = false;
            this.cbEndlospapier.Visible = false;
            this.lbAdressdatei.Visible = false;
            this.cbAdressdatei.Visible = false;
            this.lbDruckform_Paketsumme.Visible = false;
            this.cobDruckform_Paketsumme.Visible = false;
            this.lbDruckform_Zusammenstellung.Visible = false;
            this.cobDruckform_Zusammenstellung.Visible = false;
            this.lbZusammenstellungSeite.Visible = false;
            this.cbZusammenstellungSeite.Visible = false;
            this.lbAdresseAbZeile.Visible = false;
            this.cbAdresseAbZeile.Visible = false;
            this.lbListeAbZeile.Visible = false;
            this.cbListeAbZeile.Visible = false;
            this.lb2SeiteAbZeile.Visible = false;
            this.cb2SeiteAbZeile.Visible = false;
            this.lbZeilenProSeite.Visible = false;
            this.cbZeilenProSeite.Visible = false;
        }

        /// <summary>
        /// The number keyboard is offered only while one of the thirteen text boxes has focus. When
        /// a checkbox or combo box has focus, the click has no effect.
        /// </summary>
        public override void bt123_Click(System.Object sender, System.EventArgs e)
        {
            if (this.tbBemerkungen1.Focused || this.tbBemerkungen2.Focused || this.tbBemerkungen3.Focused||
                this.tbKopf1_1.Focused || this.tbKopf1_2.Focused || this.tbKopf1_3.Focused || this.tbFuss1_1.Focused || this.tbFuss1_2.Focused|| 
                this.tbKopf2_1.Focused || this.tbKopf2_2.Focused || this.tbKopf2_3.Focused || this.tbFuss2_1.Focused || this.tbFuss2_2.Focused)
            {
                SetKeyboard(myKeyboards.keyb_num);
            }
        }

        /// <summary>
        /// Same focus rule as bt123_Click: the alphabetic keyboard is switched in only for the text
        /// boxes.
        /// </summary>
        private void btkeyb_alpha_Click(object sender, System.EventArgs e)
        {
            if (this.tbBemerkungen1.Focused || this.tbBemerkungen2.Focused || this.tbBemerkungen3.Focused||
                this.tbKopf1_1.Focused || this.tbKopf1_2.Focused || this.tbKopf1_3.Focused || this.tbFuss1_1.Focused || this.tbFuss1_2.Focused||
                this.tbKopf2_1.Focused || this.tbKopf2_2.Focused || this.tbKopf2_3.Focused || this.tbFuss2_1.Focused || this.tbFuss2_2.Focused)
                SetKeyboard(myKeyboards.keyb_alpha);
        }

        /// <summary>
        /// Same focus rule: the special-character keyboard is switched in only for the text boxes.
        /// </summary>
        private void btkeyb_sonder_Click(System.Object sender, System.EventArgs e)
        {
            if (this.tbBemerkungen1.Focused || this.tbBemerkungen2.Focused || this.tbBemerkungen3.Focused||
                this.tbKopf1_1.Focused || this.tbKopf1_2.Focused || this.tbKopf1_3.Focused || this.tbFuss1_1.Focused || this.tbFuss1_2.Focused||
                this.tbKopf2_1.Focused || this.tbKopf2_2.Focused || this.tbKopf2_3.Focused || this.tbFuss2_1.Focused || this.tbFuss2_2.Focused)
                SetKeyboard(myKeyboards.keyb_sonder);
        }

        /// <summary>
        /// Tab changes go through the same setup that InitDialog uses for the first tab.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            SetTabKeyboard();
        }

        /// <summary>
        /// Sets up the selected tab. It sets base.Page to the value given to that tab's text boxes
        /// in SetProperties (1, 2, 4 or 8), runs ShowPage, and then shows or hides the option rows.
        /// Only the first tab changes the keyboard. Index 3, and any other index including -1,
        /// falls through to the last branch.
        /// </summary>
        private void SetTabKeyboard()
        {
            if (this.tabControl1.SelectedIndex == 0)
            {
                try
                {
                    // Page 1 is not the page argument of any text box, so none of the bound boxes
                    // share this page value.
                    base.Page = 1;
                    base.ShowPage();
                    base.SetKeyboard(myKeyboards.keyb_leiste);
                }
                catch (Exception E)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetTabKeyboard 1 ", E);
                }

                // Makes the option rows visible again, except the Endlospapier row, which stays
                // hidden.
                this.lbAdressdatei.Visible = true;
                this.cbAdressdatei.Visible = true;
                this.lbDruckform_Paketsumme.Visible = true;
                this.cobDruckform_Paketsumme.Visible = true;
                this.lbDruckform_Zusammenstellung.Visible = true;
                this.cobDruckform_Zusammenstellung.Visible = true;
                this.lbZusammenstellungSeite.Visible = true;
                this.cbZusammenstellungSeite.Visible = true;
                this.lbAdresseAbZeile.Visible = true;
                this.cbAdresseAbZeile.Visible = true;
                this.lbListeAbZeile.Visible = true;
                this.cbListeAbZeile.Visible = true;
                this.lb2SeiteAbZeile.Visible = true;
                this.cb2SeiteAbZeile.Visible = true;
                this.lbZeilenProSeite.Visible = true;
                this.cbZeilenProSeite.Visible = true;

                // Focus goes to the first visible option, and Refresh repaints so the newly shown
                // controls appear at once.
                this.cbAdressdatei.Focus();
                this.Refresh();

            }
            else if (this.tabControl1.SelectedIndex == 1)
            {
                try
                {
                    // Page 2 is the value given to the three remark boxes.
                    base.Page = 2;
                    base.ShowPage();
                }
                catch (Exception E)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetTabKeyboard 2 ", E);
                }
                // Hides the option rows, which share the screen area with the remark boxes.
                this.lbEndlospapier.Visible = false;
                this.cbEndlospapier.Visible = false;
                this.lbAdressdatei.Visible = false;
                this.cbAdressdatei.Visible = false;
                this.lbDruckform_Paketsumme.Visible = false;
                this.cobDruckform_Paketsumme.Visible = false;
                this.lbDruckform_Zusammenstellung.Visible = false;
                this.cobDruckform_Zusammenstellung.Visible = false;
                this.lbZusammenstellungSeite.Visible = false;
                this.cbZusammenstellungSeite.Visible = false;
                this.lbAdresseAbZeile.Visible = false;
                this.cbAdresseAbZeile.Visible = false;
                this.lbListeAbZeile.Visible = false;
                this.cbListeAbZeile.Visible = false;
                this.lb2SeiteAbZeile.Visible = false;
                this.cb2SeiteAbZeile.Visible = false;
                this.lbZeilenProSeite.Visible = false;
                this.cbZeilenProSeite.Visible = false;

                // Focus goes to the first remark line, so the keyboard buttons' focus check passes
                // straight away.
                this.tbBemerkungen1.Focus();
            }
            else if (this.tabControl1.SelectedIndex == 2)
            {
                try
                {
                    // Page 4 is the value given to the Kopf 1 and Fuss 1 boxes.
                    base.Page = 4;
                    base.ShowPage();
                }
                catch (Exception E)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetTabKeyboard 3 ", E);
                }

                this.lbEndlospapier.Visible = false;
                this.cbEndlospapier.Visible = false;
                this.lbAdressdatei.Visible = false;
                this.cbAdressdatei.Visible = false;
                this.lbDruckform_Paketsumme.Visible = false;
                this.cobDruckform_Paketsumme.Visible = false;
                this.lbDruckform_Zusammenstellung.Visible = false;
                this.cobDruckform_Zusammenstellung.Visible = false;
                this.lbZusammenstellungSeite.Visible = false;
                this.cbZusammenstellungSeite.Visible = false;
                this.lbAdresseAbZeile.Visible = false;
                this.cbAdresseAbZeile.Visible = false;
                this.lbListeAbZeile.Visible = false;
                this.cbListeAbZeile.Visible = false;
                this.lb2SeiteAbZeile.Visible = false;
                this.cb2SeiteAbZeile.Visible = false;
                this.lbZeilenProSeite.Visible = false;
                this.cbZeilenProSeite.Visible = false;

                // Focus goes to the first header line of set 1.
                this.tbKopf1_1.Focus();
            }
            else
            {
                try
                {
                    // Page 8 is the value given to the Kopf 2 and Fuss 2 boxes.
                    base.Page = 8;
                    base.ShowPage();
                }
                catch (Exception E)
                {
                    myGlobals.theApp.WriteToLogFile(this.ToString() + " SetTabKeyboard 4 ", E);
                }

                this.lbEndlospapier.Visible = false;
                this.cbEndlospapier.Visible = false;
                this.lbAdressdatei.Visible = false;
                this.cbAdressdatei.Visible = false;
                this.lbDruckform_Paketsumme.Visible = false;
                this.cobDruckform_Paketsumme.Visible = false;
                this.lbDruckform_Zusammenstellung.Visible = false;
                this.cobDruckform_Zusammenstellung.Visible = false;
                this.lbZusammenstellungSeite.Visible = false;
                this.cbZusammenstellungSeite.Visible = false;
                this.lbAdresseAbZeile.Visible = false;
                this.cbAdresseAbZeile.Visible = false;
                this.lbListeAbZeile.Visible = false;
                this.cbListeAbZeile.Visible = false;
                this.lb2SeiteAbZeile.Visible = false;
                this.cb2SeiteAbZeile.Visible = false;
                this.lbZeilenProSeite.Visible = false;
                this.cbZeilenProSeite.Visible = false;

                // Focus goes to the first header line of set 2.
                this.tbKopf2_1.Focus();
            }
        }
    }
}
