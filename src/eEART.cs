/*
 * Defines six named values numbered one through six; none is zero.
 */
using Sense.Db;
using Sense.Forms;

namespace DorvoTec
{
	#region eart
	public enum eEART
	{
		PAK = 1,
		BLO = 2,
		PAR = 3,
		QUE = 4,
		m23 = 5,
		PLA = 6,
	}
	#endregion eart

}
