/*
 * Describes the AUFMASS table to the database layer. Each entry in the column list gives a name, a
 * validation type and numeric sizing arguments. The constructor hands that list to the base
 * dataset together with the table name.
 */
using Sense.Db;
using Sense.Forms;


namespace DorvoTec
{
    public class DatasetAUFMASS : ClassDbDataset
    {
        /// <summary>
        /// The first two entries pass 1 as their last argument, where all others pass 8. The string
        /// columns take one argument fewer than the int columns.
        /// </summary>
        ClassDbField[] AUFMASS_fields = {
			new ClassDbField("pk_IDFile", ValidationType.int_type, 6, 0, 1),
			new ClassDbField("AufmassNr", ValidationType.int_type, 2, 0, 1),
		new ClassDbField("pk_AufmassGUID", ValidationType.string_type, 38, 8),
		new ClassDbField("KundenKuerzel", ValidationType.string_type, 10, 8),
		new ClassDbField("KundenNr", ValidationType.int_type, 10, 0, 8),
		new ClassDbField("tk_KundeID", ValidationType.int_type, 6, 0, 8),
		new ClassDbField("Datum", ValidationType.string_type, 10, 8),
		new ClassDbField("VermesserName", ValidationType.string_type, 40, 8),
		new ClassDbField("tk_VermesserID", ValidationType.int_type, 6, 0, 8),
		new ClassDbField("AuftragsNr", ValidationType.string_type, 10, 8),
		new ClassDbField("Bemerkung1", ValidationType.string_type, 35, 8),
		new ClassDbField("Bemerkung2", ValidationType.string_type, 35, 8),
		new ClassDbField("Bemerkung3",  ValidationType.string_type, 35, 8),
		new ClassDbField("Due", ValidationType.int_type, 1, 0, 8),
		new ClassDbField("Datum2",  ValidationType.string_type, 10, 8)
  };

  public DatasetAUFMASS()
  {
    this.TableName = "AUFMASS";
    Fields = AUFMASS_fields;
  }
}
}
