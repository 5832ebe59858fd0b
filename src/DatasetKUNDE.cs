/*
 * Describes an eleven-column table to the ClassDbDataset base: the constructor assigns the table
 * name and this column list, in which two entries use numeric validation and the other nine use
 * alphabetic validation.
 */
using Sense.Db;
using Sense.Forms;

namespace DorvoTec
{
  /// <summary>
  ///   Dataset of table KUNDE
  /// </summary>
  public class DatasetKUNDE : ClassDbDataset
  {
    #region fields in table KUNDE
    /// <summary>
    /// KundenNr is the only entry besides the first that passes five arguments; it shares the first
    /// entry's validation type but differs in its other settings, so editing one of these two does
    /// not change the other.
    /// </summary>
    private ClassDbField[] KUNDE_fields =
      new ClassDbField[] {
                    new ClassDbField("tk_KundeID",   ValidationType.NUMERIC,  6,  0, 1 ),
                    new ClassDbField("Name1",        ValidationType.ALPHA,    40,  8 ),
                    new ClassDbField("Name2",        ValidationType.ALPHA,    40,  8 ),
                    new ClassDbField("KundenNr",     ValidationType.NUMERIC,  9,  0, 8 ),
                    new ClassDbField("Kuerzel",      ValidationType.ALPHA,    10,  8 ),
                    new ClassDbField("Strasse",      ValidationType.ALPHA,    40,  8 ),
                    new ClassDbField("Land",         ValidationType.ALPHA,    2,  8 ),
                    new ClassDbField("PLZ",          ValidationType.ALPHA,    5,  8 ),
                    new ClassDbField("Ort",          ValidationType.ALPHA,    40,  8 ),
                    new ClassDbField("TelefonNr",    ValidationType.ALPHA,    40,  8 ),
                    new ClassDbField("UStNr",        ValidationType.ALPHA,    20,  8 ),
                 };
    #endregion fields in table KUNDE


    /// <summary>
    ///   Init dataset
    /// </summary>
    public DatasetKUNDE()
    {
      this.TableName = "KUNDE";
      this.Fields = KUNDE_fields;
    }
  }
}
