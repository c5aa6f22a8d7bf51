/*
 * Defines the Capture application's installer through fixed registry roots, a title and an
 * executable name, and plugs into the base installer's commit and uninstall steps. On commit it
 * runs the install script; on install and rollback it does nothing. On uninstall it releases the
 * product's license activation after pointing the shared branding, version and title globals at
 * version 6.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Configuration.Install;

using TELTATRO.CustomInstallerKit;
using TELTATRO.CoreKit;
using TELTATRO.LicensingKit;

namespace TELTATRO.InstallCaptureKit
{
	/// <summary>
	/// RunInstaller(true) lets installer tools such as InstallUtil find and run this class.
	/// </summary>
	[RunInstaller( true )]
	public class CaptureCustomInstaller : CustomInstaller
	{
		public override string ProductRegistryRoot
		{
			get
			{
				return "Capture";
			}
		}

		public override string RegistryRoot
		{
			get
			{
				return "CaptureInstaller";
			}
		}

		public override string Title
		{
			get
			{
				return "Capture Installer";
			}
		}

		public override string ApplicationExecutable
		{
			get
			{
				return "Capture.exe";
			}
		}

		public CaptureCustomInstaller() : base()
		{
			Verbose = false;
		}

		protected override void DoCommit( IDictionary savedState ) 
		{
			RunInstallScript();
		}
	
		protected override void DoInstall( IDictionary savedState ) 
		{
		}
	
		protected override void DoRollback( IDictionary savedState ) 
		{
		}
	
		protected override void DoUninstall( IDictionary savedState ) 
		{
			RunUninstallScript();
		}

		protected void RunInstallScript()
		{
		}

		protected void RunUninstallScript()
		{
			DeactivateProduct();
		}

		private void DeactivateProduct()
		{
			LogLine( "Deactivating product" );

			// This one value drives the program version "V6", the title's "V6" suffix and the key
			// version "6".
			const int capturePackageVersion = 6;

			Branding.Name = Brand.Capture;
			GlobalVariables.ProgramVersion = "V" + capturePackageVersion;

			// The shared title is saved so the finally block restores it even if the release
			// throws, while the branding and version changes stay in place.
			string programTitle = GlobalVariables.ProgramTitle;
			try
			{
				GlobalVariables.ProgramTitle = string.Format( "TorbeTra Capture V{0}", capturePackageVersion );
				LicenseController lc = new LicenseController( GlobalVariables.ProgramTitle );
				lc.KeyVersion = capturePackageVersion.ToString();
				lc.ReleaseActivation();
			}
			catch ( Exception ex )
			{
				// The failure is only logged and not rethrown, so uninstall goes on.
				LogLine( ex.ToString() );
			}
			finally
			{
				GlobalVariables.ProgramTitle = programTitle;
			}
		}
	}
}
