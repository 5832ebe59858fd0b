/*
 * Defines static key layouts: bitmaps are loaded by name from the assembly's embedded resources,
 * combined into ClassKey arrays with labels, names and numeric flags, and wrapped in public
 * ClassKeyboard instances. All of it is static field initialization, which runs in textual order
 * on first use of the class. So the resource manager must precede the bitmaps, the bitmaps and
 * flag fields must precede the key arrays, and each keyboard must precede the keyboards that take
 * it as their last argument. Through those last arguments the keyboards form chains that end at
 * keyb_leiste or null. ShowFnButtonBitmap swaps the images of one keyb_leiste key at run time and,
 * when a form is active, refreshes that key on it.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using Sense.Forms;

namespace DorvoTec
{
  /// <summary>
  /// Every member is static, so the type initializer runs all field initializers below, top to
  /// bottom, before the first use. If any initializer throws, each later access to the class raises
  /// TypeInitializationException.
  /// </summary>
  internal class myKeyboards
  {
    /// <summary>
    /// Flag passed to ClassKey for every key that carries both a text label and a bitmap pair. It
    /// is a static field, not a const, so the key arrays get 770 only because it is declared above
    /// them; declared below them, they would read 0.
    /// </summary>
    private static int KeyFlagIcon = 770;
    /// <summary>
    /// Flag used by the &lt;Menü&gt; bar keys and by the &lt;Wh.&gt; and Konfig keys, none of which
    /// get bitmaps. The same declaration-order rule as for KeyFlagIcon applies.
    /// </summary>
    private static int KeyFlagMenuButton = 2;

    #region Resources

    /// <summary>
    /// Reads the embedded resource set DorvoTec.Resource from this assembly. If the set itself is
    /// absent, GetObject throws MissingManifestResourceException. rm must stay above the bitmap
    /// fields, because declared below them it would still be null while they load, and the first
    /// GetObject call would throw.
    /// </summary>
    private static System.Resources.ResourceManager rm = new ResourceManager("DorvoTec.Resource", Assembly.GetExecutingAssembly());

    /// <summary>
    /// Each pair loads a normal image and a _Pressed image by resource name. GetObject returns null
    /// for a name it cannot find, and the cast lets null through, so a missing image only shows up
    /// later as a null bitmap. A resource of another type throws InvalidCastException during type
    /// initialization.
    /// </summary>
    private static Bitmap bmpEsc = (Bitmap)rm.GetObject("Esc");
    private static Bitmap bmpEscPressed = (Bitmap)rm.GetObject("Esc_Pressed");

    private static Bitmap bmpKeybNum = (Bitmap)rm.GetObject("KeybNum");
    private static Bitmap bmpKeybNumPressed = (Bitmap)rm.GetObject("KeybNum_Pressed");

    private static Bitmap bmpInp = (Bitmap)rm.GetObject("Inp");
    private static Bitmap bmpInpPressed = (Bitmap)rm.GetObject("Inp_Pressed");

    /// <summary>
    /// bmpEmpty is used for both states of the fourth leiste key, so that key shows no change when
    /// pressed; ShowFnButtonBitmap(false) assigns it again.
    /// </summary>
    private static Bitmap bmpEmpty = (Bitmap)rm.GetObject("Empty");
    private static Bitmap bmpEmptyPressed = (Bitmap)rm.GetObject("Empty_Pressed");

    private static Bitmap bmpDel = (Bitmap)rm.GetObject("Del");
    private static Bitmap bmpDelPressed = (Bitmap)rm.GetObject("Del_Pressed");

    private static Bitmap bmpEnter = (Bitmap)rm.GetObject("Enter");
    private static Bitmap bmpEnterPressed = (Bitmap)rm.GetObject("Enter_Pressed");

    private static Bitmap bmpAufmass = (Bitmap)rm.GetObject("AUFMASSHOLZ");
    private static Bitmap bmpAufmassPressed = (Bitmap)rm.GetObject("AUFMASSHOLZ_Pressed");

    private static Bitmap bmpFunktionen = (Bitmap)rm.GetObject("FUNKTIONEN");
    private static Bitmap bmpFunktionenPressed = (Bitmap)rm.GetObject("FUNKTIONEN_Pressed");

    private static Bitmap bmpStammdaten = (Bitmap)rm.GetObject("STAMMDATEN");
    private static Bitmap bmpStammdatenPressed = (Bitmap)rm.GetObject("STAMMDATEN_Pressed");

    private static Bitmap bmpSysteminfo = (Bitmap)rm.GetObject("SYSTEMINFO");
    private static Bitmap bmpSysteminfoPressed = (Bitmap)rm.GetObject("SYSTEMINFO_Pressed");

    private static Bitmap bmpNeu = (Bitmap)rm.GetObject("NEU");
    private static Bitmap bmpNeuPressed = (Bitmap)rm.GetObject("NEU_Pressed");

    private static Bitmap bmpLoeschen = (Bitmap)rm.GetObject("LOESCHEN");
    private static Bitmap bmpLoeschenPressed = (Bitmap)rm.GetObject("LOESCHEN_Pressed");

    private static Bitmap bmpOeffnen = (Bitmap)rm.GetObject("OEFFNEN");
    private static Bitmap bmpOeffnenPressed = (Bitmap)rm.GetObject("OEFFNEN_Pressed");

    private static Bitmap bmpBearbeiten = (Bitmap)rm.GetObject("BEARBEITEN");
    private static Bitmap bmpBearbeitenPressed = (Bitmap)rm.GetObject("BEARBEITEN_Pressed");

    private static Bitmap bmpParameter = (Bitmap)rm.GetObject("PARAMETER");
    private static Bitmap bmpParameterPressed = (Bitmap)rm.GetObject("PARAMETER_Pressed");

    private static Bitmap bmpDrucken = (Bitmap)rm.GetObject("DRUCKEN");
    private static Bitmap bmpDruckenPressed = (Bitmap)rm.GetObject("DRUCKEN_Pressed");

    private static Bitmap bmpDatenSenden = (Bitmap)rm.GetObject("DATENSENDEN");
    private static Bitmap bmpDatenSendenPressed = (Bitmap)rm.GetObject("DATENSENDEN_Pressed");

    private static Bitmap bmpDueMarkieren = (Bitmap)rm.GetObject("DUEMARKIEREN");
    private static Bitmap bmpDueMarkierenPressed = (Bitmap)rm.GetObject("DUEMARKIEREN_Pressed");

    private static Bitmap bmpLupe = (Bitmap)rm.GetObject("lupe");
    private static Bitmap bmpLupePressed = (Bitmap)rm.GetObject("lupe_Pressed");

    private static Bitmap bmpPageUp = (Bitmap)rm.GetObject("PageUp");
    private static Bitmap bmpPageUpPressed = (Bitmap)rm.GetObject("PageUp_Pressed");

    private static Bitmap bmpPageDown = (Bitmap)rm.GetObject("PageDown");
    private static Bitmap bmpPageDownPressed = (Bitmap)rm.GetObject("PageDown_Pressed");

    private static Bitmap bmpPageUpSmall = (Bitmap)rm.GetObject("PageUpSmall");
    private static Bitmap bmpPageUpSmallPressed = (Bitmap)rm.GetObject("PageUpSmall_Pressed");

    private static Bitmap bmpPageDownSmall = (Bitmap)rm.GetObject("PageDownSmall");
    private static Bitmap bmpPageDownSmallPressed = (Bitmap)rm.GetObject("PageDownSmall_Pressed");

    private static Bitmap bmpAnfang = (Bitmap)rm.GetObject("ANFANG");
    private static Bitmap bmpAnfangPressed = (Bitmap)rm.GetObject("ANFANG_Pressed");

    private static Bitmap bmpEnde = (Bitmap)rm.GetObject("ENDE");
    private static Bitmap bmpEndePressed = (Bitmap)rm.GetObject("ENDE_Pressed");

    private static Bitmap bmpMoveNext = (Bitmap)rm.GetObject("MOVENEXT");
    private static Bitmap bmpMoveNextPressed = (Bitmap)rm.GetObject("MOVENEXT_Pressed");

    private static Bitmap bmpMovePrev = (Bitmap)rm.GetObject("MOVEPREV");
    private static Bitmap bmpMovePrevPressed = (Bitmap)rm.GetObject("MOVEPREV_Pressed");

    private static Bitmap bmpSchluessel = (Bitmap)rm.GetObject("SCHLUESSEL");
    private static Bitmap bmpSchluesselPressed = (Bitmap)rm.GetObject("SCHLUESSEL_Pressed");

    private static Bitmap bmpDrucken2 = (Bitmap)rm.GetObject("DRUCKEN2");
    private static Bitmap bmpDrucken2Pressed = (Bitmap)rm.GetObject("DRUCKEN2_Pressed");

    /// <summary>
    /// The resource name here (Changes) differs from the field name; lookups go by the string
    /// alone.
    /// </summary>
    private static Bitmap bmpWechsel = (Bitmap)rm.GetObject("Changes");
    private static Bitmap bmpWechselPressed = (Bitmap)rm.GetObject("Changes_Pressed");

    private static Bitmap bmpWechselSmall = (Bitmap)rm.GetObject("Changes_small");
    private static Bitmap bmpWechselSmallPressed = (Bitmap)rm.GetObject("Changes_small_Pressed");

    private static Bitmap bmpSysteminfoSmall = (Bitmap)rm.GetObject("SYSTEMINFO_small");
    private static Bitmap bmpSysteminfoSmallPressed = (Bitmap)rm.GetObject("SYSTEMINFO_small_Pressed");

    private static Bitmap bmpMoveNextSmall = (Bitmap)rm.GetObject("MOVENEXT_small");
    private static Bitmap bmpMoveNextSmallPressed = (Bitmap)rm.GetObject("MOVENEXT_small_Pressed");

    private static Bitmap bmpMovePrevSmall = (Bitmap)rm.GetObject("MOVEPREV_small");
    private static Bitmap bmpMovePrevSmallPressed = (Bitmap)rm.GetObject("MOVEPREV_small_Pressed");

    private static Bitmap bmpVorschau = (Bitmap)rm.GetObject("VORSCHAU");
    private static Bitmap bmpVorschauPressed = (Bitmap)rm.GetObject("VORSCHAU_Pressed");

    private static Bitmap bmpVorschauSmall = (Bitmap)rm.GetObject("VORSCHAU_small");
    private static Bitmap bmpVorschauSmallPressed = (Bitmap)rm.GetObject("VORSCHAU_small_Pressed");

    private static Bitmap bmpKorrektur = (Bitmap)rm.GetObject("KORREKTUR");
    private static Bitmap bmpKorrekturPressed = (Bitmap)rm.GetObject("KORREKTUR_Pressed");

    private static Bitmap bmpStammdatenEmpfangen = (Bitmap)rm.GetObject("STAMMDATEN_EMPFANGEN");
    private static Bitmap bmpStammdatenEmpfangenPressed = (Bitmap)rm.GetObject("STAMMDATEN_EMPFANGEN_Pressed");

    private static Bitmap bmpStammdatenSenden = (Bitmap)rm.GetObject("STAMMDATEN_SENDEN");
    private static Bitmap bmpStammdatenSendenPressed = (Bitmap)rm.GetObject("STAMMDATEN_SENDEN_Pressed");

    /// <summary>
    /// Loaded without a _Pressed counterpart; ShowFnButtonBitmap assigns this one image to both
    /// states.
    /// </summary>
    private static Bitmap bmpFnButton = (Bitmap)rm.GetObject("FnButton");

    private static Bitmap bmpBackup = (Bitmap)rm.GetObject("BACKUP");
    private static Bitmap bmpBackupPressed = (Bitmap)rm.GetObject("BACKUP_Pressed");

    private static Bitmap bmpRestore = (Bitmap)rm.GetObject("RESTORE");
    private static Bitmap bmpRestorePressed = (Bitmap)rm.GetObject("RESTORE_Pressed");

    /// <summary>
    /// Used only by the btDataBackup key in setup_keys, separate from the BACKUP and RESTORE pairs.
    /// </summary>
    private static Bitmap bmpBackup_Restore = (Bitmap)rm.GetObject("BACKUP_RESTORE");
    private static Bitmap bmpBackup_RestorePressed = (Bitmap)rm.GetObject("BACKUP_RESTORE_Pressed");

    #endregion

    /**
     * Methode zum setzen der Taste 3 (F1).
     * Zeigt abhängig vom Parameter entweder das FN-Symbol oder eine leere Taste.
     */
    public static void ShowFnButtonBitmap(bool bShow)
    {
      // Any exception from the assignments, the refresh or the cast is logged and swallowed, so
      // the caller is never told whether the images changed or the redraw happened.
      try
      {
        // Each branch writes the same bitmap to Icon and to Icon_Pressed, so pressing the key
        // produces no visible change in either state.
        if (bShow)
        {
          // Index 3 is the fourth slot. In leiste_keys the fourth entry is btEmpty, which is
          // created with bmpEmpty for both states.
          keyb_leiste.keys[3].Icon = bmpFnButton;
          keyb_leiste.keys[3].Icon_Pressed = bmpFnButton;
        }
        else
        {
          // This restores the same bmpEmpty pair that the fourth leiste_keys entry was built with.
          keyb_leiste.keys[3].Icon = bmpEmpty;
          keyb_leiste.keys[3].Icon_Pressed = bmpEmpty;
        }
        // die Form neu zeichnen, falls sie dargestellt wird
        if (myGlobals.theApp.activeForm != null)
          keyb_leiste.Refresh(3, (FormKeyb)(object)myGlobals.theApp.activeForm);
      
      }
      catch (System.Exception exc)
      {
        // The cast to FormKeyb goes through object, so the type is checked at run time. An active
        // form of another type therefore arrives here as an InvalidCastException instead of being
        // skipped.
        myGlobals.theApp.WriteToLogFile(@" ShowFnButtonBitmap ", exc);
      }
    }

		#region Tastaturen ********************************************************

		/// <summary>
		/// Six keys in one row share 299, 40 and 20. The first value steps by 40 from 0 to 200, so
		/// 200 + 40 = 240, which matches the 240 that every ClassKeyboard below is built with.
		/// These keys use the long constructor with flag 512 and a bitmap pair.
		/// </summary>
		private static ClassKey[] leiste_keys =
			new ClassKey[]
				{
					new ClassKey(0, 299, 40, 20,"","btClose",null, 512, new System.Drawing.Bitmap[]{bmpEsc,bmpEscPressed}),
					new ClassKey(40, 299, 40, 20,"","bt123",null, 512, new System.Drawing.Bitmap[]{bmpKeybNum,bmpKeybNumPressed}),
					new ClassKey(80, 299, 40, 20,"","btTab",null, 512, new System.Drawing.Bitmap[]{bmpInp,bmpInpPressed}),
					new ClassKey(120, 299, 40, 20,"","btEmpty",null, 512, new System.Drawing.Bitmap[]{bmpEmpty,bmpEmpty}),
					new ClassKey(160, 299, 40, 20,"","btDel",null, 512, new System.Drawing.Bitmap[]{bmpDel,bmpDelPressed}),
					new ClassKey(200, 299, 40, 20,"","btEnter",null, 512, new System.Drawing.Bitmap[]{bmpEnter,bmpEnterPressed}),
				};
		/// <summary>
		/// 34 entries: five rows of seven slots minus one, because the space key spans two slots.
		/// Columns start at 1, 35, 69 … 205 (step 34, third value 33, one unit apart), so the last
		/// column ends at 238. Rows start at 149, 178, 207 and 236 with 28, and the last row starts
		/// at 265 with 30, ending at 295. The space key runs from 69 for 67 to 136, so the next key
		/// starts at 137. The first-row slot at 205 has empty strings, and the btShift, bt123 and
		/// btkeyb_sonder keys take flag 4 without bitmaps.
		/// </summary>
		private static ClassKey[] alpha_keys =
			new ClassKey[]
				{
					new ClassKey(1, 149, 33, 28, "a", "A"),
					new ClassKey(35, 149, 33, 28, "b", "B"),
					new ClassKey(69, 149, 33, 28, "c", "C"),
					new ClassKey(103, 149, 33, 28, "d", "D"),
					new ClassKey(137, 149, 33, 28, "e", "E"),
					new ClassKey(171, 149, 33, 28, "f", "F"),
					new ClassKey(205, 149, 33, 28, "", ""),
					new ClassKey(1, 178, 33, 28, "g", "G"),
					new ClassKey(35, 178, 33, 28, "h", "H"),
					new ClassKey(69, 178, 33, 28, "i", "I"),
					new ClassKey(103, 178, 33, 28, "j", "J"),
					new ClassKey(137, 178, 33, 28, "k", "K"),
					new ClassKey(171, 178, 33, 28, "l", "L"),
					new ClassKey(205, 178, 33, 28, "ü", "Ü"),
					new ClassKey(1, 207, 33, 28, "m", "M"),
					new ClassKey(35, 207, 33, 28, "n", "N"),
					new ClassKey(69, 207, 33, 28, "o", "O"),
					new ClassKey(103, 207, 33, 28, "p", "P"),
					new ClassKey(137, 207, 33, 28, "q", "Q"),
					new ClassKey(171, 207, 33, 28, "r", "R"),
					new ClassKey(205, 207, 33, 28, "ö", "Ö"),
					new ClassKey(1, 236, 33, 28, "s", "S"),
					new ClassKey(35, 236, 33, 28, "t", "T"),
					new ClassKey(69, 236, 33, 28, "u", "U"),
					new ClassKey(103, 236, 33, 28, "v", "V"),
					new ClassKey(137, 236, 33, 28, "w", "W"),
					new ClassKey(171, 236, 33, 28, "x", "X"),
					new ClassKey(205, 236, 33, 28, "ä", "Ä"),
					new ClassKey(1, 265, 33, 30, "y", "Y"),
					new ClassKey(35, 265, 33, 30, "z", "Z"),
					new ClassKey(69, 265, 67, 30, " ", " "),
					new ClassKey(137, 265, 33, 30, "^", "btShift",null, 4, null),
					new ClassKey(171, 265, 33, 30,"123","bt123",null, 4, null),
					new ClassKey(205, 265, 33, 30,"&!?","btkeyb_sonder",null, 4, null),
				};
		/// <summary>
		/// Columns start at 1, 80 and 160 with widths 78, 79 and 78, ending at 79, 159 and 238, and
		/// each next key starts one unit later. The first row runs from 149 for 35; the others step
		/// by 37 with 36, from 185 to 259 + 36 = 295. The last slot of the bottom row is split into
		/// 160 + 39 = 199 and 200 + 38 = 238, for btkeyb_sonder and btkeyb_alpha.
		/// </summary>
		private static ClassKey[] num_keys =
			new ClassKey[]
				{
					new ClassKey(1, 149, 78, 35, "7", "7"),
					new ClassKey(80, 149, 79, 35, "8", "8"),
					new ClassKey(160, 149, 78, 35, "9", "9"),
					new ClassKey(1, 185, 78, 36, "4", "4"),
					new ClassKey(80, 185, 79, 36, "5", "5"),
					new ClassKey(160, 185, 78, 36, "6", "6"),
					new ClassKey(1, 222, 78, 36, "1", "1"),
					new ClassKey(80, 222, 79, 36, "2", "2"),
					new ClassKey(160, 222, 78, 36, "3", "3"),
					new ClassKey(1, 259, 78, 36, "0", "0"),
					new ClassKey(80, 259, 79, 36, ".", "."),
					new ClassKey(160, 259, 39, 36,"&!?","btkeyb_sonder",null, 4, null),
					new ClassKey(200, 259, 38, 36,"abc","btkeyb_alpha",null, 4, null),
				};
		/// <summary>
		/// Six columns at 1, 40, 80, 120, 160 and 200 and five rows from 149 to 266 give 30
		/// entries. Twelve of them carry empty strings and only fill grid slots. "\\" is the C#
		/// form of one backslash. The last row ends at 266 + 29 = 295.
		/// </summary>
		private static ClassKey[] sonder_keys =
			new ClassKey[]
				{
					new ClassKey(1, 149, 38, 28, ".", "."),
					new ClassKey(40, 149, 39, 28, ",", ","),
					new ClassKey(80, 149, 39, 28, ";", ";"),
					new ClassKey(120, 149, 39, 28, "_", "_"),
					new ClassKey(160, 149, 39, 28, "@", "@"),
					new ClassKey(200, 149, 38, 28, "!", "!"),
					new ClassKey(1, 178, 38, 28, "+", "+"),
					new ClassKey(40, 178, 39, 28, "-", "-"),
					new ClassKey(80, 178, 39, 28, "=", "="),
					new ClassKey(120, 178, 39, 28, "(", "("),
					new ClassKey(160, 178, 39, 28, ")", ")"),
					new ClassKey(200, 178, 38, 28, "%", "%"),
					new ClassKey(1, 207, 38, 28, "&", "&"),
					new ClassKey(40, 207, 39, 28, "$", "$"),
					new ClassKey(80, 207, 39, 28, "/", "/"),
					new ClassKey(120, 207, 39, 28, "\\", "\\"),
					new ClassKey(160, 207, 39, 28, "", ""),
					new ClassKey(200, 207, 38, 28, "", ""),
					new ClassKey(1, 236, 38, 29, "", ""),
					new ClassKey(40, 236, 39, 29, "", ""),
					new ClassKey(80, 236, 39, 29, "", ""),
					new ClassKey(120, 236, 39, 29, "", ""),
					new ClassKey(160, 236, 39, 29, "", ""),
					new ClassKey(200, 236, 38, 29, "", ""),
					new ClassKey(1, 266, 38, 29, "", ""),
					new ClassKey(40, 266, 39, 29, "", ""),
					new ClassKey(80, 266, 39, 29, "", ""),
					new ClassKey(120, 266, 39, 29, "", ""),
					new ClassKey(160, 266, 39, 29,"123","bt123",null, 4, null),
					new ClassKey(200, 266, 38, 29,"abc","btkeyb_alpha",null, 4, null),
				};
		/// <summary>
		/// A two-by-two grid at first values 25 and 125 and second values 100 and 190, with every
		/// key 88 and 53. Labels break onto a second line with \n.
		/// </summary>
		private static ClassKey[] main_keys =
			new ClassKey[]{
				new ClassKey(25, 100, 88, 53, "Aufmass-\nÜbersicht", "btSchnittholz", null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpAufmass,bmpAufmassPressed}),
				new ClassKey(125,100, 88, 53, "Stammdaten", "btStammdaten", null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpStammdaten,bmpStammdatenPressed}),
				new ClassKey(25, 190,  88, 53, "System-\nInfo", "btInfo", null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpSysteminfo,bmpSysteminfoPressed}),
				new ClassKey(125, 190, 88, 53, "Funktionen /\nEinstellungen", "btEinstellungen", null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpFunktionen,bmpFunktionenPressed})
			};

		/// <summary>
		/// Five keys with third value 48 start every 48 units from 0, so they cover 0 to 240
		/// exactly; 242 + 53 = 295, the same bottom edge as the input keyboards.
		/// </summary>
		private static ClassKey[] aufmasssel_liste_keys =
			new ClassKey[]{
				new ClassKey(0, 242, 48, 53, "Neu", "btNeuesAufmass",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpNeu,bmpNeuPressed}),
				new ClassKey(48, 242, 48, 53, "Bearb.", "btBearbeiten",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpOeffnen,bmpOeffnenPressed}),
				new ClassKey(96, 242, 48, 53, "Kopf", "btKopfdaten",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpBearbeiten,bmpBearbeitenPressed}),
				new ClassKey(144, 242, 48, 53, "Ausw.", "btAuswertung",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpVorschau,bmpVorschauPressed}),
				new ClassKey(192, 242, 48, 53, "Lösch.", "btLoeschen",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpLoeschen,bmpLoeschenPressed}),
			};
		/// <summary>
		/// Three keys of 80 fill the same 0-to-240 row at 242.
		/// </summary>
		private static ClassKey[] aufmasssel_paramdruck_keys =
			new ClassKey[]{
				new ClassKey(0, 242, 80, 53, "Parameter", "btParameter",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpParameter,bmpParameterPressed}),
				new ClassKey(80, 242, 80, 53, "Drucken", "btDrucken",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpDrucken,bmpDruckenPressed}),
				new ClassKey(160, 242, 80, 53, "Sichern", "btBackup",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpBackup,bmpBackupPressed}),
			};
		/// <summary>
		/// Two keys of 90 at 15 and 120 end at 105 and 210. That leaves 15 on the left, 15 between
		/// the keys and 30 on the right.
		/// </summary>
		private static  ClassKey[] aufmasssel_due_keys =
			new ClassKey[]{
				new ClassKey(15, 242, 90, 53, "DÜ-markieren", "btDueMarkieren",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpDueMarkieren,bmpDueMarkierenPressed}),
				new ClassKey(120, 242, 90, 53, "Aufm. senden", "btDueSenden",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpDatenSenden,bmpDatenSendenPressed}),
			};

		/// <summary>
		/// Six text-only keys with flag 1 in a three-by-two grid: columns at 2, 81 and 160 (step
		/// 79, third value 77) and rows at 195 and 245 (fourth value 45). Each label puts a short
		/// code first and continues on further lines via \n.
		/// </summary>
		private static ClassKey[] auswahlerfassung_neu_keys =
			new ClassKey[]{
				new ClassKey(2, 195, 77, 45, "PAK\nPaketweise", "btPAK",null, 1, null),
				new ClassKey(81, 195, 77, 45, "BLO\nBlockweise", "btBLO",null, 1, null),
				new ClassKey(160, 195, 77, 45, "PAR\nBlockw.\nParallel", "btPAR",null, 1, null),
				new ClassKey(2, 245, 77, 45, "QUE\nQuerschnitt", "btQUE",null, 1, null),
				new ClassKey(81, 245, 77, 45, "m23\nm2/m3\nEingabe", "btM23",null, 1, null),
				new ClassKey(160, 245, 77, 45, "PLA\nPlatten", "btPLA",null, 1, null),
			};
		/// <summary>
		/// Four keys of 60 fill the row at 195 from 0 to 240; a second row at 250 holds only two
		/// keys, at 0 and 60. Its Bearb. key is named btOeffnen, while aufmasssel_liste_keys names
		/// the same label btBearbeiten, although both use the bmpOeffnen pair.
		/// </summary>
		private static  ClassKey[] auswahlerfassung_paket_keys =
			new ClassKey[]{
				new ClassKey(0, 195, 60, 53, "Bearb.", "btOeffnen",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpOeffnen,bmpOeffnenPressed}),
				new ClassKey(60, 195, 60, 53, "Kopf", "btKopfdaten",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpBearbeiten,bmpBearbeitenPressed}),
				new ClassKey(120, 195, 60, 53, "Ausw.", "btAuswertung",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpVorschau,bmpVorschauPressed}),
				new ClassKey(180, 195, 60, 53, "Löschen", "btLoeschen",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpLoeschen,bmpLoeschenPressed}),
				new ClassKey(0, 250, 60, 53, "Korrektur", "btKorrektur",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpKorrektur,bmpKorrekturPressed}),
				new ClassKey(60, 250, 60, 53, "Sichern", "btBackup",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpBackup,bmpBackupPressed}),
			};

		/// <summary>
		/// Two keys at first value 215 and second values 25 and 105, both named btBOOK with the
		/// bmpLupe pair. This one array instance is passed to keyb_book, keyb_AUFMASS_alpha,
		/// keyb_AUFMASS_num and keyb_AUFMASS_sonder.
		/// </summary>
		private static  ClassKey[] book_keys =
			new ClassKey[]{
				new ClassKey(215, 25, 20, 20,"","btBOOK",null, 512, new System.Drawing.Bitmap[]{bmpLupe,bmpLupePressed}),
				new ClassKey(215, 105, 20, 20,"","btBOOK",null, 512, new System.Drawing.Bitmap[]{bmpLupe,bmpLupePressed}),
			};
		/// <summary>
		/// The same two keys as book_keys, except that the first value is 400, beyond the 240 every
		/// ClassKeyboard here is built with. Only keyb_AUFMASS_alpha_nobooks takes this array.
		/// </summary>
		private static ClassKey[] nobook_keys =
			new ClassKey[]{
				new ClassKey(400, 25, 20, 20,"","btBOOK",null, 512, new System.Drawing.Bitmap[]{bmpLupe,bmpLupePressed}),
        new ClassKey(400, 105, 20, 20,"","btBOOK",null, 512, new System.Drawing.Bitmap[]{bmpLupe,bmpLupePressed}),
			};
		/// <summary>
		/// Seven entries use the constructor with two trailing integers: the first runs from 0 to 6
		/// and the second is 1 in each. Their second values step by 21 from 149 with 20, so the
		/// last ends at 275 + 20 = 295. Two page keys with flag 0 at 209 split 149 to 295 into 73 +
		/// 73. keyb_kunde and keyb_vermesser share this array and both pass 7, the number of
		/// indexed entries.
		/// </summary>
		private static ClassKey[] books_keys =
			new ClassKey[]{
				new ClassKey(1, 149, 207, 20, 0, 1),
        new ClassKey(1, 170, 207, 20, 1, 1),
        new ClassKey(1, 191, 207, 20, 2, 1),
        new ClassKey(1, 212, 207, 20, 3, 1),
        new ClassKey(1, 233, 207, 20, 4, 1),
        new ClassKey(1, 254, 207, 20, 5, 1),
        new ClassKey(1, 275, 207, 20, 6, 1),
				new ClassKey(209, 149, 30, 73,"","page_up",null, 0, new  System.Drawing.Bitmap[]{bmpPageUp,bmpPageUpPressed}),
				new ClassKey(209, 222, 30, 73,"","page_down",null, 0, new System.Drawing.Bitmap[]{bmpPageDown,bmpPageDownPressed}),
			};
		/// <summary>
		/// Nine indexed entries, 0 to 8 with trailing 4, form a three-by-three grid: first values
		/// 1, 69 and 138; second values 149, 198 and 247 (step 49 with 48, so the last ends at
		/// 295). The page keys are the same as in books_keys. Four keyboards pass this array
		/// together with 9, the count of indexed entries.
		/// </summary>
		private static ClassKey[] books2_keys =
			new ClassKey[]{
				new ClassKey(1, 149, 67, 48, 0, 4),
				new ClassKey(69, 149, 68, 48, 1, 4),
				new ClassKey(138, 149, 68, 48, 2, 4),

				new ClassKey(1, 198, 67, 48, 3, 4),
				new ClassKey(69, 198, 68, 48, 4, 4),
				new ClassKey(138, 198, 68, 48, 5, 4),

				new ClassKey(1, 247, 67, 48, 6, 4),
				new ClassKey(69, 247, 68, 48, 7, 4),
				new ClassKey(138, 247, 68, 48, 8, 4),
				new ClassKey(209, 149, 30, 73,"","page_up",null, 0, new  System.Drawing.Bitmap[]{bmpPageUp,bmpPageUpPressed}),
				new ClassKey(209, 222, 30, 73,"","page_down",null, 0, new System.Drawing.Bitmap[]{bmpPageDown,bmpPageDownPressed}),
			};
		/// <summary>
		/// A &lt;Menü&gt; bar takes 149 for 19, so the indexed grid starts at 169, with rows of 41,
		/// 41 and 42 at 169, 211 and 253, ending at 295. The page keys shrink to 62 each (169 to
		/// 231 and 233 to 295) and use the Small bitmap pairs. keyb_POS_einzelqualitaet passes 9,
		/// matching the nine indexed entries.
		/// </summary>
		private static ClassKey[] pos_book_menu_keys =
				new ClassKey[]{
				new ClassKey(1, 149, 237, 19,"<Menü>","btMenu",null, KeyFlagMenuButton, null),

				new ClassKey(1, 169, 67, 41, 0, 4),
				new ClassKey(69, 169, 68, 41, 1, 4),
				new ClassKey(138, 169, 68, 41, 2, 4),

				new ClassKey(1, 211, 67, 41, 3, 4),
				new ClassKey(69, 211, 68, 41, 4, 4),
				new ClassKey(138, 211, 68, 41, 5, 4),

				new ClassKey(1, 253, 67, 42, 6, 4),
				new ClassKey(69, 253, 68, 42, 7, 4),
				new ClassKey(138, 253, 68, 42, 8, 4),

				new ClassKey(209, 169, 30, 62,"","page_up",null, 0, new  System.Drawing.Bitmap[]{bmpPageUpSmall,bmpPageUpSmallPressed}),
				new ClassKey(209, 233, 30, 62,"","page_down",null, 0, new System.Drawing.Bitmap[]{bmpPageDownSmall,bmpPageDownSmallPressed}),
			};

		/// <summary>
		/// Under the &lt;Menü&gt; bar sits a four-by-four grid: rows at 169, 200, 232 and 264 (264
		/// + 31 = 295) and columns at 1, 60, 119 and 179. The first column holds four icon keys
		/// with flag 512 and small bitmap pairs. The digits fill the rest in 7-8-9, 4-5-6, 1-2-3
		/// order, and the bottom row holds &lt;Wh.&gt;, 0 and the decimal point.
		/// </summary>
		private static ClassKey[] pos_num_menu_keys =
			new ClassKey[]{
				new ClassKey(1, 149, 237, 19,"<Menü>","btMenu",null, KeyFlagMenuButton, null),

				new ClassKey(1, 169, 58, 30, "", "btWechselButton", null, 512,new  System.Drawing.Bitmap[]{bmpWechselSmall,bmpWechselSmallPressed}),
				new ClassKey(60, 169, 58, 30, "7", "7"),
				new ClassKey(119, 169, 59, 30, "8", "8"),
				new ClassKey(179, 169, 59, 30, "9", "9"),

				new ClassKey(1, 200, 58, 31, "", "btm3", null, 512,new  System.Drawing.Bitmap[]{bmpVorschauSmall,bmpVorschauSmallPressed}),
				new ClassKey(60, 200, 58, 31, "4", "4"),
				new ClassKey(119, 200, 59, 31, "5", "5"),
				new ClassKey(179, 200, 59, 31, "6", "6"),

				new ClassKey(1, 232, 58, 31, "", "btMPrev", null, 512,new  System.Drawing.Bitmap[]{bmpMovePrevSmall,bmpMovePrevSmallPressed}),
				new ClassKey(60, 232, 58, 31, "1", "1"),
				new ClassKey(119, 232, 59, 31, "2", "2"),
				new ClassKey(179, 232, 59, 31, "3", "3"),

				new ClassKey(1,264, 58, 31, "", "btMNext", null, 512,new  System.Drawing.Bitmap[]{bmpMoveNextSmall,bmpMoveNextSmallPressed}),
				new ClassKey(60, 264, 58, 31,"<Wh.>","btWiederholung",null, KeyFlagMenuButton, null),
				new ClassKey(119, 264, 59, 31, "0", "0"),
				new ClassKey(179, 264, 59, 31, ".", "."),
			};

		/// <summary>
		/// Only three icon keys sit under the bar: Löschen at 2, then Anfang and Ende stacked at
		/// 61, with second values 169 and 230.
		/// </summary>
		private static  ClassKey[] pos_menu_keys =
			new ClassKey[]{
				new ClassKey(1, 149, 237, 19,"<Menü>","btMenu",null, KeyFlagMenuButton, null),

				new ClassKey(2, 169, 54, 53, "Löschen", "btLoeschen",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpLoeschen,bmpLoeschenPressed}),
				new ClassKey(61, 169, 54, 53, "Anfang", "btAnfang",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpAnfang,bmpAnfangPressed}),
				new ClassKey(61, 230, 54, 53, "Ende", "btEnde",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpEnde,bmpEndePressed}),
			};

		/// <summary>
		/// Konfig fills a column with 196 + 42 = 238 and 169 + 126 = 295. The three unlabeled
		/// flag-50 keys stack to its left with 41, 41 and 42, also ending at 295.
		/// </summary>
		private static ClassKey[] pos_wechsel_keys =
			new ClassKey[]{
				new ClassKey(1, 149, 237, 19,"<Menü>","btMenu",null, KeyFlagMenuButton, null),

				new ClassKey(196, 169, 42, 126, "Konfig", "btWechsel",null, KeyFlagMenuButton, null),
				new ClassKey(1, 169, 195, 41, "", "btWechsel1",null, 50, null),
				new ClassKey(1, 211, 195, 41, "", "btWechsel2",null, 50, null),
				new ClassKey(1, 253, 195, 42, "", "btWechsel3",null, 50, null),
			};

		/// <summary>
		/// Six text-only flag-1 keys sit in two columns at 5 and 125 (third value 110) and in rows
		/// at 30, 80 and 130 (step 50). btKunden then spans both columns with 230 at row 180, and
		/// two icon keys sit at second value 230.
		/// </summary>
		private static  ClassKey[] stammdaten_keys =
			new ClassKey[]{
				new ClassKey(5, 30, 110, 40, "Holzsorte", "btHolzsorte", null, 1, null),
				new ClassKey(125, 30, 110, 40, "Zusatz", "btZusatz", null, 1, null),
                new ClassKey(5, 80, 110, 40, "Qualität", "btQualitaet", null, 1, null),
                new ClassKey(125, 80, 110, 40, "Einzel-Qualität", "btEinzelQualitaet", null, 1, null),
				new ClassKey(5, 130, 110, 40, "Holzart", "btHolzart", null, 1, null),
				new ClassKey(125, 130, 110, 40, "Vermesser", "btVermesser", null, 1, null),
				new ClassKey(5, 180, 230, 40, "Kundenadressen", "btKunden", null, 1, null),
				new ClassKey(16, 230, 88, 53, "Stammdaten\nsenden", "btStammdatenSenden",null, KeyFlagIcon,new System.Drawing.Bitmap[]{bmpStammdatenSenden,bmpStammdatenSendenPressed}),
				new ClassKey(136, 230, 88, 53, "Stammdaten\nempfangen", "btStammdatenEmpfangen",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpStammdatenEmpfangen,bmpStammdatenEmpfangenPressed}),
			};

		/// <summary>
		/// Holds only the &lt;Menü&gt; bar, at 129 rather than the 149 used by the POS arrays.
		/// Three keyboards share this one array and differ only in the input keyboard they chain
		/// to.
		/// </summary>
		private static ClassKey[] stammdaten_menu_keys =
			new ClassKey[]
				{
					new ClassKey(1, 129, 238, 19, "<Menü>", "btMenu", null, KeyFlagMenuButton, null)
				};
		/// <summary>
		/// The bar plus five icon keys: three at 159 (first values 5, 84 and 158) and two at 240
		/// below the second and third, leaving the first slot of the lower row empty. The keys
		/// labelled Letzer and Nächster are named btMPrev and btMNext.
		/// </summary>
		private static  ClassKey[] stammdaten_menu_buttons_keys =
			new ClassKey[]{
				new ClassKey(1, 129, 238, 19, "<Menü>", "btMenu",null, KeyFlagMenuButton, null),

				new ClassKey(5, 159, 74, 53, "Löschen", "btLoeschen",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpLoeschen,bmpLoeschenPressed}),
				new ClassKey(84, 159, 74, 53, "Letzer", "btMPrev",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpMovePrev,bmpMovePrevPressed}),
				new ClassKey(158, 159, 74, 53, "Anfang", "btAnfang",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpAnfang,bmpAnfangPressed}),
				new ClassKey(84, 240, 74, 53, "Nächster", "btMNext",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpMoveNext,bmpMoveNextPressed}),
				new ClassKey(158, 240, 74, 53, "Ende", "btEnde",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpEnde,bmpEndePressed}),
			};

		/// <summary>
		/// Same contents as stammdaten_menu_keys, but built as separate ClassKey objects, so the
		/// keyb_KUNDEN keyboards are not constructed from the keyb_STAMMDATENPOS key instances.
		/// </summary>
		private static  ClassKey[] kunden_menu_keys =
			new ClassKey[]
				{
					new ClassKey(1, 129, 238, 19, "<Menü>", "btMenu", null, KeyFlagMenuButton, null)
				};
		/// <summary>
		/// Same layout, labels and names as stammdaten_menu_buttons_keys, constructed as separate
		/// objects.
		/// </summary>
		private static  ClassKey[] kunden_menu_buttons_keys =
			new ClassKey[]{
				new ClassKey(1, 129, 238, 19, "<Menü>", "btMenu",null, KeyFlagMenuButton, null),

				new ClassKey(5, 159, 74, 53, "Löschen", "btLoeschen",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpLoeschen,bmpLoeschenPressed}),
				new ClassKey(84, 159, 74, 53, "Letzer", "btMPrev",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpMovePrev,bmpMovePrevPressed}),
				new ClassKey(158, 159, 74, 53, "Anfang", "btAnfang",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpAnfang,bmpAnfangPressed}),
				new ClassKey(84, 240, 74, 53, "Nächster", "btMNext",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpMoveNext,bmpMoveNextPressed}),
				new ClassKey(158, 240, 74, 53, "Ende", "btEnde",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpEnde,bmpEndePressed}),
			};

		/// <summary>
		/// A two-column grid at 25 and 125 with rows at 30, 120 and 210. The fifth key,
		/// Daten-\nsicherung, sits alone at 25/210 and uses the BACKUP_RESTORE pair.
		/// </summary>
		private static  ClassKey[] setup_keys =
			new ClassKey[]{
				new ClassKey(25, 30, 88, 53, "Drucker", "btDrucker",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpDrucken,bmpDruckenPressed}),
				new ClassKey(125, 30, 88, 53, "Drucker-\nProgramm", "btDruckerProgramm",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpDrucken2,bmpDrucken2Pressed}),
				new ClassKey(25, 120, 88, 53, "System", "btSystem",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpFunktionen,bmpFunktionenPressed}),
				new ClassKey(125, 120, 88, 53, "Lizenz-\nnummer", "btLizenz",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpSchluessel,bmpSchluesselPressed}),
				new ClassKey(25, 210, 88, 53, "Daten-\nsicherung", "btDataBackup",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpBackup_Restore,bmpBackup_RestorePressed}),
			};

		/// <summary>
		/// A single wide key from 10 for 220, ending at 230, with flag 4 and no bitmaps.
		/// </summary>
		private static ClassKey[] printer_keys =
			new ClassKey[]{
				new ClassKey(10, 245, 220, 30, "Testausdruck", "btTestprint", null, 4, null),
			};

		/// <summary>
		/// Two text keys with a literal 2, the same value as KeyFlagMenuButton, at 10 and 130, each
		/// 100 wide.
		/// </summary>
		private static ClassKey[] print_keys =
			new ClassKey[]{
				new ClassKey(10, 275, 100, 35, "Abbrechen", "btAbbrechen", null, 2, null),
				new ClassKey(130,275, 100, 35, "Drucken", "btDrucken", null, 2, null),
			};

		/// <summary>
		/// Three icon keys at 24, 96 and 168 (step 72, third value 48). Since 168 + 48 = 216 and
		/// 240 − 216 = 24, the margins at both ends are 24.
		/// </summary>
		private static  ClassKey[] kundensel_keys =
			new ClassKey[]{
				new ClassKey(24, 242, 48, 53, "Neu", "btNeu",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpNeu,bmpNeuPressed}),
				new ClassKey(96, 242, 48, 53, "Bearb.", "btBearbeiten",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpOeffnen,bmpOeffnenPressed}),
				new ClassKey(168, 242, 48, 53, "Lösch.", "btLoeschen",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpLoeschen,bmpLoeschenPressed}),
			};

    /// <summary>
    /// Sichern and Wiederherst. use the same first and second values (25 or 125, and 210) as the
    /// bottom row of setup_keys.
    /// </summary>
    private static  ClassKey[] databackup_keys =
      new ClassKey[]{
				new ClassKey(25, 210, 88, 53, "Sichern", "btBackup",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpBackup,bmpBackupPressed}),
				new ClassKey(125, 210, 88, 53, "Wiederherst.", "btRestore",null, KeyFlagIcon, new System.Drawing.Bitmap[]{bmpRestore,bmpRestorePressed}),
			};

		#endregion ********************************************************

		#region Tastaturen in Form-Kachel-Logik ********************************************************

		/// <summary>
		/// Root of the chains, built from leiste_keys with null as its last argument. Every other
		/// keyboard except keyb_PRINT reaches it, either directly or through keyb_alpha, keyb_num,
		/// keyb_sonder or keyb_book. It must stay first among the keyboards; declared later, it
		/// would be null when the keyboards below are built.
		/// </summary>
		public static ClassKeyboard keyb_leiste        = new ClassKeyboard(0, 0, 240, 320, leiste_keys, null);
		/// <summary>
		/// The alpha, num and sonder keyboards hold only character keys and chain to keyb_leiste.
		/// They are themselves last arguments of the AUFMASS, STAMMDATENPOS and KUNDEN keyboards,
		/// so they must stay above those.
		/// </summary>
		public static  ClassKeyboard keyb_alpha         = new ClassKeyboard(0,0, 240, 320, alpha_keys, keyb_leiste);
		public static  ClassKeyboard keyb_num           = new ClassKeyboard(0,0, 240, 320, num_keys, keyb_leiste);
		public static  ClassKeyboard keyb_sonder        = new ClassKeyboard(0,0, 240, 320, sonder_keys, keyb_leiste);
		/// <summary>
		/// Built on book_keys; it is the last argument of keyb_kunde and keyb_vermesser, which
		/// reach keyb_leiste through it.
		/// </summary>
		public static  ClassKeyboard keyb_book          = new ClassKeyboard(0,0, 240, 320, book_keys, keyb_leiste);
		public static  ClassKeyboard keyb_Main          = new ClassKeyboard(0,0, 240, 320, main_keys, keyb_leiste);
		public static  ClassKeyboard keyb_AUFMASSSEL_LISTE          = new ClassKeyboard(0,0, 240, 320, aufmasssel_liste_keys, keyb_leiste);
		public static  ClassKeyboard keyb_AUFMASSSEL_PARAMDRUCK   = new ClassKeyboard(0,0, 240, 320, aufmasssel_paramdruck_keys, keyb_leiste);
		public static  ClassKeyboard keyb_AUFMASSSEL_DUE          = new ClassKeyboard(0,0, 240, 320, aufmasssel_due_keys, keyb_leiste);
		public static  ClassKeyboard keyb_AUSWAHLERFASSUNG_NEU          = new ClassKeyboard(0,0, 240, 320, auswahlerfassung_neu_keys, keyb_leiste);
		public static  ClassKeyboard keyb_AUSWAHLERFASSUNG_PAKET        = new ClassKeyboard(0,0, 240, 320, auswahlerfassung_paket_keys, keyb_leiste);
		/// <summary>
		/// These four reuse book_keys or nobook_keys but chain to an input keyboard instead of
		/// keyb_leiste, so they reach keyb_leiste two levels down.
		/// </summary>
		public static  ClassKeyboard keyb_AUFMASS_alpha = new ClassKeyboard(0,0, 240, 320, book_keys, keyb_alpha);
		public static  ClassKeyboard keyb_AUFMASS_alpha_nobooks = new ClassKeyboard(0,0, 240, 320, nobook_keys, keyb_alpha);
		public static  ClassKeyboard keyb_AUFMASS_num   = new ClassKeyboard(0,0, 240, 320, book_keys, keyb_num);
		public static  ClassKeyboard keyb_AUFMASS_sonder   = new ClassKeyboard(0,0, 240, 320, book_keys, keyb_sonder);
		/// <summary>
		/// Uses the longer constructor. After the array come two myGlobals values, the string
		/// tbKundenKuerzel, 7 (the number of indexed entries in books_keys), 100 and the keyboard
		/// to chain to. Both myGlobals values are read once, at class initialization, and passed by
		/// value.
		/// </summary>
		public static  ClassKeyboard keyb_kunde = new ClassKeyboard(0, 0, 240, 320, books_keys, myGlobals.sKundeName, myGlobals.sKundeKuerzel, "tbKundenKuerzel", 7, 100, keyb_book);
		/// <summary>
		/// Passes myGlobals.sVermesserName in both myGlobals slots, where keyb_kunde passes two
		/// different fields.
		/// </summary>
		public static  ClassKeyboard keyb_vermesser = new ClassKeyboard(0, 0, 240, 320, books_keys, myGlobals.sVermesserName, myGlobals.sVermesserName, "tbVermesserName", 7, 100, keyb_book);
		/// <summary>
		/// The four books2_keys keyboards pass 9 and 77, chain straight to keyb_leiste instead of
		/// keyb_book, and each passes the same myGlobals field twice.
		/// </summary>
		public static  ClassKeyboard keyb_holzart = new ClassKeyboard(0, 0, 240, 320, books2_keys, myGlobals.sHolzartKuerzel, myGlobals.sHolzartKuerzel, "tbHolzartKuerzel", 9, 77, keyb_leiste);
		public static  ClassKeyboard keyb_holzsorte = new ClassKeyboard(0, 0, 240, 320, books2_keys, myGlobals.sHolzsorteKuerzel, myGlobals.sHolzsorteKuerzel, "tbHolzsorteKuerzel", 9, 77, keyb_leiste);
		public static  ClassKeyboard keyb_zusatz = new ClassKeyboard(0, 0, 240, 320, books2_keys, myGlobals.sZusatzKuerzel, myGlobals.sZusatzKuerzel, "tbZusatzKuerzel", 9, 77, keyb_leiste);
		public static  ClassKeyboard keyb_qualitaet = new ClassKeyboard(0, 0, 240, 320, books2_keys, myGlobals.sQualitaetKuerzel, myGlobals.sQualitaetKuerzel, "tbQualitaetKuerzel", 9, 77, keyb_leiste);
		/// <summary>
		/// The three POS keyboards and keyb_STAMMDATEN chain directly to keyb_leiste.
		/// </summary>
		public static  ClassKeyboard keyb_POS_menu       = new ClassKeyboard(0,0, 240, 320, pos_menu_keys, keyb_leiste);
		public static  ClassKeyboard keyb_POS_num       = new ClassKeyboard(0,0, 240, 320, pos_num_menu_keys, keyb_leiste);
		public static  ClassKeyboard keyb_POS_wechsel       = new ClassKeyboard(0,0, 240, 320, pos_wechsel_keys, keyb_leiste);
		/// <summary>
		/// Same longer constructor, but its second myGlobals value is lEinzelQualitaetID instead of
		/// a second name field. Its array is pos_book_menu_keys, whose nine indexed entries match
		/// the 9 passed here.
		/// </summary>
		public static  ClassKeyboard keyb_POS_einzelqualitaet = new ClassKeyboard(0, 0, 240, 320, pos_book_menu_keys, myGlobals.sEinzelQualitaetBezeichnung, myGlobals.lEinzelQualitaetID, "tbtk_QualitaetID", 9, 77, keyb_leiste);
		public static  ClassKeyboard keyb_STAMMDATEN    = new ClassKeyboard(0,0, 240, 320, stammdaten_keys, keyb_leiste);
		/// <summary>
		/// Three keyboards share stammdaten_menu_keys and differ only in the input keyboard they
		/// chain to. keyb_STAMMDATENPOS_menu instead pairs the button set with keyb_leiste.
		/// </summary>
		public static  ClassKeyboard keyb_STAMMDATENPOS_num = new ClassKeyboard(0,0, 240, 320, stammdaten_menu_keys, keyb_num);
		public static  ClassKeyboard keyb_STAMMDATENPOS_alpha      = new ClassKeyboard(0,0, 240, 320, stammdaten_menu_keys, keyb_alpha);
		public static  ClassKeyboard keyb_STAMMDATENPOS_sonder      = new ClassKeyboard(0,0, 240, 320, stammdaten_menu_keys, keyb_sonder);
		public static  ClassKeyboard keyb_STAMMDATENPOS_menu      = new ClassKeyboard(0,0, 240, 320, stammdaten_menu_buttons_keys, keyb_leiste);

		/// <summary>
		/// These mirror the four STAMMDATENPOS keyboards in the same order, but use the separate
		/// kunden arrays.
		/// </summary>
		public static  ClassKeyboard keyb_KUNDEN_num = new ClassKeyboard(0,0, 240, 320, kunden_menu_keys, keyb_num);
		public static  ClassKeyboard keyb_KUNDEN_alpha      = new ClassKeyboard(0,0, 240, 320, kunden_menu_keys, keyb_alpha);
		public static  ClassKeyboard keyb_KUNDEN_sonder      = new ClassKeyboard(0,0, 240, 320, kunden_menu_keys, keyb_sonder);
		public static  ClassKeyboard keyb_KUNDEN_menu      = new ClassKeyboard(0,0, 240, 320, kunden_menu_buttons_keys, keyb_leiste);

		/// <summary>
		/// keyb_SETUP, keyb_PRINTER and keyb_KUNDENSEL chain directly to keyb_leiste.
		/// </summary>
		public static  ClassKeyboard keyb_SETUP         = new ClassKeyboard(0,0, 240, 320, setup_keys, keyb_leiste);
		public static  ClassKeyboard keyb_PRINTER       = new ClassKeyboard(0,0, 240, 320, printer_keys, keyb_leiste);
		/// <summary>
		/// The only keyboard besides keyb_leiste built with null as its last argument, so it is not
		/// chained to keyb_leiste.
		/// </summary>
		public static  ClassKeyboard keyb_PRINT         = new ClassKeyboard(0,0, 240, 320, print_keys, null);
		public static  ClassKeyboard keyb_KUNDENSEL     = new ClassKeyboard(0,0, 240, 320, kundensel_keys, keyb_leiste);
    /// <summary>
    /// Chains to keyb_leiste like the other single-array keyboards, and is declared last, after
    /// keyb_leiste already exists.
    /// </summary>
    public static  ClassKeyboard keyb_DATABACKUP    = new ClassKeyboard(0, 0, 240, 320, databackup_keys, keyb_leiste);

		#endregion Tastaturen in Form-Kachel-Logik ********************************************************

	}
}
