using System.Windows.Forms;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// The splitter between a PropertiesDialog's tabs and its bottom page.
	/// </summary>
	public class DialogSplitter : Splitter
	{
		/// <summary>
		/// When false the bottom page keeps its height while the dialog is resized.
		/// </summary>
		public bool AutoChangeLayout { get; set; }
	}
}
