/*
 * Hands the ClassDbDataset base the table name and a two-entry column list: a numeric column, then
 * an alphabetic one.
 */
using Sense.Db;
using Sense.Forms;

namespace DorvoTec
{
  /// <summary>
  ///   Dataset of table VERMESSER
  /// </summary>
  public class DatasetVERMESSER : ClassDbDataset
  {
    #region fields in table VERMESSER
    private ClassDbField[] VERMESSER_fields =
      new ClassDbField[] {
                    new ClassDbField("tk_VermesserID",   ValidationType.NUMERIC,  6,  0, 1 ),
                    new ClassDbField("Name",   ValidationType.ALPHA,    40,  8 ),
                 };
    #endregion fields in table VERMESSER


    /// <summary>
    ///   Init dataset
    /// </summary>
    public DatasetVERMESSER()
    {
      // Both assignments run on every construction, so each new instance starts with the same name
      // and definitions.
      this.TableName = "VERMESSER";
      this.Fields = VERMESSER_fields;
    }
  }
}
