using System;
using TELTATRO.CoreKit;
using TELTATRO.LicensingKit;
using TELTATRO.CaptureMdiEditorKit;

namespace TELTATRO.Capture
{
	/// <summary>
	/// The start of the program: the globals, the application, the licence check, then the main window.
	/// </summary>
	public static class Program
	{
		#region Local Data
		/// <summary>
		/// The version the title, the registry root and the key version are built from; the same as
		/// CaptureCustomInstaller.DeactivateProduct uses, so uninstalling releases this activation.
		/// </summary>
		private const int smVersion = 6;
		#endregion

		#region Main
		/// <summary>
		/// Returns 0 when the licence check passed, 1 when it failed.
		/// </summary>
		[STAThread]
		public static int Main(string[] args)
		{
			System.Windows.Forms.Application.EnableVisualStyles();

			Branding.Name = Brand.Capture;
			GlobalVariables.ProgramVersion = "V" + smVersion;
			GlobalVariables.ProgramTitle = string.Format("TorbeTra Capture V{0}", smVersion);

			TELTATRO.AppKit.Application application = new TELTATRO.AppKit.Application();
			LicenseController licenseController = new LicenseController(GlobalVariables.ProgramTitle);
			licenseController.KeyVersion = smVersion.ToString();
			licenseController.PublicKey = new Url("resources:Activation/Public.xml");
			licenseController.WizardIcon = new Url("resources:Images/EnterLicenseWizardIcon.ico");
			application.LicenseController = licenseController;

			if (!application.LicenseController.Start(null))
			{
				Console.WriteLine("The licence check failed.");
				return 1;
			}

			// The licence check passed: the main window opens and runs until it is closed.
			Console.WriteLine("The licence check passed.");
			application.Run(new CaptureMdiEditor(), args);
			application.LicenseController.Shutdown();
			return 0;
		}
		#endregion
	}
}
