using System.Drawing;
using System.Windows.Forms;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// The tabs of a PropertiesDialog.
	/// </summary>
	public class TabSheet : TabControl
	{
		/// <summary>
		/// Gives every tab the same width.
		/// </summary>
		public int TabWidth
		{
			set
			{
				SizeMode = TabSizeMode.Fixed;
				ItemSize = new Size(value, ItemSize.Height > 0 ? ItemSize.Height : Font.Height + 8);
			}
		}
	}
}
