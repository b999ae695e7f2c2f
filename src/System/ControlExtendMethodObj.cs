/*
 * Adds an extension method that enables or disables a control and shades its background to match.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing;
namespace System
{
	public static class ControlExtendMethodObj
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetEnabled(this Control control, bool IsEnabled)
		{
			control.Enabled = IsEnabled;
			// Window color when editable, Control color when disabled.
			control.BackColor = (IsEnabled ? SystemColors.Window : SystemColors.Control);
		}
	}
}
