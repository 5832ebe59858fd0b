/*
 * Describes the KOPF table to the Sense.Db dataset layer. The field array lists each column with
 * its validation type and size figures. The constructor hands that array and the table name to the
 * base dataset, so its queries and loads can address columns by name.
 */
using Sense.Db;
using Sense.Forms;

namespace DorvoTec
{
	/// <summary>
    /// DatasetKOPF erzeugen
    /// </summary>
    public class DatasetKOPF : ClassDbDataset
    {

        /// <summary>
        /// The three pk_ columns come first and are the only entries whose last argument is 1; the
        /// other twelve use 8.
        /// </summary>
        ClassDbField[] 
        KOPF_fields = new ClassDbField[]{
    new ClassDbField("pk_IDFile",ValidationType.numeric_type,6,0,1),
    new ClassDbField("pk_PaketNr",ValidationType.numeric_type,6,0,1),
    new ClassDbField("pk_BlockNr",ValidationType.numeric_type,6,0,1),
    new ClassDbField("tk_HolzartID",ValidationType.numeric_type,6,0,8),
    new ClassDbField("HolzartKuerzel",ValidationType.string_type,3,8),
    new ClassDbField("tk_HolzsorteID",ValidationType.numeric_type,6,0,8),
    new ClassDbField("HolzsorteKuerzel",ValidationType.string_type,3,8),
    new ClassDbField("tk_QualitaetID",ValidationType.numeric_type,6,0,8),
    new ClassDbField("QualitaetKuerzel",ValidationType.string_type,3,8),
    new ClassDbField("tk_ZusatzID",ValidationType.numeric_type,6,0,8),
    new ClassDbField("ZusatzKuerzel",ValidationType.string_type,3,8),
    new ClassDbField("Nennstaerke",ValidationType.numeric_type,3,0,8),
	new ClassDbField("Breite",ValidationType.numeric_type,2,0,8),
    new ClassDbField("PartieNr",ValidationType.numeric_type,6,0,8),
    new ClassDbField("Erfassungsart",ValidationType.numeric_type,1,0,8)	};


		/// <summary>
        /// Konstruktor
        /// </summary>
        public DatasetKOPF()
        {
            // The table name and the field list must both be set before the dataset is used,
            // because other code builds its SQL from TableName.
            TableName = "KOPF";
            Fields = KOPF_fields;
        }
    }
}
