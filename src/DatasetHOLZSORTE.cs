/*
 * Supplies the ClassDbDataset base with the table name and a three-entry column list, both set
 * once in the constructor.
 */
using Sense.Db;
using Sense.Forms;

namespace DorvoTec
{
  /// <summary>
  ///   Dataset of table HOLZSORTE
  /// </summary>
  public class DatasetHOLZSORTE : ClassDbDataset
  {
    #region fields in table HOLZSORTE
    /// <summary>
    /// The entries stay in the order written here, and only the first entry passes a fifth
    /// constructor argument.
    /// </summary>
    private ClassDbField[] HOLZSORTE_fields =
      new ClassDbField[] {
                    new ClassDbField("tk_HolzsorteID", ValidationType.NUMERIC,  6,  0, 1 ),
                    new ClassDbField("Kuerzel",        ValidationType.ALPHA,    3,  8 ),
                    new ClassDbField("Bezeichnung",    ValidationType.ALPHA,    40,  8 ),
                    
                 };
    #endregion fields in table HOLZSORTE


    /// <summary>
    ///   Init dataset
    /// </summary>
    public DatasetHOLZSORTE()
    {
      this.TableName = "HOLZSORTE";
      this.Fields = HOLZSORTE_fields;
    }
  }
}
