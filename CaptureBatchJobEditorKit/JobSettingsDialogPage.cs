using System.Drawing;
using System.Windows.Forms;

using TELTATRO.AppKit;
using TELTATRO.CaptureEditorApi;

namespace TELTATRO.CaptureBatchJobEditorKit
{
	/// <summary>
	/// The "Settings" page of a batch job: the folder to scan and which images, the profile to
	/// apply and where the results go. Each sync_attribute_Name control edits the job's attribute Name.
	/// </summary>
	public class JobSettingsDialogPage : Dialog
	{
		#region Local Data
		private int mTop = 12;
		#endregion

		#region Constructors
		public JobSettingsDialogPage()
		{
			Text = "Settings";
			ClientSize = new Size(505, 260);
			AddTextBox("sync_attribute_Folder", "Folder of the images:");
			AddTextBox("sync_attribute_IncludePattern", "Images to include (e.g. *.png;*.jpg; empty for all images):");
			CheckBox recursive = new CheckBox();
			recursive.Name = "sync_attribute_Recursive";
			recursive.Text = "Include subfolders";
			recursive.Bounds = new Rectangle(12, mTop, 400, 20);
			Controls.Add(recursive);
			mTop += 28;
			AddTextBox("sync_attribute_Profile", "Profile to apply (a .capro file, \"none\", or empty for each image's own):");
			ComboBox shapes = new ComboBox();
			shapes.Name = "sync_attribute_ApplyShapesMethod";
			shapes.DropDownStyle = ComboBoxStyle.DropDownList;
			shapes.Items.AddRange(new ProfileShapesModeDialogItemList().ToArray());
			AddControl(shapes, "Shapes of the profile:");
			AddTextBox("sync_attribute_OutputFolder", "Output folder (empty for the folder of each image):");
		}
		#endregion

		#region Protected Functions
		/// <summary>
		/// A choice in the list is a change of its value.
		/// </summary>
		protected override void OnSelectedIndexChanged(Control c)
		{
			base.OnSelectedIndexChanged(c);
			if (c is ComboBox)
				OnValueChanged(c);
		}
		#endregion

		#region Helper Functions
		private void AddTextBox(string name, string label)
		{
			TextBox box = new TextBox();
			box.Name = name;
			AddControl(box, label);
		}

		private void AddControl(Control c, string label)
		{
			Label l = new Label();
			l.Text = label;
			l.Bounds = new Rectangle(12, mTop, 480, 16);
			c.Bounds = new Rectangle(12, mTop + 18, 480, 22);
			c.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Controls.Add(l);
			Controls.Add(c);
			mTop += 48;
		}
		#endregion
	}
}
