/*
 * Holds the macro object this dialog reads from and writes back on OK.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace LANVEVEL
{
	public partial class MacroEditForm : Form
	{
		private MacroObj _Macro;
	}
}
