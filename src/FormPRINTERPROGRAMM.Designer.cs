using System;
using Sense.Forms;
using Sense.Db;

namespace DorvoTec
{
    public partial class FormPRINTERPROGRAMM : FormDb
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.lbEndlospapier = new System.Windows.Forms.Label();
            this.cbEndlospapier = new System.Windows.Forms.CheckBox();
            this.lbAdressdatei = new System.Windows.Forms.Label();
            this.cbAdressdatei = new System.Windows.Forms.CheckBox();
            this.lbDruckform_Paketsumme = new System.Windows.Forms.Label();
            this.lbDruckform_Zusammenstellung = new System.Windows.Forms.Label();
            this.cobDruckform_Paketsumme = new System.Windows.Forms.ComboBox();
            this.cobDruckform_Zusammenstellung = new System.Windows.Forms.ComboBox();
            this.lbBemerkungen = new System.Windows.Forms.Label();
            this.tbBemerkungen1 = new Sense.Db.TextBoxDb();
            this.tbBemerkungen2 = new Sense.Db.TextBoxDb();
            this.tbBemerkungen3 = new Sense.Db.TextBoxDb();
            this.lbKopf1 = new System.Windows.Forms.Label();
            this.tbKopf1_1 = new Sense.Db.TextBoxDb();
            this.tbKopf1_2 = new Sense.Db.TextBoxDb();
            this.tbKopf1_3 = new Sense.Db.TextBoxDb();
            this.lbFuss1 = new System.Windows.Forms.Label();
            this.tbFuss1_1 = new Sense.Db.TextBoxDb();
            this.tbFuss1_2 = new Sense.Db.TextBoxDb();
            this.btkeyb_alpha = new Sense.Forms.ButtonKeyb();
            this.btkeyb_sonder = new Sense.Forms.ButtonKeyb();
            this.tbFuss2_2 = new Sense.Db.TextBoxDb();
            this.tbFuss2_1 = new Sense.Db.TextBoxDb();
            this.lbFuss2 = new System.Windows.Forms.Label();
            this.tbKopf2_3 = new Sense.Db.TextBoxDb();
            this.tbKopf2_2 = new Sense.Db.TextBoxDb();
            this.tbKopf2_1 = new Sense.Db.TextBoxDb();
            this.lbKopf2 = new System.Windows.Forms.Label();
            this.lbAdresseAbZeile = new System.Windows.Forms.Label();
            this.cbAdresseAbZeile = new System.Windows.Forms.ComboBox();
            this.lbListeAbZeile = new System.Windows.Forms.Label();
            this.lbZeilenProSeite = new System.Windows.Forms.Label();
            this.cbListeAbZeile = new System.Windows.Forms.ComboBox();
            this.cb2SeiteAbZeile = new System.Windows.Forms.ComboBox();
            this.lb2SeiteAbZeile = new System.Windows.Forms.Label();
            this.cbZeilenProSeite = new System.Windows.Forms.ComboBox();
            this.lbZusammenstellungSeite = new System.Windows.Forms.Label();
            this.cbZusammenstellungSeite = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btEnter
            // 
            this.btEnter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btEnter.Location = new System.Drawing.Point(0, 0);
            this.btEnter.Size = new System.Drawing.Size(0, 0);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.None;
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(234, 37);
            this.tabControl1.TabIndex = 20;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(0, 0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(234, 14);
            this.tabPage1.Text = "Druckform";
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(0, 0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(226, 11);
            this.tabPage2.Text = "Bem.";
            // 
            // tabPage3
            // 
            this.tabPage3.Location = new System.Drawing.Point(0, 0);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(226, 11);
            this.tabPage3.Text = "Kopf/Fuß1";
            // 
            // tabPage4
            // 
            this.tabPage4.Location = new System.Drawing.Point(0, 0);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(226, 11);
            this.tabPage4.Text = "Kopf/Fuß2";
            // 
            // lbEndlospapier
            // 
            this.lbEndlospapier.Location = new System.Drawing.Point(17, 46);
            this.lbEndlospapier.Name = "lbEndlospapier";
            this.lbEndlospapier.Size = new System.Drawing.Size(89, 20);
            this.lbEndlospapier.Text = "lbEndlospapier";
            // 
            // cbEndlospapier
            // 
            this.cbEndlospapier.Location = new System.Drawing.Point(112, 46);
            this.cbEndlospapier.Name = "cbEndlospapier";
            this.cbEndlospapier.Size = new System.Drawing.Size(33, 20);
            this.cbEndlospapier.TabIndex = 22;
            // 
            // lbAdressdatei
            // 
            this.lbAdressdatei.Location = new System.Drawing.Point(17, 77);
            this.lbAdressdatei.Name = "lbAdressdatei";
            this.lbAdressdatei.Size = new System.Drawing.Size(89, 20);
            this.lbAdressdatei.Text = "lbAdressdatei";
            // 
            // cbAdressdatei
            // 
            this.cbAdressdatei.Location = new System.Drawing.Point(112, 72);
            this.cbAdressdatei.Name = "cbAdressdatei";
            this.cbAdressdatei.Size = new System.Drawing.Size(30, 20);
            this.cbAdressdatei.TabIndex = 24;
            // 
            // lbDruckform_Paketsumme
            // 
            this.lbDruckform_Paketsumme.Location = new System.Drawing.Point(0, 97);
            this.lbDruckform_Paketsumme.Name = "lbDruckform_Paketsumme";
            this.lbDruckform_Paketsumme.Size = new System.Drawing.Size(165, 20);
            this.lbDruckform_Paketsumme.Text = "lbDruckform_Paketsumme";
            // 
            // lbDruckform_Zusammenstellung
            // 
            this.lbDruckform_Zusammenstellung.Location = new System.Drawing.Point(0, 117);
            this.lbDruckform_Zusammenstellung.Name = "lbDruckform_Zusammenstellung";
            this.lbDruckform_Zusammenstellung.Size = new System.Drawing.Size(196, 20);
            this.lbDruckform_Zusammenstellung.Text = "lbDruckform_Zusammenstellung";
            // 
            // cobDruckform_Paketsumme
            // 
            this.cobDruckform_Paketsumme.Location = new System.Drawing.Point(188, 95);
            this.cobDruckform_Paketsumme.Name = "cobDruckform_Paketsumme";
            this.cobDruckform_Paketsumme.Size = new System.Drawing.Size(49, 22);
            this.cobDruckform_Paketsumme.TabIndex = 27;
            // 
            // cobDruckform_Zusammenstellung
            // 
            this.cobDruckform_Zusammenstellung.Location = new System.Drawing.Point(188, 123);
            this.cobDruckform_Zusammenstellung.Name = "cobDruckform_Zusammenstellung";
            this.cobDruckform_Zusammenstellung.Size = new System.Drawing.Size(49, 22);
            this.cobDruckform_Zusammenstellung.TabIndex = 28;
            // 
            // lbBemerkungen
            // 
            this.lbBemerkungen.Location = new System.Drawing.Point(9, 266);
            this.lbBemerkungen.Name = "lbBemerkungen";
            this.lbBemerkungen.Size = new System.Drawing.Size(100, 20);
            this.lbBemerkungen.Text = "lbBemerkungen";
            // 
            // tbBemerkungen1
            // 
            this.tbBemerkungen1.AfterInputField = null;
            this.tbBemerkungen1.Caret = 0;
            this.tbBemerkungen1.DbField = null;
            this.tbBemerkungen1.DecimalPlaces = 0;
            this.tbBemerkungen1.Keyboard = null;
            this.tbBemerkungen1.Label = null;
            this.tbBemerkungen1.Location = new System.Drawing.Point(128, 266);
            this.tbBemerkungen1.Name = "tbBemerkungen1";
            this.tbBemerkungen1.Page = 0;
            this.tbBemerkungen1.Size = new System.Drawing.Size(100, 21);
            this.tbBemerkungen1.TabIndex = 34;
            this.tbBemerkungen1.Text = "tbBemerkungen1";
            this.tbBemerkungen1.ValidateFor = Sense.Forms.ValidationType.None;
            // 
            // tbBemerkungen2
            // 
            this.tbBemerkungen2.AfterInputField = null;
            this.tbBemerkungen2.Caret = 0;
            this.tbBemerkungen2.DbField = null;
            this.tbBemerkungen2.DecimalPlaces = 0;
            this.tbBemerkungen2.Keyboard = null;
            this.tbBemerkungen2.Label = null;
            this.tbBemerkungen2.Location = new System.Drawing.Point(128, 293);
            this.tbBemerkungen2.Name = "tbBemerkungen2";
            this.tbBemerkungen2.Page = 0;
            this.tbBemerkungen2.Size = new System.Drawing.Size(100, 21);
            this.tbBemerkungen2.TabIndex = 35;
            this.tbBemerkungen2.Text = "tbBemerkungen2";
            this.tbBemerkungen2.ValidateFor = Sense.Forms.ValidationType.None;
            // 
            // tbBemerkungen3
            // 
            this.tbBemerkungen3.AfterInputField = null;
            this.tbBemerkungen3.Caret = 0;
            this.tbBemerkungen3.DbField = null;
            this.tbBemerkungen3.DecimalPlaces = 0;
            this.tbBemerkungen3.Keyboard = null;
            this.tbBemerkungen3.Label = null;
            this.tbBemerkungen3.Location = new System.Drawing.Point(128, 320);
            this.tbBemerkungen3.Name = "tbBemerkungen3";
            this.tbBemerkungen3.Page = 0;
            this.tbBemerkungen3.Size = new System.Drawing.Size(100, 21);
            this.tbBemerkungen3.TabIndex = 36;
            this.tbBemerkungen3.Text = "tbBemerkungen3";
            this.tbBemerkungen3.ValidateFor = Sense.Forms.ValidationType.None;
            // 
            // lbKopf1
            // 
            this.lbKopf1.Location = new System.Drawing.Point(20, 351);
            this.lbKopf1.Name = "lbKopf1";
            this.lbKopf1.Size = new System.Drawing.Size(100, 20);
            this.lbKopf1.Text = "lbKopf1";
            // 
            // tbKopf1_1
            // 
            this.tbKopf1_1.AfterInputField = null;
            this.tbKopf1_1.Caret = 0;
            this.tbKopf1_1.DbField = null;
            this.tbKopf1_1.DecimalPlaces = 0;
            this.tbKopf1_1.Keyboard = null;
            this.tbKopf1_1.Label = null;
            this.tbKopf1_1.Location = new System.Drawing.Point(126, 350);
            this.tbKopf1_1.Name = "tbKopf1_1";
            this.tbKopf1_1.Page = 0;
            this.tbKopf1_1.Size = new System.Drawing.Size(100, 21);
            this.tbKopf1_1.TabIndex = 38;
            this.tbKopf1_1.Text = "tbKopf1_1";
            this.tbKopf1_1.ValidateFor = Sense.Forms.ValidationType.None;
            // 
            // tbKopf1_2
            // 
            this.tbKopf1_2.AfterInputField = null;
            this.tbKopf1_2.Caret = 0;
            this.tbKopf1_2.DbField = null;
            this.tbKopf1_2.DecimalPlaces = 0;
            this.tbKopf1_2.Keyboard = null;
            this.tbKopf1_2.Label = null;
            this.tbKopf1_2.Location = new System.Drawing.Point(126, 377);
            this.tbKopf1_2.Name = "tbKopf1_2";
            this.tbKopf1_2.Page = 0;
            this.tbKopf1_2.Size = new System.Drawing.Size(100, 21);
            this.tbKopf1_2.TabIndex = 39;
            this.tbKopf1_2.Text = "tbKopf1_2";
            this.tbKopf1_2.ValidateFor = Sense.Forms.ValidationType.None;
            // 
            // tbKopf1_3
            // 
            this.tbKopf1_3.AfterInputField = null;
            this.tbKopf1_3.Caret = 0;
            this.tbKopf1_3.DbField = null;
            this.tbKopf1_3.DecimalPlaces = 0;
            this.tbKopf1_3.Keyboard = null;
            this.tbKopf1_3.Label = null;
            this.tbKopf1_3.Location = new System.Drawing.Point(126, 404);
            this.tbKopf1_3.Name = "tbKopf1_3";
            this.tbKopf1_3.Page = 0;
            this.tbKopf1_3.Size = new System.Drawing.Size(100, 21);
            this.tbKopf1_3.TabIndex = 40;
            this.tbKopf1_3.Text = "tbKopf1_3";
            this.tbKopf1_3.ValidateFor = Sense.Forms.ValidationType.None;
            // 
            // lbFuss1
            // 
            this.lbFuss1.Location = new System.Drawing.Point(20, 436);
            this.lbFuss1.Name = "lbFuss1";
            this.lbFuss1.Size = new System.Drawing.Size(100, 20);
            this.lbFuss1.Text = "lbFuss1";
            // 
            // tbFuss1_1
            // 
            this.tbFuss1_1.AfterInputField = null;
            this.tbFuss1_1.Caret = 0;
            this.tbFuss1_1.DbField = null;
            this.tbFuss1_1.DecimalPlaces = 0;
            this.tbFuss1_1.Keyboard = null;
            this.tbFuss1_1.Label = null;
            this.tbFuss1_1.Location = new System.Drawing.Point(128, 436);
            this.tbFuss1_1.Name = "tbFuss1_1";
            this.tbFuss1_1.Page = 0;
            this.tbFuss1_1.Size = new System.Drawing.Size(100, 21);
            this.tbFuss1_1.TabIndex = 42;
            this.tbFuss1_1.Text = "tbFuss1_1";
            this.tbFuss1_1.ValidateFor = Sense.Forms.ValidationType.None;
            // 
            // tbFuss1_2
            // 
            this.tbFuss1_2.AfterInputField = null;
            this.tbFuss1_2.Caret = 0;
            this.tbFuss1_2.DbField = null;
            this.tbFuss1_2.DecimalPlaces = 0;
            this.tbFuss1_2.Keyboard = null;
            this.tbFuss1_2.Label = null;
            this.tbFuss1_2.Location = new System.Drawing.Point(128, 463);
            this.tbFuss1_2.Name = "tbFuss1_2";
            this.tbFuss1_2.Page = 0;
            this.tbFuss1_2.Size = new System.Drawing.Size(100, 21);
            this.tbFuss1_2.TabIndex = 43;
            this.tbFuss1_2.Text = "tbFuss1_2";
            this.tbFuss1_2.ValidateFor = Sense.Forms.ValidationType.None;
            // 
            // btkeyb_alpha
            // 
            this.btkeyb_alpha.Location = new System.Drawing.Point(22, 628);
            this.btkeyb_alpha.Name = "btkeyb_alpha";
            this.btkeyb_alpha.Size = new System.Drawing.Size(100, 20);
            this.btkeyb_alpha.TabIndex = 45;
            this.btkeyb_alpha.Text = "keyb_alpha";
            this.btkeyb_alpha.Click += new System.EventHandler(this.btkeyb_alpha_Click);
            // 
            // btkeyb_sonder
            // 
            this.btkeyb_sonder.Location = new System.Drawing.Point(130, 628);
            this.btkeyb_sonder.Name = "btkeyb_sonder";
            this.btkeyb_sonder.Size = new System.Drawing.Size(100, 20);
            this.btkeyb_sonder.TabIndex = 44;
            this.btkeyb_sonder.Text = "keyb_sonder";
            this.btkeyb_sonder.Click += new System.EventHandler(this.btkeyb_sonder_Click);
            // 
            // tbFuss2_2
            // 
            this.tbFuss2_2.AfterInputField = null;
            this.tbFuss2_2.Caret = 0;
            this.tbFuss2_2.DbField = null;
            this.tbFuss2_2.DecimalPlaces = 0;
            this.tbFuss2_2.Keyboard = null;
            this.tbFuss2_2.Label = null;
            this.tbFuss2_2.Location = new System.Drawing.Point(130, 603);
            this.tbFuss2_2.Name = "tbFuss2_2";
            this.tbFuss2_2.Page = 0;
            this.tbFuss2_2.Size = new System.Drawing.Size(100, 21);
            this.tbFuss2_2.TabIndex = 52;
            this.tbFuss2_2.Text = "tbFuss2_2";
            this.tbFuss2_2.ValidateFor = Sense.Forms.ValidationType.None;
            // 
            // tbFuss2_1
            // 
            this.tbFuss2_1.AfterInputField = null;
            this.tbFuss2_1.Caret = 0;
            this.tbFuss2_1.DbField = null;
            this.tbFuss2_1.DecimalPlaces = 0;
            this.tbFuss2_1.Keyboard = null;
            this.tbFuss2_1.Label = null;
            this.tbFuss2_1.Location = new System.Drawing.Point(130, 576);
            this.tbFuss2_1.Name = "tbFuss2_1";
            this.tbFuss2_1.Page = 0;
            this.tbFuss2_1.Size = new System.Drawing.Size(100, 21);
            this.tbFuss2_1.TabIndex = 51;
            this.tbFuss2_1.Text = "tbFuss2_1";
            this.tbFuss2_1.ValidateFor = Sense.Forms.ValidationType.None;
            // 
            // lbFuss2
            // 
            this.lbFuss2.Location = new System.Drawing.Point(22, 576);
            this.lbFuss2.Name = "lbFuss2";
            this.lbFuss2.Size = new System.Drawing.Size(100, 20);
            this.lbFuss2.Text = "lbFuss2";
            // 
            // tbKopf2_3
            // 
            this.tbKopf2_3.AfterInputField = null;
            this.tbKopf2_3.Caret = 0;
            this.tbKopf2_3.DbField = null;
            this.tbKopf2_3.DecimalPlaces = 0;
            this.tbKopf2_3.Keyboard = null;
            this.tbKopf2_3.Label = null;
            this.tbKopf2_3.Location = new System.Drawing.Point(128, 544);
            this.tbKopf2_3.Name = "tbKopf2_3";
            this.tbKopf2_3.Page = 0;
            this.tbKopf2_3.Size = new System.Drawing.Size(100, 21);
            this.tbKopf2_3.TabIndex = 50;
            this.tbKopf2_3.Text = "tbKopf2_3";
            this.tbKopf2_3.ValidateFor = Sense.Forms.ValidationType.None;
            // 
            // tbKopf2_2
            // 
            this.tbKopf2_2.AfterInputField = null;
            this.tbKopf2_2.Caret = 0;
            this.tbKopf2_2.DbField = null;
            this.tbKopf2_2.DecimalPlaces = 0;
            this.tbKopf2_2.Keyboard = null;
            this.tbKopf2_2.Label = null;
            this.tbKopf2_2.Location = new System.Drawing.Point(128, 517);
            this.tbKopf2_2.Name = "tbKopf2_2";
            this.tbKopf2_2.Page = 0;
            this.tbKopf2_2.Size = new System.Drawing.Size(100, 21);
            this.tbKopf2_2.TabIndex = 49;
            this.tbKopf2_2.Text = "tbKopf2_2";
            this.tbKopf2_2.ValidateFor = Sense.Forms.ValidationType.None;
            // 
            // tbKopf2_1
            // 
            this.tbKopf2_1.AfterInputField = null;
            this.tbKopf2_1.Caret = 0;
            this.tbKopf2_1.DbField = null;
            this.tbKopf2_1.DecimalPlaces = 0;
            this.tbKopf2_1.Keyboard = null;
            this.tbKopf2_1.Label = null;
            this.tbKopf2_1.Location = new System.Drawing.Point(128, 490);
            this.tbKopf2_1.Name = "tbKopf2_1";
            this.tbKopf2_1.Page = 0;
            this.tbKopf2_1.Size = new System.Drawing.Size(100, 21);
            this.tbKopf2_1.TabIndex = 48;
            this.tbKopf2_1.Text = "tbKopf2_1";
            this.tbKopf2_1.ValidateFor = Sense.Forms.ValidationType.None;
            // 
            // lbKopf2
            // 
            this.lbKopf2.Location = new System.Drawing.Point(22, 491);
            this.lbKopf2.Name = "lbKopf2";
            this.lbKopf2.Size = new System.Drawing.Size(100, 20);
            this.lbKopf2.Text = "lbKopf2";
            // 
            // lbAdresseAbZeile
            // 
            this.lbAdresseAbZeile.Location = new System.Drawing.Point(11, 186);
            this.lbAdresseAbZeile.Name = "lbAdresseAbZeile";
            this.lbAdresseAbZeile.Size = new System.Drawing.Size(100, 20);
            this.lbAdresseAbZeile.Text = "lbAdresseAbZeile";
            // 
            // cbAdresseAbZeile
            // 
            this.cbAdresseAbZeile.Location = new System.Drawing.Point(101, 179);
            this.cbAdresseAbZeile.Name = "cbAdresseAbZeile";
            this.cbAdresseAbZeile.Size = new System.Drawing.Size(49, 22);
            this.cbAdresseAbZeile.TabIndex = 63;
            // 
            // lbListeAbZeile
            // 
            this.lbListeAbZeile.Location = new System.Drawing.Point(11, 206);
            this.lbListeAbZeile.Name = "lbListeAbZeile";
            this.lbListeAbZeile.Size = new System.Drawing.Size(100, 20);
            this.lbListeAbZeile.Text = "lbListeAbZeile";
            // 
            // lbZeilenProSeite
            // 
            this.lbZeilenProSeite.Location = new System.Drawing.Point(11, 246);
            this.lbZeilenProSeite.Name = "lbZeilenProSeite";
            this.lbZeilenProSeite.Size = new System.Drawing.Size(100, 20);
            this.lbZeilenProSeite.Text = "lbZeilenProSeite";
            // 
            // cbListeAbZeile
            // 
            this.cbListeAbZeile.Location = new System.Drawing.Point(156, 190);
            this.cbListeAbZeile.Name = "cbListeAbZeile";
            this.cbListeAbZeile.Size = new System.Drawing.Size(49, 22);
            this.cbListeAbZeile.TabIndex = 77;
            // 
            // cb2SeiteAbZeile
            // 
            this.cb2SeiteAbZeile.Location = new System.Drawing.Point(101, 209);
            this.cb2SeiteAbZeile.Name = "cb2SeiteAbZeile";
            this.cb2SeiteAbZeile.Size = new System.Drawing.Size(49, 22);
            this.cb2SeiteAbZeile.TabIndex = 78;
            // 
            // lb2SeiteAbZeile
            // 
            this.lb2SeiteAbZeile.Location = new System.Drawing.Point(9, 226);
            this.lb2SeiteAbZeile.Name = "lb2SeiteAbZeile";
            this.lb2SeiteAbZeile.Size = new System.Drawing.Size(100, 20);
            this.lb2SeiteAbZeile.Text = "lb2SeiteAbZeile";
            // 
            // cbZeilenProSeite
            // 
            this.cbZeilenProSeite.Location = new System.Drawing.Point(156, 226);
            this.cbZeilenProSeite.Name = "cbZeilenProSeite";
            this.cbZeilenProSeite.Size = new System.Drawing.Size(49, 22);
            this.cbZeilenProSeite.TabIndex = 93;
            // 
            // lbZusammenstellungSeite
            // 
            this.lbZusammenstellungSeite.Location = new System.Drawing.Point(11, 147);
            this.lbZusammenstellungSeite.Name = "lbZusammenstellungSeite";
            this.lbZusammenstellungSeite.Size = new System.Drawing.Size(154, 20);
            this.lbZusammenstellungSeite.Text = "lbZusammenstellungSeite";
            // 
            // cbZusammenstellungSeite
            // 
            this.cbZusammenstellungSeite.Location = new System.Drawing.Point(156, 147);
            this.cbZusammenstellungSeite.Name = "cbZusammenstellungSeite";
            this.cbZusammenstellungSeite.Size = new System.Drawing.Size(30, 20);
            this.cbZusammenstellungSeite.TabIndex = 108;
            // 
            // FormPRINTERPROGRAMM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 698);
            this.Controls.Add(this.cbZusammenstellungSeite);
            this.Controls.Add(this.lbZusammenstellungSeite);
            this.Controls.Add(this.cbZeilenProSeite);
            this.Controls.Add(this.lb2SeiteAbZeile);
            this.Controls.Add(this.cb2SeiteAbZeile);
            this.Controls.Add(this.cbListeAbZeile);
            this.Controls.Add(this.lbZeilenProSeite);
            this.Controls.Add(this.lbListeAbZeile);
            this.Controls.Add(this.cbAdresseAbZeile);
            this.Controls.Add(this.lbAdresseAbZeile);
            this.Controls.Add(this.tbFuss2_2);
            this.Controls.Add(this.tbFuss2_1);
            this.Controls.Add(this.lbFuss2);
            this.Controls.Add(this.tbKopf2_3);
            this.Controls.Add(this.tbKopf2_2);
            this.Controls.Add(this.tbKopf2_1);
            this.Controls.Add(this.lbKopf2);
            this.Controls.Add(this.btkeyb_alpha);
            this.Controls.Add(this.btkeyb_sonder);
            this.Controls.Add(this.tbFuss1_2);
            this.Controls.Add(this.tbFuss1_1);
            this.Controls.Add(this.lbFuss1);
            this.Controls.Add(this.tbKopf1_3);
            this.Controls.Add(this.tbKopf1_2);
            this.Controls.Add(this.tbKopf1_1);
            this.Controls.Add(this.lbKopf1);
            this.Controls.Add(this.tbBemerkungen3);
            this.Controls.Add(this.tbBemerkungen2);
            this.Controls.Add(this.tbBemerkungen1);
            this.Controls.Add(this.lbBemerkungen);
            this.Controls.Add(this.cobDruckform_Zusammenstellung);
            this.Controls.Add(this.cobDruckform_Paketsumme);
            this.Controls.Add(this.lbDruckform_Zusammenstellung);
            this.Controls.Add(this.lbDruckform_Paketsumme);
            this.Controls.Add(this.cbAdressdatei);
            this.Controls.Add(this.lbAdressdatei);
            this.Controls.Add(this.cbEndlospapier);
            this.Controls.Add(this.lbEndlospapier);
            this.Controls.Add(this.tabControl1);
            this.Name = "FormPRINTERPROGRAMM";
            this.Text = "Mobile - Schnittholz";
            this.Controls.SetChildIndex(this.btEnter, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.lbEndlospapier, 0);
            this.Controls.SetChildIndex(this.cbEndlospapier, 0);
            this.Controls.SetChildIndex(this.lbAdressdatei, 0);
            this.Controls.SetChildIndex(this.cbAdressdatei, 0);
            this.Controls.SetChildIndex(this.lbDruckform_Paketsumme, 0);
            this.Controls.SetChildIndex(this.lbDruckform_Zusammenstellung, 0);
            this.Controls.SetChildIndex(this.cobDruckform_Paketsumme, 0);
            this.Controls.SetChildIndex(this.cobDruckform_Zusammenstellung, 0);
            this.Controls.SetChildIndex(this.lbBemerkungen, 0);
            this.Controls.SetChildIndex(this.tbBemerkungen1, 0);
            this.Controls.SetChildIndex(this.tbBemerkungen2, 0);
            this.Controls.SetChildIndex(this.tbBemerkungen3, 0);
            this.Controls.SetChildIndex(this.lbKopf1, 0);
            this.Controls.SetChildIndex(this.tbKopf1_1, 0);
            this.Controls.SetChildIndex(this.tbKopf1_2, 0);
            this.Controls.SetChildIndex(this.tbKopf1_3, 0);
            this.Controls.SetChildIndex(this.lbFuss1, 0);
            this.Controls.SetChildIndex(this.tbFuss1_1, 0);
            this.Controls.SetChildIndex(this.tbFuss1_2, 0);
            this.Controls.SetChildIndex(this.btkeyb_sonder, 0);
            this.Controls.SetChildIndex(this.btkeyb_alpha, 0);
            this.Controls.SetChildIndex(this.lbKopf2, 0);
            this.Controls.SetChildIndex(this.tbKopf2_1, 0);
            this.Controls.SetChildIndex(this.tbKopf2_2, 0);
            this.Controls.SetChildIndex(this.tbKopf2_3, 0);
            this.Controls.SetChildIndex(this.lbFuss2, 0);
            this.Controls.SetChildIndex(this.tbFuss2_1, 0);
            this.Controls.SetChildIndex(this.tbFuss2_2, 0);
            this.Controls.SetChildIndex(this.lbAdresseAbZeile, 0);
            this.Controls.SetChildIndex(this.cbAdresseAbZeile, 0);
            this.Controls.SetChildIndex(this.lbListeAbZeile, 0);
            this.Controls.SetChildIndex(this.lbZeilenProSeite, 0);
            this.Controls.SetChildIndex(this.cbListeAbZeile, 0);
            this.Controls.SetChildIndex(this.cb2SeiteAbZeile, 0);
            this.Controls.SetChildIndex(this.lb2SeiteAbZeile, 0);
            this.Controls.SetChildIndex(this.cbZeilenProSeite, 0);
            this.Controls.SetChildIndex(this.lbZusammenstellungSeite, 0);
            this.Controls.SetChildIndex(this.cbZusammenstellungSeite, 0);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Label lbEndlospapier;
        private System.Windows.Forms.CheckBox cbEndlospapier;
        private System.Windows.Forms.Label lbAdressdatei;
        private System.Windows.Forms.CheckBox cbAdressdatei;
        private System.Windows.Forms.Label lbDruckform_Paketsumme;
        private System.Windows.Forms.Label lbDruckform_Zusammenstellung;
        private System.Windows.Forms.ComboBox cobDruckform_Paketsumme;
        private System.Windows.Forms.ComboBox cobDruckform_Zusammenstellung;
        private System.Windows.Forms.Label lbBemerkungen;
        private Sense.Db.TextBoxDb tbBemerkungen1;
        private Sense.Db.TextBoxDb tbBemerkungen2;
        private Sense.Db.TextBoxDb tbBemerkungen3;
        private System.Windows.Forms.Label lbKopf1;
        private Sense.Db.TextBoxDb tbKopf1_1;
        private Sense.Db.TextBoxDb tbKopf1_2;
        private Sense.Db.TextBoxDb tbKopf1_3;
        private System.Windows.Forms.Label lbFuss1;
        private Sense.Db.TextBoxDb tbFuss1_1;
        private Sense.Db.TextBoxDb tbFuss1_2;
        private ButtonKeyb btkeyb_alpha;
        private ButtonKeyb btkeyb_sonder;
        private Sense.Db.TextBoxDb tbFuss2_2;
        private Sense.Db.TextBoxDb tbFuss2_1;
        private System.Windows.Forms.Label lbFuss2;
        private Sense.Db.TextBoxDb tbKopf2_3;
        private Sense.Db.TextBoxDb tbKopf2_2;
        private Sense.Db.TextBoxDb tbKopf2_1;
        private System.Windows.Forms.Label lbKopf2;
        private System.Windows.Forms.Label lbAdresseAbZeile;
        private System.Windows.Forms.ComboBox cbAdresseAbZeile;
        private System.Windows.Forms.Label lbListeAbZeile;
        private System.Windows.Forms.Label lbZeilenProSeite;
        private System.Windows.Forms.ComboBox cbListeAbZeile;
        private System.Windows.Forms.ComboBox cb2SeiteAbZeile;
        private System.Windows.Forms.Label lb2SeiteAbZeile;
        private System.Windows.Forms.ComboBox cbZeilenProSeite;
        private System.Windows.Forms.Label lbZusammenstellungSeite;
        private System.Windows.Forms.CheckBox cbZusammenstellungSeite;
    }
}
