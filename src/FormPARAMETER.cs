/*
 * Lets the user view and edit the settings record for the current myGlobals.pk_IDFile on a two-tab
 * screen, and saves it when Enter is pressed. InitDialog builds the title from the AUFMASS row and
 * counts KOPF rows to decide whether editing is allowed. It then loads the parameters into the
 * bound dataset and copies them into the controls with SetFields; btEnter_Click copies them back
 * with SetDBFields and saves. Yes/no settings are stored as "J"/"N" strings, and each combo box
 * maps its item index to a fixed code. The tabs only act as headers: SetTabKeyboard shows one
 * tab's controls and hides the other's, all of which sit directly on the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO.Ports;

using Sense.Db;
using Sense.Forms;






namespace DorvoTec
{
/// <summary>
/// Settings form built on FormDb; its Dataset is the application-wide myGlobals.theApp.dsPARAMETER,
/// so every field read or write here works on that shared dataset.
/// </summary>
public class FormPARAMETER : FormDb
{
	private System.Windows.Forms.Label lbTitle;
	private System.Windows.Forms.TabPage tabPage2;
	private System.Windows.Forms.TabPage tabPage1;
	/// <summary>
	/// Only the header strip of this control is shown (height 23 in the constructor); the setting
	/// rows are not placed on its pages.
	/// </summary>
	private System.Windows.Forms.TabControl tabControl1;
	private System.Windows.Forms.CheckBox cbNennstaerke;
	private System.Windows.Forms.ComboBox cobBreiteLaenge;
	private System.Windows.Forms.Label lbNennstaerke;
	private System.Windows.Forms.Label lbBreiteLaenge;
	private System.Windows.Forms.Label lbBreiteDezimal;
	private System.Windows.Forms.CheckBox cbBreiteDezimal;
	private System.Windows.Forms.Label lbQualitaetEinzel;
	private System.Windows.Forms.CheckBox cbQualitaetEinzel;
	private System.Windows.Forms.Label lbQualitaetUmbenennen;
	private System.Windows.Forms.CheckBox cbQualitaetUmbenennen;
	private System.Windows.Forms.Label lbStaerkeLaenge;
	private System.Windows.Forms.ComboBox cobStaerkeLaenge;
	private System.Windows.Forms.Label lbStaerkeEingabe;
	private System.Windows.Forms.CheckBox cbStaerkeEingabe;
	private System.Windows.Forms.Label lbLaengeCursor;
	private System.Windows.Forms.CheckBox cbLaengeCursor;
	private System.Windows.Forms.Label lbLaengeVorbelegung;
	private System.Windows.Forms.CheckBox cbLaengeVorbelegung;
	private System.Windows.Forms.Label lbBlockNrDruck;
	private System.Windows.Forms.ComboBox cobBlockNrDruck;
	private System.Windows.Forms.Label lbBlockDruck;
	private System.Windows.Forms.ComboBox cobBlockDruck;
	private System.Windows.Forms.Label lbPartieNr;
	private System.Windows.Forms.CheckBox cbPartieNr;
	/// <summary>
	/// The only data-bound input on the form, bound to the LieferscheinNr field in the constructor;
	/// the other controls are copied to and from the dataset by hand in SetFields and SetDBFields.
	/// </summary>
	private Sense.Db.TextBoxDb tbLieferscheinNr;
	private System.Windows.Forms.Label lbLieferscheinNr;

	/// <summary>
	/// True only when no KOPF rows exist for the current pk_IDFile, or false if that check fails;
	/// it is recomputed on every InitDialog and gates enabling, saving and the lock notice.
	/// </summary>
	private bool m_bSaveDS = false;
	/// <summary>
	/// One-shot trigger for the "parameters locked" message, started by InitDialog only when
	/// m_bSaveDS is false.
	/// </summary>
	private System.Windows.Forms.Timer timer1;
	private System.ComponentModel.IContainer components = null;

	/// <summary>
	/// Runs once per form instance: it binds the dataset, lays out the controls for a
	/// 240-pixel-wide screen, sets fonts and texts and fills the combo lists. Per-opening state is
	/// set later in InitDialog.
	/// </summary>
	public FormPARAMETER()
	{
		//
		// Erforderlich für die Windows Form-Designerunterstützung
		//
		InitializeComponent();
		//
		this.Dataset = (ClassDbDataset)myGlobals.theApp.dsPARAMETER;
		//
		// Control-Positionen und Fonts zuweisen
        // Location und Size zuweisen
        lbTitle.Bounds = new Rectangle(0, 0, 240, 20);
        lbTitle.Font = myGlobals.myFont;
        //
        tabPage1.Hide();    // falsches Anzeigen im Designer verhindern
        tabPage2.Hide();
        // The tab strip sits just under the 20-pixel title, and the first setting row starts at
        // y=45, directly below it.
        tabControl1.Bounds = new Rectangle(0, 20, 240, 23);
        tabControl1.Font = myGlobals.myFont;
        //
        lbNennstaerke.Bounds = new Rectangle(5, 45, 195, 20);
        // Tab 1 rows place the label at x=5 (width 195) and the input at x=200, each row 22 pixels
        // below the last: 45, 67, 89 … 265.
        cbNennstaerke.Bounds = new Rectangle(200, 45, 20, 20);
        //
        lbBreiteDezimal.Bounds = new Rectangle(5, 67, 195, 20);
        cbBreiteDezimal.Bounds = new Rectangle(200, 67, 20, 20);
        //
        lbBreiteLaenge.Bounds = new Rectangle(5, 89, 195, 20);
        cobBreiteLaenge.Bounds = new Rectangle(200, 89, 35, 20);
        //
        lbQualitaetEinzel.Bounds = new Rectangle(5, 111, 195, 20);
        cbQualitaetEinzel.Bounds = new Rectangle(200, 111, 20, 20);
        //
        lbQualitaetUmbenennen.Bounds = new Rectangle(5, 133, 195, 20);
        cbQualitaetUmbenennen.Bounds = new Rectangle(200, 133, 20, 20);
        //
        lbStaerkeLaenge.Bounds = new Rectangle(5, 155, 195, 20);
        cobStaerkeLaenge.Bounds = new Rectangle(200, 155, 35, 20);
        //
        lbStaerkeEingabe.Bounds = new Rectangle(5, 177, 195, 20);
        cbStaerkeEingabe.Bounds = new Rectangle(200, 177, 20, 20);
        //
        lbLaengeCursor.Bounds = new Rectangle(5, 199, 195, 20);
        cbLaengeCursor.Bounds = new Rectangle(200, 199, 20, 20);
        //
        lbLaengeVorbelegung.Bounds = new Rectangle(5, 221, 195, 20);
        cbLaengeVorbelegung.Bounds = new Rectangle(200, 221, 20, 20);
        //
        lbBlockNrDruck.Bounds = new Rectangle(5, 243, 195, 20);
        cobBlockNrDruck.Bounds = new Rectangle(200, 243, 35, 20);
        //
        lbBlockDruck.Bounds = new Rectangle(5, 265, 195, 20);
        cobBlockDruck.Bounds = new Rectangle(200, 265, 35, 20);
        //
        lbPartieNr.Bounds = new Rectangle(5, 45, 195, 50);
        cbPartieNr.Bounds = new Rectangle(200, 70, 20, 20);
        //
        lbLieferscheinNr.Bounds = new Rectangle(5, 92, 155, 20);
        tbLieferscheinNr.Bounds = new Rectangle(160, 92, 75, 20);
        //
        try
        {
            // If binding fails, the error is logged and construction continues, so the form still
            // opens with this text box unbound.
            tbLieferscheinNr.SetProperties(this.Dataset.Field("LieferscheinNr"), 2,
                                 myKeyboards.keyb_num, lbLieferscheinNr, null);
        }
        catch (Exception ex)
        {
            myGlobals.theApp.WriteToLogFile(this.ToString() + " Konstruktor ", ex);
        }

        // NennStaerke
        lbNennstaerke.Font = myGlobals.myFont;
        cbNennstaerke.Font = myGlobals.myFont;
        // BreiteDezimal
        lbBreiteDezimal.Font = myGlobals.myFont;
        cbBreiteDezimal.Font = myGlobals.myFont;
        // BreiteLaenge
        lbBreiteLaenge.Font = myGlobals.myFont;
        cobBreiteLaenge.Font = myGlobals.myFont;
        // QualitaetEinzel
        lbQualitaetEinzel.Font = myGlobals.myFont;
        cbQualitaetEinzel.Font = myGlobals.myFont;
        // QualitaetUmbenennen
        lbQualitaetUmbenennen.Font = myGlobals.myFont;
        cbQualitaetUmbenennen.Font = myGlobals.myFont;
        // StaerkeLaenge
        lbStaerkeLaenge.Font = myGlobals.myFont;
        cobStaerkeLaenge.Font = myGlobals.myFont;
        // StaerkeEingabe
        lbStaerkeEingabe.Font = myGlobals.myFont;
        cbStaerkeEingabe.Font = myGlobals.myFont;
        // LaengeCursor
        lbLaengeCursor.Font = myGlobals.myFont;
        cbLaengeCursor.Font = myGlobals.myFont;
        // LaengeVorbelegung
        lbLaengeVorbelegung.Font = myGlobals.myFont;
        cbLaengeVorbelegung.Font = myGlobals.myFont;
        // BlockNrDruck
        lbBlockNrDruck.Font = myGlobals.myFont;
        cobBlockNrDruck.Font = myGlobals.myFont;
        // BlockDruck
        lbBlockDruck.Font = myGlobals.myFont;
        cobBlockDruck.Font = myGlobals.myFont;
        // PartieNr
        lbPartieNr.Font = myGlobals.myFont;
        cbPartieNr.Font = myGlobals.myFont;
        //
        lbLieferscheinNr.Font = myGlobals.myFont;
        tbLieferscheinNr.Font = myGlobals.myFont;
        //
        // Control-Texte zuweisen
        // Tab 1
        // NennStaerke
        lbNennstaerke.Text = "Nennstärke:";
        // BreiteDezimal
        lbBreiteDezimal.Text = "Breite mit Dezim:";
        // BreiteLaenge
        lbBreiteLaenge.Text = "Breite 2-, 3-, oder 4-stellig:";
        // QualitaetEinzel
        lbQualitaetEinzel.Text = "Einzel-Qualität:";
        // QualitaetUmbenennen
        lbQualitaetUmbenennen.Text = "Umbenennen Qualität:";
        // StaerkeLaenge
        lbStaerkeLaenge.Text = "Stärke 2/3 stellig:";
        // StaerkeEingabe
        lbStaerkeEingabe.Text = "Stärke in 1/10mm:";
        // LaengeCursor
        lbLaengeCursor.Text = "Cursor auf Länge:";
        // LaengeVorbelegung
        lbLaengeVorbelegung.Text = "1. Länge vorschlagen:";
        // BlockNrDruck
        lbBlockNrDruck.Text = "Ausdruck BlockNr.:";
        // BlockDruck
        lbBlockDruck.Text = "Darstellung Block:";
        // Tab 2
        // PartieNr
        lbPartieNr.Text = "Eingabe und Ausdruck einer\nPartie-Nr. zum Paket\nbzw. Block:";
        //
        lbLieferscheinNr.Text = "Letzte LieferscheinNr.:";
        //
        // DROP_DOWN_LIST-Comboboxen mit Einträgen versehen
        // BreiteLaenge
        this.cobBreiteLaenge.Items.Clear( );
        // Item order is part of the stored format: index 0/1/2 map to "Z"/"D"/"V" in both
        // SetFields and SetDBFields, so any change here must be made in both.
        this.cobBreiteLaenge.Items.Add("Z");
        this.cobBreiteLaenge.Items.Add("D");
        this.cobBreiteLaenge.Items.Add("V");
        // StaerkeLaenge
        this.cobStaerkeLaenge.Items.Clear( );
        // Index 0 maps to "2" and index 1 to "3" in SetFields and SetDBFields.
        this.cobStaerkeLaenge.Items.Add("2");
        this.cobStaerkeLaenge.Items.Add("3");
        // BlockNrDruck
        this.cobBlockNrDruck.Items.Clear( );
        // Index 0 maps to "1" and index 1 to "2"; the cobBlockDruck list below uses the same
        // mapping.
        this.cobBlockNrDruck.Items.Add("1");
        this.cobBlockNrDruck.Items.Add("2");
        // BlockDruck
        this.cobBlockDruck.Items.Clear( );
        this.cobBlockDruck.Items.Add("1");
        this.cobBlockDruck.Items.Add("2");
		//
		this.timer1.Enabled=false;
		// With 1000 ms, the lock message appears about one second after InitDialog enables the
		// timer.
		this.timer1.Interval = 1000;
		//
		// Standardkeyboard und aktuellen Standardkeyboard
		this.ActKeyboard = this.Keyboard = myKeyboards.keyb_leiste;
		//
	}
	
	/// <summary>
	/// Prepares the form for the current pk_IDFile. It clears and hides everything, sets the title
	/// and lock state, reads the parameters, copies them into the controls, applies the lock,
	/// selects tab 1 and, if locked, starts the notice timer. Each step that touches the database
	/// logs its own failure and lets the rest run.
	/// </summary>
	public override void InitDialog()
	{
		// Stops any timer still running from an earlier opening, so an old notice cannot fire
		// while the form is being rebuilt.
		this.timer1.Enabled = false;
		base.InitDialog();
		// Felder löschen
		this.ClearFields();
		//
		this.HideControls();
		//
		// Überschrift
		string strSql;
		try
		{
			// The title is taken from the first matching AUFMASS row; for example, KundenKuerzel
			// "XY" and AufmassNr 12 give "Aufmass: XY   Nr.: 12".
			strSql = "SELECT * FROM " + myGlobals.theApp.dsAUFMASS.TableName
				+ " WHERE pk_IDFile = " + myGlobals.pk_IDFile.ToString();
			myGlobals.theApp.dsAUFMASS.ExecSql(strSql);
			myGlobals.theApp.dsAUFMASS.MoveFirst();
			//
			this.lbTitle.Text = "Aufmass: ";
			this.lbTitle.Text += myGlobals.theApp.dsAUFMASS.Load("KundenKuerzel").strVal;
			this.lbTitle.Text += "   Nr.: " + myGlobals.theApp.dsAUFMASS.Load("AufmassNr").lVal.ToString();
		}
		catch (Exception ex)
		{
			myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 1 ", ex);
		}
		//
		// Status lesen
		try
		{
			// Any KOPF row for this file locks the parameters; only RecordCount is used, so the
			// ORDER BY does not affect the outcome.
			strSql = "SELECT * FROM " + myGlobals.theApp.dsKOPF.TableName
				+ " WHERE pk_IDFile = " + myGlobals.pk_IDFile.ToString()
				+ " ORDER BY pk_PaketNr, pk_BlockNr ASC";
			myGlobals.theApp.dsKOPF.ExecSql(strSql);
			if (myGlobals.theApp.dsKOPF.RecordCount > 0)
				m_bSaveDS = false;
			else
				m_bSaveDS = true;
		}
		catch (Exception ex)
		{
			myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 2 ", ex);
			// If the check fails, the form is treated as locked, so nothing is saved.
			m_bSaveDS = false;
		}
		//
		// Parameter lesen: Precond: pk_IDFile bekannt
		try
		{
			// Both the form and dataset fields are cleared before Read, so if Read throws, no
			// values from a previously opened file stay in them.
			PARAMETER.FillParameter(myGlobals.pk_IDFile);
			this.ClearFields();
			//
			// Dataset aus PARAMETER entnehmen
			this.Dataset.ClearFields();
			this.Read();
		}
		catch (Exception ex)
		{
			myGlobals.theApp.WriteToLogFile(this.ToString() + " InitDialog 3 ", ex);
		}
		//
		// Parameter auflisten
		this.SetFields();
		//
		// Hide/Show Controls in Abh. von m_bSaveDS
		this.EnableControls(m_bSaveDS);
		//
		tabControl1.SelectedIndex = 0;
		// Keyboard lt. aktuellem Tab setzen und zugehoerigen Tab anzeigen
		SetTabKeyboard();
		//
		if (! m_bSaveDS)
        {
			// The timer is started only in the locked case, so the notice is shown only when
			// editing is disabled.
			this.timer1.Enabled = true;
		}
		//
		lbBlockDruck.Visible = false;
		// Neither branch of SetTabKeyboard makes the BlockNrDruck and BlockDruck rows visible, so
		// they stay hidden. Their values are still loaded by SetFields and written back by
		// SetDBFields.
		cobBlockDruck.Visible = false;
		lbBlockNrDruck.Visible = false;
		cobBlockNrDruck.Visible = false;
	}
	
	/// <summary>
	/// Hides the setting rows so that SetTabKeyboard can later show only the selected tab's set.
	/// tbLieferscheinNr and its label are not changed here.
	/// </summary>
	private void HideControls()
    {
        lbNennstaerke.Visible = false;
        cbNennstaerke.Visible = false;
        lbBreiteDezimal.Visible = false;
        cbBreiteDezimal.Visible = false;
        lbBreiteLaenge.Visible = false;
        cobBreiteLaenge.Visible = false;
        lbQualitaetEinzel.Visible = false;
        cbQualitaetEinzel.Visible = false;
        lbQualitaetUmbenennen.Visible = false;
        cbQualitaetUmbenennen.Visible = false;
        lbStaerkeLaenge.Visible = false;
        cobStaerkeLaenge.Visible = false;
        lbStaerkeEingabe.Visible = false;
        cbStaerkeEingabe.Visible = false;
        lbLaengeVorbelegung.Visible = false;
        cbLaengeVorbelegung.Visible = false;
        lbBlockNrDruck.Visible = false;
        cobBlockNrDruck.Visible = false;
        lbBlockDruck.Visible = false;
        cobBlockDruck.Visible = false;
        lbPartieNr.Visible = false;
		cbPartieNr.Visible = false;
	}
	
    /// <summary>
    /// Copies the dataset into the controls. A checkbox is checked only for exactly "J"; any other
    /// value, including an empty string, unchecks it. A combo code outside its list leaves that
    /// box's selection unchanged. On an exception, the rows after the failing field keep their
    /// previous state.
    /// </summary>
    private void SetFields()
    {
    	try
    	{
	        // NennStaerke
	        if (this.Dataset.Field("Nennstaerke").strVal == "J")
		        cbNennstaerke.CheckState = CheckState.Checked;
	        else
		        cbNennstaerke.CheckState = CheckState.Unchecked;
	        // BreiteDezimal
	        if (this.Dataset.Field("BreiteDezimal").strVal == "J")
		        cbBreiteDezimal.CheckState = CheckState.Checked;
	        else
		        cbBreiteDezimal.CheckState = CheckState.Unchecked;
	        // BreiteLaenge
	        if (this.Dataset.Field("BreiteLaenge").strVal == "Z")
		        this.cobBreiteLaenge.SelectedIndex = 0;
	        // These checks are independent ifs, but because the codes differ, at most one of them
	        // can match.
	        if (this.Dataset.Field("BreiteLaenge").strVal == "D")
		        this.cobBreiteLaenge.SelectedIndex = 1;
	        if (this.Dataset.Field("BreiteLaenge").strVal == "V")
		        this.cobBreiteLaenge.SelectedIndex = 2;
	        // QualitaetEinzel
	        if (this.Dataset.Field("QualitaetEinzel").strVal == "J")
		        cbQualitaetEinzel.CheckState = CheckState.Checked;
	        else
		        cbQualitaetEinzel.CheckState = CheckState.Unchecked;
	        // QualitaetUmbenennen
	        if (this.Dataset.Field("QualitaetUmbenennen").strVal == "J")
		        cbQualitaetUmbenennen.CheckState = CheckState.Checked;
	        else
		        cbQualitaetUmbenennen.CheckState = CheckState.Unchecked;
	        // StaerkeLaenge
	        if (this.Dataset.Field("StaerkeLaenge").strVal == "2")
		        this.cobStaerkeLaenge.SelectedIndex = 0;
	        if (this.Dataset.Field("StaerkeLaenge").strVal == "3")
		        this.cobStaerkeLaenge.SelectedIndex = 1;
	        // StaerkeEingabe
	        if (this.Dataset.Field("StaerkeEingabe").strVal == "J")
		        cbStaerkeEingabe.CheckState = CheckState.Checked;
	        else
		        cbStaerkeEingabe.CheckState = CheckState.Unchecked;
	        // LaengeCursor
	        if (this.Dataset.Field("LaengeCursor").strVal == "J")
		        cbLaengeCursor.CheckState = CheckState.Checked;
	        else
		        cbLaengeCursor.CheckState = CheckState.Unchecked;
	        // LaengeVorbelegung
	        if (this.Dataset.Field("LaengeVorbelegung").strVal == "J")
		        cbLaengeVorbelegung.CheckState = CheckState.Checked;
	        else
		        cbLaengeVorbelegung.CheckState = CheckState.Unchecked;
	        // BlockNrDruck
	        if (this.Dataset.Field("BlockNrDruck").strVal == "1")
		        this.cobBlockNrDruck.SelectedIndex = 0;
	        if (this.Dataset.Field("BlockNrDruck").strVal == "2")
		        this.cobBlockNrDruck.SelectedIndex = 1;
	        // BlockDruck
	        if (this.Dataset.Field("BlockDruck").strVal == "1")
		        this.cobBlockDruck.SelectedIndex = 0;
	        if (this.Dataset.Field("BlockDruck").strVal == "2")
		        this.cobBlockDruck.SelectedIndex = 1;
	        // PartieNr
	        if (this.Dataset.Field("PartieNr").strVal == "J")
		        cbPartieNr.CheckState = CheckState.Checked;
	        else
		        cbPartieNr.CheckState = CheckState.Unchecked;
	    }
	    catch (Exception ex)
	    {
        	myGlobals.theApp.WriteToLogFile(this.ToString() + " SetFields ", ex);
	    }
    }
    
    /// <summary>
    /// Copies the controls back into the dataset fields without saving. An unchecked box writes
    /// "N", so a stored flag that was neither "J" nor "N" becomes "N". A combo with SelectedIndex
    /// -1 leaves its field unchanged.
    /// </summary>
    private void SetDBFields()
    {
    	try
    	{
	        // NennStaerke
	        if (cbNennstaerke.CheckState == CheckState.Checked)
		        this.Dataset.Field("Nennstaerke").strVal = "J";
	        else
		        this.Dataset.Field("Nennstaerke").strVal = "N";
	        // BreiteDezimal
	        if (cbBreiteDezimal.CheckState == CheckState.Checked)
		        this.Dataset.Field("BreiteDezimal").strVal = "J";
	        else
		        this.Dataset.Field("BreiteDezimal").strVal = "N";
	        // BreiteLaenge
	        if (this.cobBreiteLaenge.SelectedIndex == 0)
		        this.Dataset.Field("BreiteLaenge").strVal = "Z";
	        if (this.cobBreiteLaenge.SelectedIndex == 1)
		        this.Dataset.Field("BreiteLaenge").strVal = "D";
	        if (this.cobBreiteLaenge.SelectedIndex == 2)
		        this.Dataset.Field("BreiteLaenge").strVal = "V";
	        // QualitaetEinzel
	        if (cbQualitaetEinzel.CheckState == CheckState.Checked)
		        this.Dataset.Field("QualitaetEinzel").strVal = "J";
	        else
		        this.Dataset.Field("QualitaetEinzel").strVal = "N";
	        // QualitaetUmbenennen
	        if (cbQualitaetUmbenennen.CheckState == CheckState.Checked)
		        this.Dataset.Field("QualitaetUmbenennen").strVal = "J";
	        else
		        this.Dataset.Field("QualitaetUmbenennen").strVal = "N";
	        // StaerkeLaenge
	        if (this.cobStaerkeLaenge.SelectedIndex == 0)
		        this.Dataset.Field("StaerkeLaenge").strVal = "2";
	        if (this.cobStaerkeLaenge.SelectedIndex == 1)
		        this.Dataset.Field("StaerkeLaenge").strVal = "3";
	        // StaerkeEingabe
	        if (cbStaerkeEingabe.CheckState == CheckState.Checked)
		        this.Dataset.Field("StaerkeEingabe").strVal = "J";
	        else
		        this.Dataset.Field("StaerkeEingabe").strVal = "N";
	        // LaengeCursor
	        if (cbLaengeCursor.CheckState == CheckState.Checked)
		        this.Dataset.Field("LaengeCursor").strVal = "J";
	        else
		        this.Dataset.Field("LaengeCursor").strVal = "N";
	        // LaengeVorbelegung
	        if (cbLaengeVorbelegung.CheckState == CheckState.Checked)
		        this.Dataset.Field("LaengeVorbelegung").strVal = "J";
	        else
		        this.Dataset.Field("LaengeVorbelegung").strVal = "N";
	        // BlockNrDruck
	        if (this.cobBlockNrDruck.SelectedIndex == 0)
		        this.Dataset.Field("BlockNrDruck").strVal = "1";
	        if (this.cobBlockNrDruck.SelectedIndex == 1)
		        this.Dataset.Field("BlockNrDruck").strVal = "2";
	        // BlockDruck
	        if (this.cobBlockDruck.SelectedIndex == 0)
		        this.Dataset.Field("BlockDruck").strVal = "1";
	        if (this.cobBlockDruck.SelectedIndex == 1)
		        this.Dataset.Field("BlockDruck").strVal = "2";
	        // PartieNr
	        if (cbPartieNr.CheckState == CheckState.Checked)
		        this.Dataset.Field("PartieNr").strVal = "J";
	        else
		        this.Dataset.Field("PartieNr").strVal = "N";
	    }
	    catch (Exception ex)
	    {
        	myGlobals.theApp.WriteToLogFile(this.ToString() + " SetDBFields ", ex);
	    }
    }
    
    /// <summary>
    /// Shows the rows of the selected tab and hides the others, sets the base form's Page and calls
    /// ShowPage, and picks the keyboard. Tab 1 uses the strip keyboard, and tab 2 uses whatever
    /// keyboard tbLieferscheinNr carries.
    /// </summary>
    private void SetTabKeyboard()
    {
    	if (tabControl1.SelectedIndex == 0)
    	{
	        // Tab 1
	        try
	        {
		        // Page 1 corresponds to tab index 0; any index other than 0 is handled as page 2
		        // below.
		        this.Page = 1;
		        ShowPage();
		        // Keyboard für 1. Eingabefeld auf 1. Tab setzen
		        this.SetKeyboard(myKeyboards.keyb_leiste);
	        }
	        catch (Exception ex)
	        {
        		myGlobals.theApp.WriteToLogFile(this.ToString() + " SetTabKeyboard 1 ", ex);
	        }
			//
			lbNennstaerke.Visible = true;
			cbNennstaerke.Visible = true;
			lbBreiteDezimal.Visible = true;
			cbBreiteDezimal.Visible = true;
			lbBreiteLaenge.Visible = true;
			cobBreiteLaenge.Visible = true;
			//
			lbQualitaetEinzel.Visible = true;
			cbQualitaetEinzel.Visible = true;
			lbQualitaetUmbenennen.Visible = true;
			cbQualitaetUmbenennen.Visible = true;
			//
			lbStaerkeLaenge.Visible = true;
			cobStaerkeLaenge.Visible = true;
			lbStaerkeEingabe.Visible = true;
			cbStaerkeEingabe.Visible = true;
			//
			lbLaengeCursor.Visible = true;
			cbLaengeCursor.Visible = true;
			lbLaengeVorbelegung.Visible = true;
			cbLaengeVorbelegung.Visible = true;
			//
			lbPartieNr.Visible = false;
			cbPartieNr.Visible = false;
	        //
	        Refresh();
    	}
        else
        {
	        // Tab 2
	        try
	        {
		        this.Page = 2;
		        this.ShowPage();
		        // Keyboard lookup and page switching share one try block, so a failure in either
		        // is logged and the visibility changes below still run.
		        this.SetKeyboard(tbLieferscheinNr.Keyboard);
	        }
	        catch (Exception ex)
	        {
        		myGlobals.theApp.WriteToLogFile(this.ToString() + " SetTabKeyboard 2 ", ex);
	        }
			//
			lbNennstaerke.Visible = false;
			cbNennstaerke.Visible = false;
			lbBreiteDezimal.Visible = false;
			cbBreiteDezimal.Visible = false;
			lbBreiteLaenge.Visible = false;
			cobBreiteLaenge.Visible = false;
			//
			lbQualitaetEinzel.Visible = false;
			cbQualitaetEinzel.Visible = false;
			lbQualitaetUmbenennen.Visible = false;
			cbQualitaetUmbenennen.Visible = false;
			//
			lbStaerkeLaenge.Visible = false;
			cobStaerkeLaenge.Visible = false;
			lbStaerkeEingabe.Visible = false;
			cbStaerkeEingabe.Visible = false;
			//
			lbLaengeCursor.Visible = false;
			cbLaengeCursor.Visible = false;
			lbLaengeVorbelegung.Visible = false;
			cbLaengeVorbelegung.Visible = false;
			// Tab 2 also hides the BlockNrDruck and BlockDruck rows, even though tab 1 never shows
			// them.
			lbBlockNrDruck.Visible = false;
			cobBlockNrDruck.Visible = false;
			lbBlockDruck.Visible = false;
			cobBlockDruck.Visible = false;
			//
			lbPartieNr.Visible = true;
			cbPartieNr.Visible = true;
        }
	}
	
	/// <summary>
	/// Only the inputs are switched; labels and the tab strip stay usable, so locked values can
	/// still be viewed on both tabs.
	/// </summary>
	private void EnableControls(bool bEnabled)
	{
		cbNennstaerke.Enabled = bEnabled;
		cbBreiteDezimal.Enabled = bEnabled;
		cobBreiteLaenge.Enabled = bEnabled;
		cbQualitaetEinzel.Enabled = bEnabled;
		cbQualitaetUmbenennen.Enabled = bEnabled;
		cobStaerkeLaenge.Enabled = bEnabled;
		cbStaerkeEingabe.Enabled = bEnabled;
		cbLaengeCursor.Enabled = bEnabled;
		cbLaengeVorbelegung.Enabled = bEnabled;
		cobBlockNrDruck.Enabled = bEnabled;
		cobBlockDruck.Enabled = bEnabled;
		cbPartieNr.Enabled = bEnabled;
		tbLieferscheinNr.Enabled = bEnabled;
	}
	
	/// <summary>
	/// Returns to the selector without calling SetDBFields or SaveDs, so checkbox and combo changes
	/// are not copied into the dataset.
	/// </summary>
	public override void btClose_Click(object sender, EventArgs e)
	{
		myGlobals.theApp.SwitchToForm((FormBase)myGlobals.theApp.formAUFMASSSel);
	}

	/// <summary>
	/// Saves only when m_bSaveDS is true, and returns to the selector in every case. The save has
	/// two passes: the record positioned after Read is saved, then the first row with pk_IDFile 0
	/// gets the same settings and is saved again.
	/// </summary>
	public override void btEnter_Click(object sender, EventArgs e)
	{
		//
		// Dataset mit 1. Record positionieren
		// Record aktualisieren
		//
		if (m_bSaveDS)
		{
			// DS speichern
			this.SetDBFields();
			try
			{
				// The first pass stores the settings in whichever record is current after
				// InitDialog's Read.
				this.Dataset.SaveDs();
				
				// DS-Record mit pk_IDFile = 0 suchen
				this.Dataset.MoveFirst();
				// Scans from the first row and stops at the first one whose pk_IDFile is 0; if
				// none matches, the loop ends at Eof.
				while (! this.Dataset.Eof)
				{
					if (this.Dataset.Load("pk_IDFile").lVal.Value == 0)
						break;
					else
						this.Dataset.MoveNext();
				}
				// 2. Anlauf beim Speichern des DS
				this.SetDBFields();
				// pk_IDFile is set to 0 explicitly, so this second save writes the same settings
				// under key 0.
				this.Dataset.Field("pk_IDFile").lVal = 0;
				this.Dataset.SaveDs();
			}
			catch (Exception ex)
			{
        		// A failure in either pass is logged, and the form still switches back, so a
        		// partial save is possible.
        		myGlobals.theApp.WriteToLogFile(this.ToString() + " btEnter_Click ", ex);
			}
		}
		//
		// Zurueck zu AUFMASS/Selektor
		myGlobals.theApp.SwitchToForm((FormBase)myGlobals.theApp.formAUFMASSSel);
	}
	
	/// <summary>
	/// Wired up in InitializeComponent. It also fires when InitDialog resets SelectedIndex from 1
	/// to 0, which runs SetTabKeyboard twice with the same result.
	/// </summary>
	private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		// Aktuellen Tab anzeigen und Keyboard setzen
		SetTabKeyboard();
	}

	private void timer1_Tick(object sender, System.EventArgs e)
	{
		// The timer is disabled before the message, so each InitDialog in the locked state shows
		// the notice only once.
		this.timer1.Enabled = false;
		myGlobals.theApp.ShowMessageOk("Parameter können nicht verändert werden, da bereits Daten im Aufmass erfasst wurden!", "OK");
	}

	/// <summary>
	/// Verwendete Ressourcen bereinigen.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		// Managed components are disposed only on an explicit Dispose call; the base class always
		// runs after them.
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	#region Vom Windows Form-Designer generierter Code
	/// <summary>
	/// Erforderliche Methode für die Designerunterstützung. 
	/// Der Inhalt dieser Methode darf nicht mit dem Code-Editor geändert werden.
	/// </summary>
	private void InitializeComponent()
	{
		this.lbTitle = new System.Windows.Forms.Label();
		this.tabPage2 = new System.Windows.Forms.TabPage();
		this.tabPage1 = new System.Windows.Forms.TabPage();
		this.tabControl1 = new System.Windows.Forms.TabControl();
		this.cbNennstaerke = new System.Windows.Forms.CheckBox();
		this.cobBreiteLaenge = new System.Windows.Forms.ComboBox();
		this.lbNennstaerke = new System.Windows.Forms.Label();
		this.lbBreiteLaenge = new System.Windows.Forms.Label();
		this.lbBreiteDezimal = new System.Windows.Forms.Label();
		this.cbBreiteDezimal = new System.Windows.Forms.CheckBox();
		this.lbQualitaetEinzel = new System.Windows.Forms.Label();
		this.cbQualitaetEinzel = new System.Windows.Forms.CheckBox();
		this.lbQualitaetUmbenennen = new System.Windows.Forms.Label();
		this.cbQualitaetUmbenennen = new System.Windows.Forms.CheckBox();
		this.lbStaerkeLaenge = new System.Windows.Forms.Label();
		this.cobStaerkeLaenge = new System.Windows.Forms.ComboBox();
		this.lbStaerkeEingabe = new System.Windows.Forms.Label();
		this.cbStaerkeEingabe = new System.Windows.Forms.CheckBox();
		this.lbLaengeCursor = new System.Windows.Forms.Label();
		this.cbLaengeCursor = new System.Windows.Forms.CheckBox();
		this.lbLaengeVorbelegung = new System.Windows.Forms.Label();
		this.cbLaengeVorbelegung = new System.Windows.Forms.CheckBox();
		this.lbBlockNrDruck = new System.Windows.Forms.Label();
		this.cobBlockNrDruck = new System.Windows.Forms.ComboBox();
		this.lbBlockDruck = new System.Windows.Forms.Label();
		this.cobBlockDruck = new System.Windows.Forms.ComboBox();
		this.lbPartieNr = new System.Windows.Forms.Label();
		this.cbPartieNr = new System.Windows.Forms.CheckBox();
		this.tbLieferscheinNr = new Sense.Db.TextBoxDb();
		this.lbLieferscheinNr = new System.Windows.Forms.Label();
		this.timer1 = new System.Windows.Forms.Timer();
		this.tabControl1.SuspendLayout();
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
		this.lbTitle.Location = new System.Drawing.Point(30, 5);
		this.lbTitle.Name = "lbTitle";
		this.lbTitle.Size = new System.Drawing.Size(100, 20);
		this.lbTitle.Text = "lbTitle";
		this.lbTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		// 
		// tabPage2
		// 
		this.tabPage2.Location = new System.Drawing.Point(0, 0);
		this.tabPage2.Name = "tabPage2";
		this.tabPage2.Size = new System.Drawing.Size(212, 11);
		this.tabPage2.Text = "Param. 2";
		// 
		// tabPage1
		// 
		this.tabPage1.Location = new System.Drawing.Point(0, 0);
		this.tabPage1.Name = "tabPage1";
		this.tabPage1.Size = new System.Drawing.Size(220, 14);
		this.tabPage1.Text = "Param. 1";
		// 
		// tabControl1
		// 
		this.tabControl1.Controls.Add(this.tabPage1);
		this.tabControl1.Controls.Add(this.tabPage2);
		this.tabControl1.Dock = System.Windows.Forms.DockStyle.None;
		this.tabControl1.Location = new System.Drawing.Point(3, 28);
		this.tabControl1.Name = "tabControl1";
		this.tabControl1.SelectedIndex = 0;
		this.tabControl1.Size = new System.Drawing.Size(220, 37);
		this.tabControl1.TabIndex = 19;
		this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
		// 
		// cbNennstaerke
		// 
		this.cbNennstaerke.Location = new System.Drawing.Point(123, 80);
		this.cbNennstaerke.Name = "cbNennstaerke";
		this.cbNennstaerke.Size = new System.Drawing.Size(61, 20);
		this.cbNennstaerke.TabIndex = 1;
		// 
		// cobBreiteLaenge
		// 
		this.cobBreiteLaenge.Location = new System.Drawing.Point(123, 133);
		this.cobBreiteLaenge.Name = "cobBreiteLaenge";
		this.cobBreiteLaenge.Size = new System.Drawing.Size(100, 22);
		this.cobBreiteLaenge.TabIndex = 3;
		// 
		// lbNennstaerke
		// 
		this.lbNennstaerke.Location = new System.Drawing.Point(22, 80);
		this.lbNennstaerke.Name = "lbNennstaerke";
		this.lbNennstaerke.Size = new System.Drawing.Size(100, 20);
		this.lbNennstaerke.Text = "lbNennstaerke";
		// 
		// lbBreiteLaenge
		// 
		this.lbBreiteLaenge.Location = new System.Drawing.Point(22, 135);
		this.lbBreiteLaenge.Name = "lbBreiteLaenge";
		this.lbBreiteLaenge.Size = new System.Drawing.Size(100, 20);
		this.lbBreiteLaenge.Text = "lbBreiteLaenge";
		// 
		// lbBreiteDezimal
		// 
		this.lbBreiteDezimal.Location = new System.Drawing.Point(27, 109);
		this.lbBreiteDezimal.Name = "lbBreiteDezimal";
		this.lbBreiteDezimal.Size = new System.Drawing.Size(100, 20);
		this.lbBreiteDezimal.Text = "lbBreiteDezimal";
		// 
		// cbBreiteDezimal
		// 
		this.cbBreiteDezimal.Location = new System.Drawing.Point(123, 106);
		this.cbBreiteDezimal.Name = "cbBreiteDezimal";
		this.cbBreiteDezimal.Size = new System.Drawing.Size(61, 20);
		this.cbBreiteDezimal.TabIndex = 2;
		// 
		// lbQualitaetEinzel
		// 
		this.lbQualitaetEinzel.Location = new System.Drawing.Point(28, 163);
		this.lbQualitaetEinzel.Name = "lbQualitaetEinzel";
		this.lbQualitaetEinzel.Size = new System.Drawing.Size(100, 20);
		this.lbQualitaetEinzel.Text = "lbQualitaetEinzel";
		// 
		// cbQualitaetEinzel
		// 
		this.cbQualitaetEinzel.Location = new System.Drawing.Point(123, 163);
		this.cbQualitaetEinzel.Name = "cbQualitaetEinzel";
		this.cbQualitaetEinzel.Size = new System.Drawing.Size(61, 20);
		this.cbQualitaetEinzel.TabIndex = 4;
		// 
		// lbQualitaetUmbenennen
		// 
		this.lbQualitaetUmbenennen.Location = new System.Drawing.Point(3, 183);
		this.lbQualitaetUmbenennen.Name = "lbQualitaetUmbenennen";
		this.lbQualitaetUmbenennen.Size = new System.Drawing.Size(142, 20);
		this.lbQualitaetUmbenennen.Text = "lbQualitaetUmbenennen";
		// 
		// cbQualitaetUmbenennen
		// 
		this.cbQualitaetUmbenennen.Location = new System.Drawing.Point(151, 183);
		this.cbQualitaetUmbenennen.Name = "cbQualitaetUmbenennen";
		this.cbQualitaetUmbenennen.Size = new System.Drawing.Size(61, 20);
		this.cbQualitaetUmbenennen.TabIndex = 5;
		// 
		// lbStaerkeLaenge
		// 
		this.lbStaerkeLaenge.Location = new System.Drawing.Point(22, 203);
		this.lbStaerkeLaenge.Name = "lbStaerkeLaenge";
		this.lbStaerkeLaenge.Size = new System.Drawing.Size(100, 20);
		this.lbStaerkeLaenge.Text = "lbStaerkeLaenge";
		// 
		// cobStaerkeLaenge
		// 
		this.cobStaerkeLaenge.Location = new System.Drawing.Point(123, 206);
		this.cobStaerkeLaenge.Name = "cobStaerkeLaenge";
		this.cobStaerkeLaenge.Size = new System.Drawing.Size(100, 22);
		this.cobStaerkeLaenge.TabIndex = 6;
		// 
		// lbStaerkeEingabe
		// 
		this.lbStaerkeEingabe.Location = new System.Drawing.Point(25, 231);
		this.lbStaerkeEingabe.Name = "lbStaerkeEingabe";
		this.lbStaerkeEingabe.Size = new System.Drawing.Size(100, 20);
		this.lbStaerkeEingabe.Text = "lbStaerkeEingabe";
		// 
		// cbStaerkeEingabe
		// 
		this.cbStaerkeEingabe.Location = new System.Drawing.Point(151, 231);
		this.cbStaerkeEingabe.Name = "cbStaerkeEingabe";
		this.cbStaerkeEingabe.Size = new System.Drawing.Size(61, 20);
		this.cbStaerkeEingabe.TabIndex = 7;
		// 
		// lbLaengeCursor
		// 
		this.lbLaengeCursor.Location = new System.Drawing.Point(25, 251);
		this.lbLaengeCursor.Name = "lbLaengeCursor";
		this.lbLaengeCursor.Size = new System.Drawing.Size(100, 20);
		this.lbLaengeCursor.Text = "lbLaengeCursor";
		// 
		// cbLaengeCursor
		// 
		this.cbLaengeCursor.Location = new System.Drawing.Point(151, 251);
		this.cbLaengeCursor.Name = "cbLaengeCursor";
		this.cbLaengeCursor.Size = new System.Drawing.Size(61, 20);
		this.cbLaengeCursor.TabIndex = 8;
		// 
		// lbLaengeVorbelegung
		// 
		this.lbLaengeVorbelegung.Location = new System.Drawing.Point(22, 281);
		this.lbLaengeVorbelegung.Name = "lbLaengeVorbelegung";
		this.lbLaengeVorbelegung.Size = new System.Drawing.Size(136, 20);
		this.lbLaengeVorbelegung.Text = "lbLaengeVorbelegung";
		// 
		// cbLaengeVorbelegung
		// 
		this.cbLaengeVorbelegung.Location = new System.Drawing.Point(151, 277);
		this.cbLaengeVorbelegung.Name = "cbLaengeVorbelegung";
		this.cbLaengeVorbelegung.Size = new System.Drawing.Size(61, 20);
		this.cbLaengeVorbelegung.TabIndex = 9;
		// 
		// lbBlockNrDruck
		// 
		this.lbBlockNrDruck.Location = new System.Drawing.Point(22, 308);
		this.lbBlockNrDruck.Name = "lbBlockNrDruck";
		this.lbBlockNrDruck.Size = new System.Drawing.Size(100, 20);
		this.lbBlockNrDruck.Text = "lbBlockNrDruck";
		// 
		// cobBlockNrDruck
		// 
		this.cobBlockNrDruck.Location = new System.Drawing.Point(123, 308);
		this.cobBlockNrDruck.Name = "cobBlockNrDruck";
		this.cobBlockNrDruck.Size = new System.Drawing.Size(100, 22);
		this.cobBlockNrDruck.TabIndex = 10;
		// 
		// lbBlockDruck
		// 
		this.lbBlockDruck.Location = new System.Drawing.Point(26, 344);
		this.lbBlockDruck.Name = "lbBlockDruck";
		this.lbBlockDruck.Size = new System.Drawing.Size(100, 20);
		this.lbBlockDruck.Text = "lbBlockDruck";
		// 
		// cobBlockDruck
		// 
		this.cobBlockDruck.Location = new System.Drawing.Point(123, 342);
		this.cobBlockDruck.Name = "cobBlockDruck";
		this.cobBlockDruck.Size = new System.Drawing.Size(100, 22);
		this.cobBlockDruck.TabIndex = 11;
		// 
		// lbPartieNr
		// 
		this.lbPartieNr.Location = new System.Drawing.Point(27, 381);
		this.lbPartieNr.Name = "lbPartieNr";
		this.lbPartieNr.Size = new System.Drawing.Size(100, 20);
		this.lbPartieNr.Text = "lbPartieNr";
		// 
		// cbPartieNr
		// 
		this.cbPartieNr.Location = new System.Drawing.Point(123, 381);
		this.cbPartieNr.Name = "cbPartieNr";
		this.cbPartieNr.Size = new System.Drawing.Size(61, 20);
		this.cbPartieNr.TabIndex = 12;
		// 
		// tbLieferscheinNr
		// 
		this.tbLieferscheinNr.AfterInputField = null;
		this.tbLieferscheinNr.Caret = 0;
		this.tbLieferscheinNr.DbField = null;
		this.tbLieferscheinNr.DecimalPlaces = 0;
		this.tbLieferscheinNr.Keyboard = null;
		this.tbLieferscheinNr.Label = null;
		this.tbLieferscheinNr.Location = new System.Drawing.Point(123, 407);
		this.tbLieferscheinNr.Name = "tbLieferscheinNr";
		this.tbLieferscheinNr.Page = 0;
		this.tbLieferscheinNr.Size = new System.Drawing.Size(100, 21);
		this.tbLieferscheinNr.TabIndex = 52;
		this.tbLieferscheinNr.Text = "tbLieferscheinNr";
		this.tbLieferscheinNr.ValidateFor = Sense.Forms.ValidationType.Text;
		// 
		// lbLieferscheinNr
		// 
		this.lbLieferscheinNr.Location = new System.Drawing.Point(18, 410);
		this.lbLieferscheinNr.Name = "lbLieferscheinNr";
		this.lbLieferscheinNr.Size = new System.Drawing.Size(100, 20);
		this.lbLieferscheinNr.Text = "lbLieferscheinNr";
		// 
		// timer1
		// 
		this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
		// 
		// FormPARAMETER
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.ClientSize = new System.Drawing.Size(240, 486);
		this.Controls.Add(this.lbLieferscheinNr);
		this.Controls.Add(this.tbLieferscheinNr);
		this.Controls.Add(this.cbPartieNr);
		this.Controls.Add(this.lbPartieNr);
		this.Controls.Add(this.cobBlockDruck);
		this.Controls.Add(this.lbBlockDruck);
		this.Controls.Add(this.cobBlockNrDruck);
		this.Controls.Add(this.lbBlockNrDruck);
		this.Controls.Add(this.cbLaengeVorbelegung);
		this.Controls.Add(this.lbLaengeVorbelegung);
		this.Controls.Add(this.cbLaengeCursor);
		this.Controls.Add(this.lbLaengeCursor);
		this.Controls.Add(this.cbStaerkeEingabe);
		this.Controls.Add(this.lbStaerkeEingabe);
		this.Controls.Add(this.cobStaerkeLaenge);
		this.Controls.Add(this.lbStaerkeLaenge);
		this.Controls.Add(this.cbQualitaetUmbenennen);
		this.Controls.Add(this.lbQualitaetUmbenennen);
		this.Controls.Add(this.cbQualitaetEinzel);
		this.Controls.Add(this.lbQualitaetEinzel);
		this.Controls.Add(this.cbBreiteDezimal);
		this.Controls.Add(this.lbBreiteDezimal);
		this.Controls.Add(this.lbBreiteLaenge);
		this.Controls.Add(this.lbTitle);
		this.Controls.Add(this.tabControl1);
		this.Controls.Add(this.cbNennstaerke);
		this.Controls.Add(this.lbNennstaerke);
		this.Controls.Add(this.cobBreiteLaenge);
		this.Name = "FormPARAMETER";
		this.Text = "Mobile - Schnittholz";
		this.Controls.SetChildIndex(this.btEnter, 0);
		this.Controls.SetChildIndex(this.cobBreiteLaenge, 0);
		this.Controls.SetChildIndex(this.lbNennstaerke, 0);
		this.Controls.SetChildIndex(this.cbNennstaerke, 0);
		this.Controls.SetChildIndex(this.tabControl1, 0);
		this.Controls.SetChildIndex(this.lbTitle, 0);
		this.Controls.SetChildIndex(this.lbBreiteLaenge, 0);
		this.Controls.SetChildIndex(this.lbBreiteDezimal, 0);
		this.Controls.SetChildIndex(this.cbBreiteDezimal, 0);
		this.Controls.SetChildIndex(this.lbQualitaetEinzel, 0);
		this.Controls.SetChildIndex(this.cbQualitaetEinzel, 0);
		this.Controls.SetChildIndex(this.lbQualitaetUmbenennen, 0);
		this.Controls.SetChildIndex(this.cbQualitaetUmbenennen, 0);
		this.Controls.SetChildIndex(this.lbStaerkeLaenge, 0);
		this.Controls.SetChildIndex(this.cobStaerkeLaenge, 0);
		this.Controls.SetChildIndex(this.lbStaerkeEingabe, 0);
		this.Controls.SetChildIndex(this.cbStaerkeEingabe, 0);
		this.Controls.SetChildIndex(this.lbLaengeCursor, 0);
		this.Controls.SetChildIndex(this.cbLaengeCursor, 0);
		this.Controls.SetChildIndex(this.lbLaengeVorbelegung, 0);
		this.Controls.SetChildIndex(this.cbLaengeVorbelegung, 0);
		this.Controls.SetChildIndex(this.lbBlockNrDruck, 0);
		this.Controls.SetChildIndex(this.cobBlockNrDruck, 0);
		this.Controls.SetChildIndex(this.lbBlockDruck, 0);
		this.Controls.SetChildIndex(this.cobBlockDruck, 0);
		this.Controls.SetChildIndex(this.lbPartieNr, 0);
		this.Controls.SetChildIndex(this.cbPartieNr, 0);
		this.Controls.SetChildIndex(this.tbLieferscheinNr, 0);
		this.Controls.SetChildIndex(this.lbLieferscheinNr, 0);
		this.tabControl1.ResumeLayout(false);
		this.ResumeLayout(false);

	}

	#endregion
}
}
