/*
 * Registers the table name and three column definitions with the ClassDbDataset base, following
 * the same constructor pattern as the other dataset classes here.
 */
using Sense.Db;
using Sense.Forms;

namespace DorvoTec
{
  /// <summary>
  ///   Dataset of table ZUSATZ
  /// </summary>
  public class DatasetZUSATZ : ClassDbDataset
  {
    #region fields in table ZUSATZ
    /// <summary>
    /// The trailing comma after the last entry adds no element, so the array holds exactly three
    /// definitions.
    /// </summary>
    private ClassDbField[] ZUSATZ_fields =
      new ClassDbField[] {
                    new ClassDbField("tk_ZusatzID",   ValidationType.NUMERIC,  6,  0, 1 ),
                    new ClassDbField("Kuerzel",       ValidationType.ALPHA,    3,  8 ),
                    new ClassDbField("Bezeichnung",   ValidationType.ALPHA,    40,  8 ),
                    
                 };
    #endregion fields in table ZUSATZ


    /// <summary>
    ///   Init dataset
    /// </summary>
    public DatasetZUSATZ()
    {
      this.TableName = "ZUSATZ";
      this.Fields = ZUSATZ_fields;
    }
  }
}
