/*
 * Binds the table name and its two column definitions to the ClassDbDataset base, which receives
 * them through its TableName and Fields members.
 */
using Sense.Db;
using Sense.Forms;

namespace DorvoTec
{
  /// <summary>
  ///   Dataset of table EINZELQUALITAET
  /// </summary>
  public class DatasetEINZELQUALITAET : ClassDbDataset
  {
    #region fields in table EINZELQUALITAET
    private ClassDbField[] EINZELQUALITAET_fields =
      new ClassDbField[] {
                    new ClassDbField("tk_EinzelqualitaetID", ValidationType.NUMERIC,  6,  0, 1 ),
                    new ClassDbField("Bezeichnung",          ValidationType.ALPHA,    5,  8 ),
                    
                 };
    #endregion fields in table EINZELQUALITAET


    /// <summary>
    ///   Init dataset
    /// </summary>
    public DatasetEINZELQUALITAET()
    {
      this.TableName = "EINZELQUALITAET";
      // The field initializer has already run when the constructor body starts, so Fields receives
      // this instance's populated array rather than null.
      this.Fields = EINZELQUALITAET_fields;
    }
  }
}
