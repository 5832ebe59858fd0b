/*
 * Describes the PARAMETER table to the ClassDbDataset base class. Each instance builds its own
 * array of field descriptors, and the constructor hands that array and the table name to the base.
 * Every query and field access the base provides then works against that table and those columns.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using Sense.Db;
using Sense.Forms;

namespace DorvoTec
{
	public class DatasetPARAMETER : ClassDbDataset
	{
		#region Fields
		/// <summary>
		/// One descriptor per column. The first and last columns use ValidationType.Numeric with a
		/// different argument pattern, and every column between them is Text with the same
		/// arguments (1, 8).
		/// </summary>
		private ClassDbField [] PARAMETER_fields = new ClassDbField []{
			new ClassDbField("pk_IDFile", ValidationType.Numeric, 6, false, 1),
			new ClassDbField("Nennstaerke" , ValidationType.Text, 1, 8),
			new ClassDbField("BreiteDezimal" , ValidationType.Text, 1, 8),
			new ClassDbField("BreiteLaenge" , ValidationType.Text, 1, 8),
			new ClassDbField("QualitaetEinzel" , ValidationType.Text, 1, 8),
			new ClassDbField("QualitaetUmbenennen" , ValidationType.Text, 1, 8),
			new ClassDbField("StaerkeLaenge" , ValidationType.Text, 1, 8),
			new ClassDbField("StaerkeEingabe" , ValidationType.Text, 1, 8),
			new ClassDbField("LaengeCursor" , ValidationType.Text, 1, 8),
			new ClassDbField("LaengeVorbelegung" , ValidationType.Text, 1, 8),
			new ClassDbField("BlockNrDruck" , ValidationType.Text, 1, 8),
			new ClassDbField("BlockDruck" , ValidationType.Text, 1, 8),
			new ClassDbField("PartieNr" , ValidationType.Text, 1, 8),
			new ClassDbField("LieferscheinNr", ValidationType.Numeric, 6, false, 8),
			};
		#endregion

		#region Constructors

		public DatasetPARAMETER()
		{
            // Both base properties are set here, so the dataset is fully described as soon as
            // construction finishes.
            base.TableName = "PARAMETER";
			base.Fields =PARAMETER_fields;
		}
		#endregion

	}
}
