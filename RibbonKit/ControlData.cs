using System.Windows.Forms;
using System.Windows.Input;

namespace TELTATRO.RibbonKit
{
	/// <summary>
	/// What a ribbon control shows and runs: label, tooltip and command.
	/// </summary>
	public class ControlData
	{
		#region Properties
		public string Label { get; set; }

		public string ToolTipTitle { get; set; }

		public string ToolTipDescription { get; set; }

		public ICommand Command { get; set; }
		#endregion

		#region Public Functions
		/// <summary>
		/// The tooltip title: the label without its '&amp;', and the shortcut when there is one.
		/// </summary>
		public void SetToolTipTitle(string label, Keys shortcut)
		{
			string title = (label ?? "").Replace("&", "");
			ToolTipTitle = shortcut == Keys.None ? title : string.Format("{0} ({1})", title, new KeysConverter().ConvertToString(shortcut));
		}
		#endregion
	}
}
