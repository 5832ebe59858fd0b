/*
 * Gives the ClassDbDataset base its table name and the three column definitions below, both
 * assigned when an instance is constructed.
 */
using Sense.Db;
using Sense.Forms;

namespace DorvoTec
{
  /// <summary>
  ///   Dataset of table QUALITAET
  /// </summary>
  public class DatasetQUALITAET : ClassDbDataset
  {
    #region fields in table QUALITAET
    /// <summary>
    /// The first entry uses numeric validation with five arguments, and the other two use
    /// alphabetic validation with four.
    /// </summary>
    private ClassDbField[] QUALITAET_fields =
      new ClassDbField[] {
                    new ClassDbField("tk_QualitaetID", ValidationType.NUMERIC,  6,  0, 1 ),
                    new ClassDbField("Kuerzel",        ValidationType.ALPHA,    3,  8 ),
                    new ClassDbField("Bezeichnung",    ValidationType.ALPHA,    40,  8 ),
                    
                 };
    #endregion fields in table QUALITAET


    /// <summary>
    ///   Init dataset
    /// </summary>
    public DatasetQUALITAET()
    {
      this.TableName = "QUALITAET";
      this.Fields = QUALITAET_fields;
    }
  }
}
