// Stand-in for the shapes editor of a capture profile (TELTATRO.CaptureEditorKit): a capture
// editor embedded in the profile's Shapes page, showing the shapes under the profile's root on a
// blank image of the page's size. It shares the profile's document and undo stack.
using System.Drawing;
using System.Xml;

using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.CaptureEditorKit
{
	public class ProfileShapesCaptureEditor : CaptureEditor
	{
		/// <summary>
		/// Prepares the editor for use as a child control (nothing more is needed here).
		/// </summary>
		public void PreInitAsComponent()
		{
		}

		/// <summary>
		/// Starts the editor for the url (none here) inside the parent editor; embedded when it
		/// lives in another control.
		/// </summary>
		public void Init(IUrl url, Editor parent, bool embedded)
		{
			ParentEditor = parent;
			Init();
		}

		/// <summary>
		/// Shows the editor.
		/// </summary>
		public void Run()
		{
			Visible = true;
		}

		/// <summary>
		/// Shows the shapes under the root on a blank image of the size.
		/// </summary>
		public void Open(IUrl url, Size size, XmlNode root)
		{
			CaptureEditorPaneView.Open(root, new Size(System.Math.Max(size.Width, 1), System.Math.Max(size.Height, 1)));
		}
	}
}
