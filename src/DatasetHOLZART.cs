/*
 * Binds the table name and three column definitions, a numeric one followed by two alphabetic
 * ones, to the ClassDbDataset base through its TableName and Fields members.
 */
using Sense.Db;
using Sense.Forms;

namespace DorvoTec
{
  /// <summary>
  ///   Dataset of table HOLZART
  /// </summary>
  public class DatasetHOLZART : ClassDbDataset
  {
    #region fields in table HOLZART
    /// <summary>
    /// Each instance builds its own array, since instance field initializers run once per
    /// construction.
    /// </summary>
    private ClassDbField[] HOLZART_fields =
      new ClassDbField[] {
                    new ClassDbField("tk_HolzartID",     ValidationType.NUMERIC,  6,  0, 1 ),
                    new ClassDbField("Kuerzel",          ValidationType.ALPHA,    3,  8 ),
                    new ClassDbField("Bezeichnung",      ValidationType.ALPHA,    40,  8 ),
                    
                 };
    #endregion fields in table HOLZART


    /// <summary>
    ///   Init dataset
    /// </summary>
    public DatasetHOLZART()
    {
      this.TableName = "HOLZART";
      this.Fields = HOLZART_fields;
    }
  }
}
