using TELTATRO.CoreKit;
using TELTATRO.CoreKit.App;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// The running program: its title, its licence check and its main editor.
	/// </summary>
	public class Application
	{
		#region Local Data
		private static Application smShared = null;
		private ILicenseController mLicenseController;
		private IResponder mPrimaryEditor;
		#endregion

		#region Constructors
		/// <summary>
		/// The application created last is the shared one.
		/// </summary>
		public Application()
		{
			smShared = this;
		}
		#endregion

		#region Properties
		public static Application Shared
		{
			get { return smShared; }
		}

		public string Title
		{
			get { return GlobalVariables.ProgramTitle; }
		}

		public ILicenseController LicenseController
		{
			get { return mLicenseController; }
			set { mLicenseController = value; }
		}

		public IResponder PrimaryEditor
		{
			get { return mPrimaryEditor; }
			set { mPrimaryEditor = value; }
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Launches the root editor: it becomes the PrimaryEditor, is inited, shown in its window
		/// (which opens the files named), and runs until that window is closed. Once the window is
		/// open, the licence controller's registration reminder runs over it.
		/// </summary>
		public void Run(MdiEditor editor, string[] args)
		{
			mPrimaryEditor = editor;
			editor.Init();
			System.Windows.Forms.Form form = editor.Launch(args);
			if (mLicenseController != null)
				form.BeginInvoke(new System.Action(() => mLicenseController.StartRegistration(form)));
			System.Windows.Forms.Application.Run(form);
		}
		#endregion
	}
}
