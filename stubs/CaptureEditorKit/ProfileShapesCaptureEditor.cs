// Stand-in for the shapes editor of a capture profile (TELTATRO.CaptureEditorKit): a capture
// editor embedded in the profile's Shapes page, showing the shapes under the profile's root on a
// blank image of the page's size. It shares the profile's document and undo stack. Its one tool
// adds a rectangle under the root; the real editor's drawing tools, selection and undo are not here.
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using TELTATRO.AppKit;
using TELTATRO.CaptureEditorApi;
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
			ToolStrip strip = new ToolStrip();
			strip.GripStyle = ToolStripGripStyle.Hidden;
			new EditNewRectangleCommand().AddTo(this, strip);
			Controls.Add(strip);
		}

		/// <summary>
		/// Rectangle adds a rectangle shape under the root; the profile is then modified.
		/// </summary>
		public override bool OnCommand(CommandContext cc)
		{
			XmlNode root = CaptureEditorPaneView.Root;
			if (!(cc.Command is EditNewRectangleCommand) || root == null)
				return base.OnCommand(cc);
			if (cc.InUpdate)
				return true;
			XmlElement shape = root.OwnerDocument.CreateElement("Rectangle");
			shape.SetAttribute("x", "10");
			shape.SetAttribute("y", "10");
			shape.SetAttribute("width", "100");
			shape.SetAttribute("height", "50");
			root.AppendChild(shape);
			CaptureEditorPaneView.PendingReload += 1;
			for (Control c = Parent; c != null; c = c.Parent)
			{
				if (c is PropertiesEditor)
				{
					((PropertiesEditor)c).MarkModified();
					break;
				}
			}
			return true;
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
