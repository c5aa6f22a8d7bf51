// Stand-in for the basic output page of the capture editor's properties (TELTATRO.CaptureEditorKit):
// the output name (attribute/Title) with its label and a description.
using System.Drawing;
using System.Windows.Forms;

using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorKit
{
	public class BasicOutputConfigDialogPage : Dialog
	{
		#region Local Data
		private readonly Label mTitleLabel = new Label();
		private readonly TextBox sync_attribute_Title = new TextBox();
		private readonly Label mDescription = new Label();
		#endregion

		public BasicOutputConfigDialogPage()
		{
			Text = "Basic";
			ClientSize = new Size(460, 200);
			mTitleLabel.SetBounds(10, 13, 90, 20);
			sync_attribute_Title.Name = "sync_attribute_Title";
			sync_attribute_Title.SetBounds(105, 10, 340, 20);
			mDescription.SetBounds(10, 45, 435, 140);
			Controls.Add(mTitleLabel);
			Controls.Add(sync_attribute_Title);
			Controls.Add(mDescription);
		}

		public string TitleLabelText
		{
			set { mTitleLabel.Text = value; }
		}

		public Control Description
		{
			get { return mDescription; }
		}
	}
}
