using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;

namespace TELTATRO.CustomInstallerKit
{
	/// <summary>
	/// Base of a product's installer class. The installer host (InstallUtil, an MSI custom action)
	/// calls Install, Commit, Rollback and Uninstall; each runs the base step, then the matching
	/// Do… hook of the product.
	/// </summary>
	public abstract class CustomInstaller : Installer
	{
		#region Properties
		/// <summary>
		/// The product's registry root (the program's own settings).
		/// </summary>
		public abstract string ProductRegistryRoot { get; }

		/// <summary>
		/// The installer's own registry root.
		/// </summary>
		public abstract string RegistryRoot { get; }

		public abstract string Title { get; }

		/// <summary>
		/// The file name of the program that is installed.
		/// </summary>
		public abstract string ApplicationExecutable { get; }

		/// <summary>
		/// Whether the installer tells more than what it does.
		/// </summary>
		public bool Verbose { get; set; }
		#endregion

		#region Installer
		public override void Install( IDictionary stateSaver )
		{
			base.Install( stateSaver );
			DoInstall( stateSaver );
		}

		public override void Commit( IDictionary savedState )
		{
			base.Commit( savedState );
			DoCommit( savedState );
		}

		public override void Rollback( IDictionary savedState )
		{
			base.Rollback( savedState );
			DoRollback( savedState );
		}

		public override void Uninstall( IDictionary savedState )
		{
			base.Uninstall( savedState );
			DoUninstall( savedState );
		}
		#endregion

		#region Hooks
		protected virtual void DoInstall( IDictionary savedState )
		{
		}

		protected virtual void DoCommit( IDictionary savedState )
		{
		}

		protected virtual void DoRollback( IDictionary savedState )
		{
		}

		protected virtual void DoUninstall( IDictionary savedState )
		{
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Writes a line to the trace and to the installer host's log, when there is a host context.
		/// </summary>
		public void LogLine( string line )
		{
			Trace.WriteLine( line );
			if ( Context != null )
				Context.LogMessage( line );
		}
		#endregion
	}
}
