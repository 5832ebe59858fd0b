/*
 * Declares the table datasets built on the Sense.Db base class, plus the application object that
 * runs the program. Each dataset class gives its table name and column list in its constructor.
 * myAppClass.InitApp must run first. It opens the SQL Server Compact database, creates every
 * dataset, loads the lookup tables and builds every form once, then switches to the main form. The
 * shared GlobalsDb.conn is closed and reopened around each copy of the database file, and Sichern,
 * Backup and Restore all go through that copy. Licensing and the demo period are decided from
 * values in the configuration file.
 */
using System;
using Sense.Db;
using Sense.Forms;

using System.Xml;
using ValidationType = Sense.Forms.ValidationType;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace DorvoTec
{
  #region CLASS DatasetVORBELEGUNG_KOPF

  /// <summary>
  /// Defines the <see cref="DatasetVORBELEGUNG_KOPF"/> dataset class for the VORBELEGUNG_KOPF table.
  /// </summary>
  public class DatasetVORBELEGUNG_KOPF : ClassDbDataset
  {
    // Initializes the VORBELEGUNG_KOPF_fields array of Field items
    private ClassDbField[] VORBELEGUNG_KOPF_fields = new ClassDbField[]
    {
      new ClassDbField("pk_IDFile", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_PrimKey ),
      new ClassDbField("HolzartKuerzel", ValidationType.IsAny, 3, ClassDbField.BEHAVIOR_AllowEmpty  ),
      new ClassDbField("HolzsorteKuerzel", ValidationType.IsAny, 3, ClassDbField.BEHAVIOR_AllowEmpty  ),
      new ClassDbField("QualitaetKuerzel", ValidationType.IsAny, 3, ClassDbField.BEHAVIOR_AllowEmpty  ),
      new ClassDbField("ZusatzKuerzel", ValidationType.IsAny, 3, ClassDbField.BEHAVIOR_AllowEmpty  ),
      new ClassDbField("Nennstaerke", ValidationType.IsNumeric, 3, 0, ClassDbField.BEHAVIOR_AllowEmpty   ),
      new ClassDbField("Breite", ValidationType.IsNumeric, 2, 0, ClassDbField.BEHAVIOR_AllowEmpty   ),
    };

    /// <summary>
    /// Default Constructor
    /// </summary>
    public DatasetVORBELEGUNG_KOPF()
    {
      // The field initializer has built the array before this body runs, so Fields receives the
      // filled list; pk_IDFile is the only column flagged BEHAVIOR_PrimKey, and the rest may stay
      // empty.
      TableName = "VORBELEGUNG_KOPF";
      Fields = VORBELEGUNG_KOPF_fields;
    }
  }
  #endregion CLASS DatasetVORBELEGUNG_KOPF
  /// <summary>
  /// Holds a text and an int id together with the three key values and the Erfassungsart of one
  /// row.
  /// </summary>
  public class cbData
  {
    private String cbText;
    private Int32 cbID;

    public Int64 pk_IDFile;
    public Int64 pk_PaketNr;
    public Int64 pk_BlockNr;
    public Int64 Erfassungsart;

    /// <summary>
    /// text and id go to the private fields behind TEXT and ID; the four other arguments go to the
    /// public fields of matching meaning.
    /// </summary>
    public cbData(String text, Int32 id, Int64 IDFile, Int64 PaketNr, Int64 BlockNr, Int64 Eart)
    {
      this.cbText = text;
      this.cbID = id;
      pk_IDFile = IDFile;
      pk_PaketNr = PaketNr;
      pk_BlockNr = BlockNr;
      Erfassungsart = Eart;
    }

    public string TEXT
    {
      get { return this.cbText; }
      set { this.cbText = value; }
    }

    public Int32 ID
    {
      get { return this.cbID; }
      set { this.cbID = value; }
    }
  }
  #region CLASS DatasetINPUTAFTER
  /// <summary>
  /// Defines the <see cref="DatasetINPUTAFTER"/> dataset class for the INPUTAFTER table.
  /// </summary>
  public class DatasetINPUTAFTER : ClassDbDataset
  {
    // Initializes the INPUTAFTER_fields array of Field items
    private ClassDbField[] INPUTAFTER_fields = new ClassDbField[]
    {
      new ClassDbField("QualitaetKuerzel", ValidationType.IsAny, 3, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Nennstaerke", ValidationType.IsNumeric, 3, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
    };
    /// <summary>
    /// Default Constructor
    /// </summary>
    public DatasetINPUTAFTER()
    {
      // Two columns, neither of them flagged as a key, both allowed to stay empty.
      TableName = "INPUTAFTER";
      Fields = INPUTAFTER_fields;
    }

  }
  #endregion CLASS DatasetINPUTAFTER

  #region CLASS DatasetSTAMMDATENPOS

  /// <summary>
  /// Defines the <see cref="DatasetSTAMMDATENPOS"/> dataset class for the STAMMDATENPOS table.
  /// </summary>
  public class DatasetSTAMMDATENPOS : ClassDbDataset
  {

    // Initializes the STAMMDATENPOS_fields array of Field items
		private ClassDbField[] STAMMDATENPOS_fields = new ClassDbField[]
		{
			new ClassDbField("tk_ID", ValidationType.IsNumeric, 2, 0, ClassDbField.BEHAVIOR_PrimKey ),
			new ClassDbField("Kuerzel", ValidationType.IsAny, 3, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Bezeichnung", ValidationType.IsAny, 40, ClassDbField.BEHAVIOR_AllowEmpty ),
		};

		public DatasetSTAMMDATENPOS()
    {
      // tk_ID is the only key column; Kuerzel holds up to 3 characters and Bezeichnung up to 40.
      TableName = "STAMMDATENPOS";
      Fields = STAMMDATENPOS_fields;
    }
  }
	#endregion CLASS DatasetSTAMMDATENPOS

  #region CLASS DatasetAUSWERTUNG_POS

  /// <summary>
  /// Defines the <see cref="DatasetAUSWERTUNG_POS"/> dataset class for the AUSWERTUNG_POS table.
  /// </summary>
  public class DatasetAUSWERTUNG_POS : ClassDbDataset
  {
    // Initializes the AUSWERTUNG_POS_fields array of Field items
    private ClassDbField[] AUSWERTUNG_POS_fields = new ClassDbField[]
    {
      new ClassDbField("pk_IDFile", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("pk_PaketNr", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("pk_BlockNr", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Nr", ValidationType.IsNumeric, 4, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Staerke", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Laenge", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("tk_EinzelqualitaetID", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Breite", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Querschnitt1", ValidationType.IsNumeric, 3, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Querschnitt2", ValidationType.IsNumeric, 3, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Stueck", ValidationType.IsNumeric, 3, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Menge", ValidationType.IsNumeric, 2, 3, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Breite_Temp", ValidationType.IsNumeric, 4, 2, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Staerke_Temp", ValidationType.IsNumeric, 3, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Laenge_Temp", ValidationType.IsNumeric, 3, 2, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("EinzelqualitaetBezeichnung", ValidationType.IsAny, 5, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("m3", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("m2", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
    };

    /// <summary>
    /// Default Constructor
    /// </summary>
    public DatasetAUSWERTUNG_POS()
    {
      // Has the same columns in the same order as DatasetPOS, but every one is flagged
      // BEHAVIOR_AllowEmpty and none is a key.
      TableName = "AUSWERTUNG_POS";
      Fields = AUSWERTUNG_POS_fields;
    }
  }
  #endregion CLASS DatasetAUSWERTUNG_POS
  #region CLASS DatasetAUSWERTUNG_KOPF

  /// <summary>
  /// Defines the <see cref="DatasetAUSWERTUNG_KOPF"/> dataset class for the AUSWERTUNG_KOPF table.
  /// </summary>
  public class DatasetAUSWERTUNG_KOPF : ClassDbDataset
  {
    // Initializes the AUSWERTUNG_KOPF_fields array of Field items
    private ClassDbField[] AUSWERTUNG_KOPF_fields = new ClassDbField[]
    {
      new ClassDbField("pk_IDFile", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("pk_PaketNr", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("pk_BlockNr", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("tk_HolzartID", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("HolzartKuerzel", ValidationType.IsAny, 3, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("tk_HolzsorteID", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("HolzsorteKuerzel", ValidationType.IsAny, 3, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("tk_QualitaetID", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("QualitaetKuerzel", ValidationType.IsAny, 3, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("tk_ZusatzID", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("ZusatzKuerzel", ValidationType.IsAny, 3, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Nennstaerke", ValidationType.IsNumeric, 3, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Breite", ValidationType.IsNumeric, 2, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("PartieNr", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Erfassungsart", ValidationType.IsNumeric, 1, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
     };

    /// <summary>
    /// Default Constructor
    /// </summary>
    public DatasetAUSWERTUNG_KOPF()
    {
      // The pk_ columns appear here as ordinary columns allowed to stay empty; no column is
      // flagged as a key.
      TableName = "AUSWERTUNG_KOPF";
      Fields = AUSWERTUNG_KOPF_fields;
    }
  }
  #endregion CLASS DatasetAUSWERTUNG_KOPF

  

  #region CLASS DatasetAUSWERTUNG_KOPF_POS

  /// <summary>
  /// Defines the <see cref="DatasetAUSWERTUNG_KOPF_POS"/> dataset class for the AUSWERTUNG_KOPF_POS table.
  /// </summary>
  public class DatasetAUSWERTUNG_KOPF_POS : ClassDbDataset
  {
    // Initializes the AUSWERTUNG_KOPF_POS_fields array of Field items
    private ClassDbField[] AUSWERTUNG_KOPF_POS_fields = new ClassDbField[]
    {
      new ClassDbField("SumNum1", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("SumNum2", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("SumNum3", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("SumNum4", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("SumText1", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("SumText2", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("SumText3", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("SumText4", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
		  new ClassDbField("pk_IDFile", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
		  new ClassDbField("pk_PaketNr", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("pk_BlockNr", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("tk_HolzartID", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("HolzartKuerzel", ValidationType.IsAny, 3, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("tk_HolzsorteID", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("HolzsorteKuerzel", ValidationType.IsAny, 3, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("tk_QualitaetID", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("QualitaetKuerzel", ValidationType.IsAny, 3, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("tk_ZusatzID", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("ZusatzKuerzel", ValidationType.IsAny, 3, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Nennstaerke", ValidationType.IsNumeric, 3, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("PartieNr", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Erfassungsart", ValidationType.IsNumeric, 1, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Nr", ValidationType.IsNumeric, 4, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Staerke", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Laenge", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("tk_EinzelqualitaetID", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Breite", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Querschnitt1", ValidationType.IsNumeric, 3, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Querschnitt2", ValidationType.IsNumeric, 3, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Stueck", ValidationType.IsNumeric, 3, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Menge", ValidationType.IsNumeric, 2, 3, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("EinzelqualitaetBezeichnung", ValidationType.IsAny, 5, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("m3", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("m2", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
    };

    /// <summary>
    /// Default Constructor
    /// </summary>
    public DatasetAUSWERTUNG_KOPF_POS()
    {
      // Eight SumNum and SumText columns lead. AUSWERTUNG_KOPF's columns follow without its
      // Breite, then the position columns of AUSWERTUNG_POS without the key and _Temp columns. The
      // single Breite column therefore has the position's sizes (9, 0), not the head's (2, 0).
      TableName = "AUSWERTUNG_KOPF_POS";
      Fields = AUSWERTUNG_KOPF_POS_fields;
    }
  }
  #endregion CLASS DatasetAUSWERTUNG_KOPF_POS

  #region CLASS DatasetAUSWERTUNG_AUFMASS

  /// <summary>
  /// Defines the <see cref="DatasetAUSWERTUNG_AUFMASS"/> dataset class for the AUSWERTUNG_AUFMASS table.
  /// </summary>
  public class DatasetAUSWERTUNG_AUFMASS : ClassDbDataset
  {
    // Initializes the AUSWERTUNG_AUFMASS_fields array of Field items
    private ClassDbField[] AUSWERTUNG_AUFMASS_fields = new ClassDbField[]
    {
      new ClassDbField("pk_IDFile", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_PrimKey ),
      new ClassDbField("AufmassNr", ValidationType.IsNumeric, 2, 0, ClassDbField.BEHAVIOR_PrimKey ),
      new ClassDbField("pk_AufmassGUID", ValidationType.IsAny, 38, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("KundenKuerzel", ValidationType.IsAny, 10, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("KundenNr", ValidationType.IsNumeric, 10, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("tk_KundeID", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Datum", ValidationType.IsAny, 10, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("VermesserName", ValidationType.IsAny, 40, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("tk_VermesserID", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("AuftragsNr", ValidationType.IsAny, 10, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Bemerkung1", ValidationType.IsAny, 35, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Bemerkung2", ValidationType.IsAny, 35, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Bemerkung3", ValidationType.IsAny, 35, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Due", ValidationType.IsNumeric, 1, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
      new ClassDbField("Datum2", ValidationType.IsAny, 10, ClassDbField.BEHAVIOR_AllowEmpty ),
    };

    /// <summary>
    /// Default Constructor
    /// </summary>
    public DatasetAUSWERTUNG_AUFMASS()
    {
      // pk_IDFile and AufmassNr together form the key; Datum and Datum2 are text of up to 10
      // characters, the length of the dd.MM.yyyy form this file writes.
      TableName = "AUSWERTUNG_AUFMASS";
      Fields = AUSWERTUNG_AUFMASS_fields;
    }
  }
  #endregion CLASS DatasetAUSWERTUNG_AUFMASS


  #region CLASS DatasetPRINTERPROGRAMM

  /// <summary>
  /// Defines the <see cref="DatasetPRINTERPROGRAMM"/> dataset class for the PRINTERPROGRAMM table.
  /// </summary>
  public class DatasetPRINTERPROGRAMM : ClassDbDataset
  {
    // Initializes the PRINTERPROGRAMM_fields array of Field items
		private ClassDbField[] PRINTERPROGRAMM_fields = new ClassDbField[]
		{
			new ClassDbField("Bemerkungen1", ValidationType.IsAny, 35, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Bemerkungen2", ValidationType.IsAny, 35, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Bemerkungen3", ValidationType.IsAny, 35, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Kopf1_1", ValidationType.IsAny, 50, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Kopf1_2", ValidationType.IsAny, 50, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Kopf1_3", ValidationType.IsAny, 50, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Fuss1_1", ValidationType.IsAny, 50, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Fuss1_2", ValidationType.IsAny, 50, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Kopf2_1", ValidationType.IsAny, 50, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Kopf2_2", ValidationType.IsAny, 50, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Kopf2_3", ValidationType.IsAny, 50, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Fuss2_1", ValidationType.IsAny, 50, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Fuss2_2", ValidationType.IsAny, 50, ClassDbField.BEHAVIOR_AllowEmpty ),
		};
		public DatasetPRINTERPROGRAMM()
    {
      // All thirteen columns are text, and none is flagged as a key.
      TableName = "PRINTERPROGRAMM";
      Fields = PRINTERPROGRAMM_fields;
    }
  }
  #endregion CLASS DatasetPRINTERPROGRAMM


  #region CLASS DatasetPOS

  /// <summary>
  /// Defines the <see cref="DatasetPOS"/> dataset class for the POS table.
  /// </summary>
  public class DatasetPOS : ClassDbDataset
  {
    // Initializes the POS_fields array of Field items
		private ClassDbField[] POS_fields = new ClassDbField[]
		{
			new ClassDbField("pk_IDFile", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_PrimKey ),
			new ClassDbField("pk_PaketNr", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_PrimKey ),
			new ClassDbField("pk_BlockNr", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_PrimKey ),
			new ClassDbField("Nr", ValidationType.IsNumeric, 4, 0, ClassDbField.BEHAVIOR_PrimKey ),
			new ClassDbField("Staerke", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Laenge", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("tk_EinzelqualitaetID", ValidationType.IsNumeric, 6, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Breite", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Querschnitt1", ValidationType.IsNumeric, 3, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Querschnitt2", ValidationType.IsNumeric, 3, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Stueck", ValidationType.IsNumeric, 3, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Menge", ValidationType.IsNumeric, 2, 3, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Breite_Temp", ValidationType.IsNumeric, 4, 2, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Staerke_Temp", ValidationType.IsNumeric, 3, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("Laenge_Temp", ValidationType.IsNumeric, 3, 2, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("EinzelqualitaetBezeichnung", ValidationType.IsAny, 5, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("m3", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
			new ClassDbField("m2", ValidationType.IsNumeric, 9, 0, ClassDbField.BEHAVIOR_AllowEmpty ),
		};

		public DatasetPOS()
    {
      // pk_IDFile, pk_PaketNr, pk_BlockNr and Nr together form the key, so Nr tells apart the rows
      // that share the same three pk values.
      TableName = "POS";
      Fields = POS_fields;
    }
  }
  #endregion CLASS DatasetPOS

  #region CLASS myAppClass

  /// <summary>
  /// The application object: it opens the database, creates every dataset and form once and
  /// switches between the forms. All forms reach it through myGlobals.theApp.
  /// </summary>
  public class myAppClass
  {
    /// <summary>
    /// Sichern copies DIRECTORY_PATH plus this name into each backup, and FormWIEDERH copies a
    /// backup's configuration back to that same path.
    /// </summary>
    public const string CONFIGURATION_FILE_NAME = "Konfig.xml";
    /// <summary>Length of the demo period in days, counted from the first start.</summary>
    public const int DEMO_DAYS = 30;

    public enum _mobiledevices { Deltex, NautizX7 }
    public _mobiledevices MOBILEDEVICE = _mobiledevices.Deltex;
    public float FormFactor = 1;

    /// <summary>
    /// Set once in InitApp from ProgramFolder; it ends in a backslash, so file names are appended
    /// to it directly.
    /// </summary>
    public string DIRECTORY_PATH;
    /// <summary>
    /// The live database is DIRECTORY_PATH + mydbname + ".sdf"; Backup and Restore also use this
    /// name for the file inside a backup folder.
    /// </summary>
    public string mydbname = "Aufmass";
    public string STAMMDATEN_FILE_FOLDER;
    public string STAMMDATEN_FILE_NAME = "Stammdaten.xml";
    /// <summary>
    /// Built in InitApp as the Datenaustausch folder under DIRECTORY_PATH plus
    /// STAMMDATEN_FILE_NAME.
    /// </summary>
    public string STAMMDATEN_FILE_PATH;

    /// <summary>
    /// activeForm is the form last passed to SwitchToForm, and oldForm the one active before it.
    /// </summary>
    public FormBase activeForm;
    public FormBase oldForm;
    /// <summary>
    /// The one window ShowInfo keeps open; null while none is shown.
    /// </summary>
    private Form formInfo;

    /// <summary>
    /// Each dataset is created once in InitApp and the same instance is used for the rest of the
    /// run.
    /// </summary>
    public DatasetAUFMASS dsAUFMASS;
    public DatasetKOPF dsKOPF;
    public DatasetPOS dsPOS;
    public DatasetKUNDE dsKUNDE;
    public DatasetPARAMETER dsPARAMETER;
    public DatasetHOLZART dsHOLZART;
    public DatasetHOLZSORTE dsHOLZSORTE;
    public DatasetQUALITAET dsQUALITAET;
    public DatasetZUSATZ dsZUSATZ;
    public DatasetEINZELQUALITAET dsEINZELQUALITAET;
    public DatasetVERMESSER dsVERMESSER;
    public DatasetVORBELEGUNG_KOPF dsVORBELEGUNG_KOPF;
    public DatasetAUSWERTUNG_AUFMASS dsAUSWERTUNG_AUFMASS;
    public DatasetAUSWERTUNG_KOPF dsAUSWERTUNG_KOPF;
    public DatasetAUSWERTUNG_KOPF_POS dsAUSWERTUNG_KOPF_POS;
    public DatasetAUSWERTUNG_POS dsAUSWERTUNG_POS;
    public DatasetINPUTAFTER dsINPUTAFTER;
    public DatasetPRINTERPROGRAMM dsPRINTERPROGRAMM;
    public DatasetSTAMMDATENPOS dsSTAMMDATENPOS;

    /// <summary>
    /// Each form is created once in InitApp; SwitchToForm then shows and hides these same instances
    /// and calls InitDialog on every visit.
    /// </summary>
    public FormMain formMain;
    public FormAUFMASSSel formAUFMASSSel;
    public FormAUFMASS formAUFMASS;
    public FormAUSWAHLERFASSUNG formAUSWAHLERFASSUNG;
    public FormAUSWERTUNG formAUSWERTUNG;
    public FormDATABACKUP formDATABACKUP;
    public FormINPUT formINPUT;
    public FormINPUTAFTER formINPUTAFTER;
    public FormJUMP formJUMP;
    public FormKOPF formKOPF;
    public FormKORREKTUR formKORREKTUR;
    public FormKUNDEN formKUNDEN;
    public FormKUNDENSel formKUNDENSel;
    public FormLIZENZ formLIZENZ;
    public FormPARAMETER formPARAMETER;
    public FormPOS formPOS;
    public FormPRINT formPRINT;
    public FormPRINTER formPRINTER;
    public FormPRINTERPROGRAMM formPRINTERPROGRAMM;
    public FormSETUP formSETUP;
    public FormSTAMMDATEN formSTAMMDATEN;
    public FormSTAMMDATENPOS formSTAMMDATENPOS;
    public FormSYSTEM formSYSTEM;
    public FormSYSTEMINFO formSYSTEMINFO;
    public FormWIEDERH formWIEDERH;

    /// <summary>
    /// The order matters. The paths come before OpenDatabase, which reads DIRECTORY_PATH. The
    /// ExecSql loads need the open connection. The forms are built only after every dataset exists.
    /// The first form is shown only once licensing and the demo start are settled.
    /// </summary>
    public void InitApp()
    {
      // Assigned first, so any code that reaches the application through myGlobals.theApp during
      // startup finds this instance.
      myGlobals.theApp = this;
      DIRECTORY_PATH = ProgramFolder();
      STAMMDATEN_FILE_FOLDER = DIRECTORY_PATH + "Datenaustausch";
      STAMMDATEN_FILE_PATH = STAMMDATEN_FILE_FOLDER + "\\" + STAMMDATEN_FILE_NAME;
      OpenDatabase();

      // The datasets are created only after OpenDatabase has set GlobalsDb.conn.
      dsAUFMASS = new DatasetAUFMASS();
      dsKOPF = new DatasetKOPF();
      dsPOS = new DatasetPOS();
      dsKUNDE = new DatasetKUNDE();
      dsPARAMETER = new DatasetPARAMETER();
      dsHOLZART = new DatasetHOLZART();
      dsHOLZSORTE = new DatasetHOLZSORTE();
      dsQUALITAET = new DatasetQUALITAET();
      dsZUSATZ = new DatasetZUSATZ();
      dsEINZELQUALITAET = new DatasetEINZELQUALITAET();
      dsVERMESSER = new DatasetVERMESSER();
      dsVORBELEGUNG_KOPF = new DatasetVORBELEGUNG_KOPF();
      dsAUSWERTUNG_AUFMASS = new DatasetAUSWERTUNG_AUFMASS();
      dsAUSWERTUNG_KOPF = new DatasetAUSWERTUNG_KOPF();
      dsAUSWERTUNG_KOPF_POS = new DatasetAUSWERTUNG_KOPF_POS();
      dsAUSWERTUNG_POS = new DatasetAUSWERTUNG_POS();
      dsINPUTAFTER = new DatasetINPUTAFTER();
      dsPRINTERPROGRAMM = new DatasetPRINTERPROGRAMM();
      dsSTAMMDATENPOS = new DatasetSTAMMDATENPOS();
      // The customer and surveyor lists stay loaded: the lookups and the data transfer read their rows.
      dsKUNDE.ExecSql("SELECT * FROM KUNDE ORDER BY Kuerzel ASC");
      dsVERMESSER.Reset(null);
      // So do the master lists, in the order FormSTAMMDATENPOS leaves them: the head pickers and the
      // single-quality check read their rows.
      dsHOLZART.ExecSql("SELECT * FROM HOLZART ORDER BY tk_HolzartID ASC");
      dsHOLZSORTE.ExecSql("SELECT * FROM HOLZSORTE ORDER BY tk_HolzsorteID ASC");
      dsQUALITAET.ExecSql("SELECT * FROM QUALITAET ORDER BY tk_QualitaetID ASC");
      dsZUSATZ.ExecSql("SELECT * FROM ZUSATZ ORDER BY tk_ZusatzID ASC");
      dsEINZELQUALITAET.ExecSql("SELECT * FROM EINZELQUALITAET ORDER BY tk_EinzelqualitaetID ASC");

      // Every form constructor runs here, once, before any form is shown.
      formMain = new FormMain();
      formAUFMASSSel = new FormAUFMASSSel();
      formAUFMASS = new FormAUFMASS();
      formAUSWAHLERFASSUNG = new FormAUSWAHLERFASSUNG();
      formAUSWERTUNG = new FormAUSWERTUNG();
      formDATABACKUP = new FormDATABACKUP();
      formINPUT = new FormINPUT();
      formINPUTAFTER = new FormINPUTAFTER();
      formJUMP = new FormJUMP();
      formKOPF = new FormKOPF();
      formKORREKTUR = new FormKORREKTUR();
      formKUNDEN = new FormKUNDEN();
      formKUNDENSel = new FormKUNDENSel();
      formLIZENZ = new FormLIZENZ();
      formPARAMETER = new FormPARAMETER();
      formPOS = new FormPOS();
      formPRINT = new FormPRINT();
      formPRINTER = new FormPRINTER();
      formPRINTERPROGRAMM = new FormPRINTERPROGRAMM();
      formSETUP = new FormSETUP();
      formSTAMMDATEN = new FormSTAMMDATEN();
      formSTAMMDATENPOS = new FormSTAMMDATENPOS();
      formSYSTEM = new FormSYSTEM();
      formSYSTEMINFO = new FormSYSTEMINFO();
      formWIEDERH = new FormWIEDERH();

      // bLicensed is true when the stored Lizenznummer equals the key made for either serial
      // variant, 0 or 1.
      string lizenz = myGlobals.Configuration.Read(myConfiguration._ALLGEMEIN, myConfiguration.Lizenznummer);
      myGlobals.bLicensed = lizenz == GetLicenseKey(GetMySerialNumber(0)) || lizenz == GetLicenseKey(GetMySerialNumber(1));
      // The demo period starts with the first start, so that every backup carries its start and no
      // restore begins it anew.
      if (myGlobals.Configuration.Read(myConfiguration._ALLGEMEIN, myConfiguration.Datum) == "")
        myGlobals.Configuration.Write(myConfiguration._ALLGEMEIN, myConfiguration.Datum, DateTime.Today.ToString("dd.MM.yyyy"));

      // activeForm is still null here, so nothing is hidden when the main form appears.
      SwitchToForm(formMain);
    }

    /// <summary>The folder of DorvoTec.exe with a trailing backslash, where myConfiguration reads too.</summary>
    private static string ProgramFolder()
    {
      // CodeBase is a file URI; LocalPath turns it into a path, and GetDirectoryName drops the
      // program's own file name.
      return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath) + "\\";
    }

    /// <summary>
    /// Opens DIRECTORY_PATH + mydbname + ".sdf"; a missing file is created from schema.sql.
    /// </summary>
    private void OpenDatabase()
    {
      string file = DIRECTORY_PATH + mydbname + ".sdf";
      // Checked before Open, so bNew tells whether the file existed before this start.
      bool bNew = !File.Exists(file);
      GlobalsDb.conn = new SqlCeConnection("Data Source=" + file);
      GlobalsDb.conn.Open();
      // schema.sql runs as a single command, and only for a database file that did not exist
      // before; an existing file is opened as it is.
      if (bNew)
        new SqlCeCommand(File.ReadAllText(DIRECTORY_PATH + "schema.sql"), GlobalsDb.conn).ExecuteNonQuery();
    }

    /// <summary>
    /// Shows form, runs its InitDialog and hides the form before. null ends the program.
    /// </summary>
    public void SwitchToForm(FormBase form)
    {
      // null closes the shared connection before the application exits.
      if (form == null)
      {
        GlobalsDb.conn.Close();
        Application.Exit();
        return;
      }
      // The new form is shown and initialised before the old one is hidden. Passing the active
      // form again reruns its InitDialog and hides nothing.
      oldForm = activeForm;
      activeForm = form;
      form.Show();
      form.InitDialog();
      if (oldForm != null && oldForm != form)
        oldForm.Hide();
    }

    public DialogResult ShowMessageOk(string text)
    {
      return MessageBox.Show(text);
    }

    public DialogResult ShowMessageOk(string text, string caption)
    {
      return MessageBox.Show(text, caption);
    }

    public DialogResult ShowMessageYesNo(string text)
    {
      // Every result other than Yes maps to No.
      return MessageBox.Show(text, "", MessageBoxButtons.YesNo) == DialogResult.Yes ? DialogResult.Yes : DialogResult.No;
    }

    /// <summary>A non-modal text over the screen that paints at once.</summary>
    public void ShowInfo(string text)
    {
      // Any earlier info window is disposed first, so at most one is open.
      HideInfo();
      formInfo = new Form();
      formInfo.FormBorderStyle = FormBorderStyle.FixedSingle;
      formInfo.ControlBox = false;
      formInfo.TopMost = true;
      formInfo.StartPosition = FormStartPosition.CenterScreen;
      formInfo.ClientSize = new Size(200, 60);
      Label lb = new Label();
      lb.Dock = DockStyle.Fill;
      lb.TextAlign = ContentAlignment.MiddleCenter;
      lb.Text = text;
      formInfo.Controls.Add(lb);
      formInfo.Show();
      formInfo.Refresh();
    }

    public void HideInfo()
    {
      // Does nothing when no info window is open; otherwise disposes it and clears the field so
      // the next ShowInfo starts fresh.
      if (formInfo == null) return;
      formInfo.Dispose();
      formInfo = null;
    }

    /// <summary>Appends the text and the exception to Log.txt beside the program; never throws.</summary>
    public void WriteToLogFile(string text, Exception ex)
    {
      try
      {
        // DIRECTORY_PATH is null until InitApp sets it, so errors that happen earlier still land
        // beside the program.
        string dir = DIRECTORY_PATH ?? ProgramFolder();
        // Each entry is one line: a timestamp as dd.MM.yyyy HH:mm:ss, the text, the exception's
        // text, then CR LF.
        File.AppendAllText(dir + "Log.txt", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + " " + text + " " + ex + "\r\n");
      }
      catch
      {
      }
    }

    /// <summary>
    /// true when the demo period is over (the caller refuses). While it runs, the demo notice
    /// shows unless the Lizenznummer 47380 silenced it.
    /// </summary>
    public bool IsDemoStatus()
    {
      // A licensed program never counts as demo and shows no notice.
      if (myGlobals.bLicensed) return false;
      string sDatum = myGlobals.Configuration.Read(myConfiguration._ALLGEMEIN, myConfiguration.Datum);
      DateTime dtStart;
      // InitApp keeps the start; a start that can't be read (no configuration) counts as a period
      // long over.
      if (!DateTime.TryParseExact(sDatum, "dd.MM.yyyy", null, System.Globalization.DateTimeStyles.None, out dtStart))
        dtStart = DateTime.MinValue;
      // The period ends DEMO_DAYS after the start day. A start 10 days ago leaves 20 days and
      // shows the notice; on the 30th day after the start, Today equals dtEnd and the period
      // counts as over. A start of DateTime.MinValue is always past.
      DateTime dtEnd = dtStart.AddDays(DEMO_DAYS);
      if (DateTime.Today >= dtEnd)
      {
        ShowMessageOk("Demo-Zeitraum abgelaufen!\nBitte Lizenznummer eingeben.", "OK");
        return true;
      }
      if (myGlobals.Configuration.Read(myConfiguration._ALLGEMEIN, myConfiguration.Lizenznummer) != "47380")
        ShowMessageOk("Demoversion!\nDer Demo-Zeitraum endet am " + dtEnd.ToString("dd.MM.yyyy") + ".", "OK");
      return false;
    }

    /// <summary>
    /// The device's key algorithm is not part of this program: no key is made, so no entry
    /// matches.
    /// </summary>
    public string GetLicenseKey(string serial)
    {
      return null;
    }

    /// <summary>
    /// Stands in for the device's serial number: variant 0 is this machine's id, variant 1 its name.
    /// </summary>
    public string GetMySerialNumber(int variant)
    {
      try
      {
        // Variant 0 uses the first 12 characters of the machine id in upper case. Shorter file
        // text throws, which is logged, and variant 0 then falls back to the machine name, as
        // variant 1 always does.
        if (variant == 0 && File.Exists("/etc/machine-id"))
          return File.ReadAllText("/etc/machine-id").Trim().Substring(0, 12).ToUpper();
      }
      catch (Exception ex)
      {
        WriteToLogFile(ToString() + " GetMySerialNumber ", ex);
      }
      return Environment.MachineName.ToUpper();
    }

    public string GetErfassunsartText(long eart)
    {
      // Only 1 to 6 reach the eEART cast and give its name; any other value, such as 0 or 7, gives
      // an empty string.
      return eart >= 1 && eart <= 6 ? ((eEART)eart).ToString() : "";
    }

    /// <summary>Deletes the positions stored with width 0 by parallel block capture.</summary>
    public void DeletePOSWithBreiteNull()
    {
      new SqlCeCommand("DELETE FROM POS WHERE Breite = 0", GlobalsDb.conn).ExecuteNonQuery();
    }

    public bool AUTOMATIC_DATABACKUP
    {
      // Only a stored "J" reads as true; an empty or any other value reads as false, and the
      // setter writes "J" or "N".
      get { return myGlobals.Configuration.Read(myConfiguration._ALLGEMEIN, myConfiguration.AutomatischeSicherung) == "J"; }
      set { myGlobals.Configuration.Write(myConfiguration._ALLGEMEIN, myConfiguration.AutomatischeSicherung, value ? "J" : "N"); }
    }

    /// <summary>
    /// Full backup into Datensicherungspfad under the next number: NNNN_0001.sdf and
    /// NNNN_Konfig.xml. Automatic backups (true) report errors only to the log file.
    /// </summary>
    public bool Sichern(bool bAutomatic)
    {
      try
      {
        // The same configuration value FormWIEDERH reads, so the restore dialog lists exactly this
        // folder.
        string dir = myGlobals.Configuration.Read(myConfiguration._ALLGEMEIN, myConfiguration.Datensicherungspfad);
        Directory.CreateDirectory(dir);
        int iMaxNr = 0;
        // Finds the highest number among the backups. For 0003_0001.sdf and 0007_0001.sdf, iMaxNr
        // becomes 7. Names whose first four characters are not a number are skipped. An empty
        // folder leaves 0.
        foreach (FileInfo fi in new DirectoryInfo(dir).GetFiles("????_????.sdf"))
        {
          int iNr;
          if (int.TryParse(fi.Name.Substring(0, 4), out iNr) && iNr > iMaxNr)
            iMaxNr = iNr;
        }
        // With iMaxNr 7 the prefix is the folder plus 0008_, and with an empty folder it is 0001_;
        // both new files share this number.
        string prefix = dir + "\\" + (iMaxNr + 1).ToString("0000") + "_";
        // CopyDatabase closes the shared connection for the copy and reopens it afterwards.
        CopyDatabase(DIRECTORY_PATH + mydbname + ".sdf", prefix + "0001.sdf");
        // The copy keeps the database's time; the backup shows when it was made.
        File.SetLastWriteTime(prefix + "0001.sdf", DateTime.Now);
        // The configuration is copied directly, overwriting a file of that name if one exists.
        File.Copy(DIRECTORY_PATH + CONFIGURATION_FILE_NAME, prefix + "Konfig.xml", true);
        return true;
      }
      catch (Exception ex)
      {
        WriteToLogFile(ToString() + " Sichern ", ex);
        // Every error is logged; only a manual backup also shows it. Either way the result is
        // false.
        if (!bAutomatic)
          ShowMessageOk("Datensicherung: Fehler: " + ex.Message, "OK");
        return false;
      }
    }

    public bool MyBackup()
    {
      // A manual backup, so errors are also shown to the user.
      return Sichern(false);
    }

    /// <summary>Copies the live database into dir as mydbname.sdf.</summary>
    public bool Backup(string dir)
    {
      // Unlike Sichern, this writes one fixed name, dir\mydbname.sdf, overwriting the previous
      // copy each time; Restore reads that same name back.
      try
      {
        Directory.CreateDirectory(dir);
        CopyDatabase(DIRECTORY_PATH + mydbname + ".sdf", dir + "\\" + mydbname + ".sdf");
        return true;
      }
      catch (Exception ex)
      {
        WriteToLogFile(ToString() + " Backup ", ex);
        return false;
      }
    }

    /// <summary>
    /// Copies dir\mydbname.sdf over the live database; the datasets stay the same and read the
    /// restored rows when their forms open. Errors go to the caller.
    /// </summary>
    public void Restore(string dir)
    {
      // The source must be named mydbname.sdf inside dir; FormWIEDERH copies the chosen backup to
      // that name first. Exceptions are not caught here.
      CopyDatabase(dir + "\\" + mydbname + ".sdf", DIRECTORY_PATH + mydbname + ".sdf");
    }

    /// <summary>Copies a database file with the connection closed, and reopens it.</summary>
    private void CopyDatabase(string from, string to)
    {
      // The connection is closed so that it does not hold the file during the copy.
      GlobalsDb.conn.Close();
      try
      {
        File.Copy(from, to, true);
      }
      finally
      {
        // The finally reopens the connection whether or not the copy succeeded; a copy error still
        // reaches the caller after that.
        GlobalsDb.conn.Open();
      }
    }

    /// <summary>Plays a sound file beside the program once; the only caller passes false.</summary>
    public void PlaySound(string file, bool bLoop)
    {
      try
      {
        // The file name is relative to DIRECTORY_PATH; any failure is only logged, and the user
        // sees no message.
        new OpenNETCF.Media.SoundPlayer(DIRECTORY_PATH + file).Play();
      }
      catch (Exception ex)
      {
        WriteToLogFile(ToString() + " PlaySound ", ex);
      }
    }
  }
  #endregion CLASS myAppClass
}
