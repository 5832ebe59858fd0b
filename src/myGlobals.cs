/*
 * Holds process-wide static state shared by the forms: configuration, printer, the application
 * object, the bold font FormSYSTEM uses for its labels, and fixed-size lookup arrays. The
 * calculation helpers multiply dimensions into an area or volume and round the result to six
 * decimals with MyRound. The conversion and formatting helpers move values between a long scaled
 * by 10^6, a double, and 3- or 2-decimal text.
 */
using System;
using System.Drawing;

namespace DorvoTec
{
    class myGlobals
    {
        public const int arraySize = 700;
        /// <summary>
        /// Static fields initialise in declaration order when myGlobals is first used, so this
        /// object is constructed before any other member can be read. An exception here surfaces as
        /// a TypeInitializationException.
        /// </summary>
        public static myConfiguration Configuration = new myConfiguration(myAppClass.CONFIGURATION_FILE_NAME);

        public static myPrinter Printer = new myPrinter();

        public static bool bLicensed;
        /// <summary>
        /// Starts null, and FormSYSTEM dereferences it in InitDialog and its handlers, so it must
        /// be assigned before those run.
        /// </summary>
        public static myAppClass theApp;

        public static Font myFont = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold);

        public static long Erfassungsart;

        public static int PAR;

        public static string Version = "1.20";

        public static long pk_IDFile = -1;

        public static long[] pk_PaketNr = new long[9];
        public static long[] pk_BlockNr = new long[9];
        public static string[] QualitaetKuerzel = new string[9];
        public static string[] HolzartKuerzel = new string[9];

        public static cbData Wechsel1 = new cbData("", 0, 0, 0, 0, 0);
        public static cbData Wechsel2 = new cbData("", 0, 0, 0, 0, 0);
        public static cbData Wechsel3 = new cbData("", 0, 0, 0, 0, 0);

        /// <summary>
        /// Each of these lookup arrays has exactly arraySize (700) slots, indexes 0 to 699.
        /// </summary>
        public static string[] sKundeKuerzel = new string[arraySize];
        public static string[] sKundeName = new string[arraySize];
        public static string[] sVermesserName = new string[arraySize];
        public static string[] sHolzartKuerzel = new string[arraySize];
        public static string[] sHolzsorteKuerzel = new string[arraySize];
        public static string[] sZusatzKuerzel = new string[arraySize];
        public static string[] sQualitaetKuerzel = new string[arraySize];
        public static Int64[] lEinzelQualitaetID = new Int64[arraySize];
        public static string[] sEinzelQualitaetBezeichnung = new string[arraySize];

        public static double CalcM3(float fLaenge, float fBreite, float fStaerke)
        {
            double dVal;

            try
            {
                // The product is formed in float and then widened, so it carries float precision;
                // 4 × 0.5 × 0.25 gives 0.5 after rounding to six places.
                dVal = fLaenge * fBreite * fStaerke;
                dVal = MyRound(dVal, 6);
            }
            catch (Exception)
            {
                return 0;
            }

            return dVal;
        }

        public static double CalcM3(float fLaenge, float fBreite, float fStaerke, long fStueck)
        {
            double dVal;

            try
            {
                dVal = fLaenge * fBreite * fStaerke;
                // The piece count multiplies the widened double, so 2 × 0.5 × 0.1 with 10 pieces
                // gives 1 after rounding.
                dVal = dVal * fStueck;

                dVal = MyRound(dVal, 6);
            }
            catch (Exception)
            {
                return 0;
            }

            return dVal;
        }

        public static double CalcM2(float fLaenge, float fBreite)
        {
            double dVal;

            try
            {
                // Same float product as CalcM3 with two factors, so 2 × 0.75 gives 1.5.
                dVal = fLaenge * fBreite;
                dVal = MyRound(dVal, 6);
            }
            catch (Exception)
            {
                return 0;
            }

            return dVal;
        }

        public static double CalcM2(float fLaenge, float fBreite, long fStueck)
        {
            double dVal;

            try
            {
                dVal = fLaenge * fBreite;
                dVal = dVal * fStueck;

                dVal = MyRound(dVal, 6);
            }
            catch (Exception)
            {
                return 0;
            }

            return dVal;
        }

        public static double ConvertToDouble(Sense.Db.ClassDbField field)
        {
            double dVal;

            try
            {
                // Only a non-empty Long field converts, divided by 10^6 (1234567 becomes
                // 1.234567). Empty fields, other types and any exception all give 0.
                if (!(field.IsEmpty))
                {
                    switch (field.Type)
                    {
                        case Sense.Forms.ValidationType.Long:
                            dVal = Convert.ToDouble(field.lVal / Math.Pow(10, 6));
                            break;

                        default:
                            dVal = 0;
                            break;
                    }
                    return dVal;
                }
            }
            catch (Exception)
            {
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Inverse of ConvertToDouble: 1.234567 becomes 1234567, rounded to the nearest unit.
        /// </summary>
        public static long ConvertToLong(double dVal)
        {
            long lVal = 0;

            try
            {
                // Math.Round without a mode rounds an exact half to the even neighbour, unlike the
                // half-up MyRound.
                lVal = (long)Math.Round(dVal * Math.Pow(10, 6));
                return lVal;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static string GetRoundedStringValueM3(double dVal)
        {
            try
            {
                // Rounds half-up via MyRound, then formats with the current culture's decimal
                // separator: 0.0126 becomes 0.013. Any exception yields an empty string.
                return String.Format("{0:0.000}", MyRound(dVal, 3));
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static string GetRoundedStringValueM2(double dVal)
        {
            try
            {
                return String.Format("{0:0.00}", MyRound(dVal, 2));
            }
            catch (Exception)
            {
                return "";
            }
            
        }

        public static double MyRound(double val, int decimalplaces)
        {
            double dMultiplier = Math.Pow(10, decimalplaces);
            // Adding 0.5 before Floor rounds halves toward positive infinity: with 0 places, 2.5
            // gives 3 and -2.5 gives -2. With 2 places, 1.234 becomes 123.4 + 0.5 = 123.9, floored
            // to 123, giving 1.23.
            double dResultValue = (Math.Floor((val * dMultiplier) + (double)0.5) / dMultiplier);
            return dResultValue;
        }
    }
}
