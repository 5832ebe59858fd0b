/*
 * Loads one row of the PARAMETER table into static fields that the whole app can read.
 * FillParameter queries all rows ordered by pk_IDFile and moves the cursor until the key matches.
 * It then reads that row's columns into the fields. The values stay there until the next call
 * replaces them.
 */
using System;

namespace DorvoTec
{
    class PARAMETER
    {
        public static string Nennstaerke;
        public static string BreiteDezimal;
        public static string BreiteLaenge;
        public static string QualitaetEinzel;
        public static string QualitaetUmbenennen;
        public static string StaerkeLaenge;
        public static string StaerkeEingabe;
        public static string LaengeCursor;
        public static string LaengeVorbelegung;
        public static string BlockNrDruck;
        public static string BlockDruck;
        public static string PartieNr;
        public static long LieferscheinNr;

        public static void FillParameter(long pk_IDFile)
        {
            try
            {
                String strSql = "SELECT * FROM " + myGlobals.theApp.dsPARAMETER.TableName + " ORDER BY pk_IDFile ASC";
                myGlobals.theApp.dsPARAMETER.ExecSql(strSql);
                myGlobals.theApp.dsPARAMETER.MoveFirst();
                // For a key of 3 with rows 1, 2 and 3, the loop moves twice and stops on the third
                // row. If no row matches, the loop ends at Eof and the fields are read with the
                // cursor there.
                while (!myGlobals.theApp.dsPARAMETER.Eof)
                {
                    // Value is read directly, so a null key throws. The handler below catches it
                    // before any field is assigned, which leaves all fields as an earlier call set
                    // them.
                    if (myGlobals.theApp.dsPARAMETER.Load("pk_IDFile").lVal.Value == pk_IDFile)
                    {
                        break;
                    }
                    else
                    {
                        myGlobals.theApp.dsPARAMETER.MoveNext();
                    }
                }
                // The row is read only after the loop stops, so the cursor position the loop
                // leaves decides which row the fields receive.
                myGlobals.theApp.dsPARAMETER.ClearFields();
                myGlobals.theApp.dsPARAMETER.Read();
                // An exception partway through these assignments leaves the earlier fields with
                // new values and the later ones with old values.
                Nennstaerke = myGlobals.theApp.dsPARAMETER.Field("Nennstaerke").strVal;
                BreiteDezimal = myGlobals.theApp.dsPARAMETER.Field("BreiteDezimal").strVal;
                BreiteLaenge = myGlobals.theApp.dsPARAMETER.Field("BreiteLaenge").strVal;
                QualitaetEinzel = myGlobals.theApp.dsPARAMETER.Field("QualitaetEinzel").strVal;
                QualitaetUmbenennen = myGlobals.theApp.dsPARAMETER.Field("QualitaetUmbenennen").strVal;
                StaerkeLaenge = myGlobals.theApp.dsPARAMETER.Field("StaerkeLaenge").strVal;
                StaerkeEingabe = myGlobals.theApp.dsPARAMETER.Field("StaerkeEingabe").strVal;
                LaengeCursor = myGlobals.theApp.dsPARAMETER.Field("LaengeCursor").strVal;
                LaengeVorbelegung = myGlobals.theApp.dsPARAMETER.Field("LaengeVorbelegung").strVal;
                BlockNrDruck = myGlobals.theApp.dsPARAMETER.Field("BlockNrDruck").strVal;
                BlockDruck = myGlobals.theApp.dsPARAMETER.Field("BlockDruck").strVal;
                PartieNr = myGlobals.theApp.dsPARAMETER.Field("PartieNr").strVal;
                // An empty LieferscheinNr column counts as 0, so the row is taken over in full.
                LieferscheinNr = myGlobals.theApp.dsPARAMETER.Field("LieferscheinNr").lVal ?? 0;
            }
            catch (Exception ex)
            {
                myGlobals.theApp.WriteToLogFile("PARAMETER FillParameter ", ex);
            }
        }
    }
}
