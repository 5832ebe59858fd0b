/*
 * Wraps an XML settings file kept beside the running assembly. The constructor loads it once; Read
 * returns the text of a child element under the first element with a given tag; Write changes that
 * text and saves the whole file at once. The public static strings are the tag names callers pass,
 * and per their comments the underscore ones name the sections of the file.
 */
using System;
using System.IO;
using System.Data.SqlServerCe;

using System.Reflection;
using System.Xml;
using System.Windows.Forms;
using Sense.Forms;
using Sense.Db;

using OpenNETCF.Windows.Forms;

namespace DorvoTec
{
    public class myConfiguration
    {
		private XmlDocument xmlDoc;
		private string sPath;
		public static string _ALLGEMEIN = "Allgemein";						// im Sinne der xml-Datei
		public static string Lizenznummer = "Lizenznummer";
		public static string Datum = "Datum";
		public static string Count = "Count";
		public static string Datensicherungspfad = "Datensicherungspfad";
		public static string AutomatischeSicherung = "AutomatischeSicherung";
		public static string _DRUCKER = "Drucker";							// im Sinne der xml-Datei
		public static string Drucker = "Drucker";
		public static string Schnittstelle = "Schnittstelle";
		public static string Baud = "Baud";
        public static string _DRUCKEN = "Drucken";							// im Sinne der xml-Datei
        public static string Seitenform = "Seitenform";
        public static string Kopf = "Kopf";
        public static string Fuss = "Fuss";
        public static string Exemplare = "Exemplare";
        public static string AllesDrucken = "AllesDrucken";
        public static string Zusammenfassung = "Zusammenfassung";
        public static string _DRUCKER_PROGRAMM = "Drucker_Programm";  // im Sinne der xml-Datei
        public static string Endlospapier = "Endlospapier";
        public static string Adressdatei = "Adressdatei";
		public static string Druckform_Paketsumme = "Druckform_Paketsumme";
		public static string Druckform_Zusammenstellung = "Druckform_Zusammenstellung";
		public static string ZusammenstellungSeite = "ZusammenstellungSeite";
		public static string ZeilenProSeite = "ZeilenProSeite";
		public static string AdresseAbZeile = "AdresseAbZeile";
        public static string ListeAbZeile = "ListeAbZeile";
        public static string Seite2AbZeile = "Seite2AbZeile";
		public static string Bemerkungen1 = "Bemerkungen1";
		public static string Bemerkungen2 = "Bemerkungen2";
		public static string Bemerkungen3 = "Bemerkungen3";
		public static string Kopf1_1 = "Kopf1_1";
		public static string Kopf1_2 = "Kopf1_2";
		public static string Kopf1_3 = "Kopf1_3";
		public static string Fuss1_1 = "Fuss1_1";
		public static string Fuss1_2 = "Fuss1_2";
		public static string Kopf2_1 = "Kopf2_1";
		public static string Kopf2_2 = "Kopf2_2";
		public static string Kopf2_3 = "Kopf2_3";
		public static string Fuss2_1 = "Fuss2_1";
		public static string Fuss2_2 = "Fuss2_2";

		/// <summary>
		/// Konstruktor
		/// </summary>
		public myConfiguration(string FileName)
		{
			try
			{
				xmlDoc = new XmlDocument();
				// With no resolver, Load does not fetch external resources referenced in the file.
				xmlDoc.XmlResolver = null;
				// CodeBase is a URI; going through Uri.LocalPath gives a file-system directory, to
				// which the given file name is appended.
				sPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
				sPath = sPath + "\\" + FileName;
				if (! File.Exists(sPath))

				{
					// The message names myAppClass.CONFIGURATION_FILE_NAME, not the FileName
					// argument. xmlDoc stays empty, so every later Read returns an empty string
					// and every Write fails and is logged.
					MessageBox.Show(myAppClass.CONFIGURATION_FILE_NAME + " fehlt!");

				}
				else
				{
					xmlDoc.Load(sPath);
				}
			}
			catch (Exception ex)
			{
				// At the globals' own start the application object does not exist yet.
				if (myGlobals.theApp != null)
					myGlobals.theApp.WriteToLogFile(ToString() + " Konstruktor ", ex);
			}


		} // Konstruktor


		/// <summary>
		/// Destruktor
		/// </summary>
		~myConfiguration()
		{
		}

		/// <summary>
		/// Lesen einer Node
		/// </summary>
		public string Read(string node, string elem)
		{
			string ret;
			try
			{
				// Only the first element with that tag counts. A missing tag or child throws; the
				// exception is logged and turned into an empty string, so callers cannot tell a
				// missing entry from an empty one.
				XmlNodeList nodes = xmlDoc.GetElementsByTagName(node);
				ret = nodes[0].SelectSingleNode(elem).InnerText;
			}
			catch (Exception ex)
			{
				myGlobals.theApp.WriteToLogFile(ToString() + " Get ", ex);
				return ("");
			}
			return (ret);
		}

		/// <summary>
		/// Schreiben einer Node
		/// </summary>
		public void Write(string node, string elem, string value)
		{
			try
			{
				XmlNodeList nodes = xmlDoc.GetElementsByTagName(node);

				// Each successful call rewrites the whole file. If the node is missing, nothing is
				// changed or saved and the failure is only logged.
				nodes[0].SelectSingleNode(elem).InnerText = value;
				xmlDoc.Save(sPath);
			}
			catch (Exception ex)
			{
				myGlobals.theApp.WriteToLogFile(ToString() + " Get ", ex);
			}
		}
	}
}
