/*
 * Collects the save location for a package and then hands the build to
 * CreatePackageProgressDialog. The caller must set FilePackageCreator first, because OnDialogInit
 * reads it to fill in the default path. OnControlClicked writes the trimmed path into the
 * creator's TargetUrl before the progress dialog runs. That dialog's result decides whether this
 * one closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.FilePackageKit
{
	/// <summary>
	/// Asks where to save the package of its FilePackageCreator (by default beside the project
	/// file, named after it), then builds it there with progress. OK closes it once the package
	/// is built; after a stop or a failure it stays open for another try.
	/// </summary>
	public class CreatePackageDialog : Dialog
	{
		#region Local Data
		/// <summary>
		/// Shared with the progress dialog, which builds to the TargetUrl set here; it must not be
		/// null once the dialog is initialised.
		/// </summary>
		private FilePackageCreator mFilePackageCreator = null;
		private Label mTargetLabel;
		private TextBox mTarget;
		private Button mBrowse;
		private Button mOK;
		private Button mCancel;
		#endregion

		#region Constructors
		public CreatePackageDialog()
		{
			mTargetLabel = new Label { Name = "mTargetLabel", Location = new Point(12, 12), Size = new Size(440, 20) };
			mTarget = new TextBox { Name = "mTarget", Location = new Point(12, 36), Size = new Size(350, 22) };
			mBrowse = new Button { Name = "mBrowse", Location = new Point(372, 34), Size = new Size(80, 26) };
			mOK = new Button { Name = "mOK", Location = new Point(286, 72), Size = new Size(80, 26) };
			mCancel = new Button { Name = "mCancel", Location = new Point(372, 72), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
			Controls.AddRange(new Control[] { mTargetLabel, mTarget, mBrowse, mOK, mCancel });
			AcceptButton = mOK;
			CancelButton = mCancel;
			ClientSize = new Size(464, 110);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}
		#endregion

		#region Properties
		public FilePackageCreator FilePackageCreator
		{
			get { return mFilePackageCreator; }
			set { mFilePackageCreator = value; }
		}
		#endregion

		#region Public Functions
		public override void InitLocalizedStrings()
		{
			base.InitLocalizedStrings();
			Text = S.Get(53, "Create Package");
			mTargetLabel.Text = S.Get(54, "Save the package to:");
			mBrowse.Text = S.Get(55, "Browse...");
			mOK.Text = SharedStrings.DialogOK;
			mCancel.Text = SharedStrings.DialogCancel;
		}
		#endregion

		#region Protected Functions
		protected override void OnDialogInit(EventArgs e)
		{
			IUrl source = mFilePackageCreator.SourceUrl;
			// The default path is the creator's BaseUrl, the source name without its extension,
			// and the creator's extension, or "zip" when that is null; a source named Intro.prj
			// with no extension set gives Intro.zip.
			mTarget.Text = new Url(mFilePackageCreator.BaseUrl, source.ToUrl().NameWithoutExtension, mFilePackageCreator.PackageExtension ?? "zip").ToUIString();
		}

		protected override bool OnControlClicked(Control c)
		{
			if (c == mBrowse)
			{
				using (SaveFileDialog dlg = new SaveFileDialog())
				{
					// Seeding the picker with the current text starts browsing from the path
					// already typed or proposed.
					dlg.FileName = mTarget.Text;
					if (dlg.ShowDialog(this) == DialogResult.OK)
						mTarget.Text = dlg.FileName;
				}
				return true;
			}
			if (c == mOK)
			{
				// When validation fails the click is still reported as handled, so the dialog
				// stays open with the box unchanged.
				if (!ValidateNonEmpty(mTarget, S.Get(56, "package file")))
					return true;
				// Surrounding blanks are trimmed so that a path typed with stray spaces still
				// names the intended file.
				mFilePackageCreator.TargetUrl = new Url(mTarget.Text.Trim());
				using (CreatePackageProgressDialog dialog = new CreatePackageProgressDialog())
				{
					dialog.FilePackageCreator = mFilePackageCreator;
					// Only an OK result closes this dialog; Cancel or Abort leave it open with the
					// same path for another attempt.
					if (dialog.Run(this) == DialogResult.OK)
						CloseDialog(DialogResult.OK);
				}
				return true;
			}
			// Other controls, such as Cancel with its preset DialogResult, are left to the default
			// handling.
			return false;
		}
		#endregion
	}
}
