using System;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.FilePackageKit
{
	/// <summary>
	/// Archives the project that the editor has open (its CurrentUrl, the project file) into the
	/// file Package with progress: everything under the project's folder, as an "arp" package
	/// holds it, so that FilePackageUnpacker recreates the project from it.
	/// </summary>
	public class SaveToFileArchiveProgressDialog : CreatePackageProgressDialog
	{
		#region Properties
		public Editor Editor { get; set; }

		/// <summary>
		/// The archive file to write.
		/// </summary>
		public IUrl Package { get; set; }
		#endregion

		#region Public Functions
		public override void InitLocalizedStrings()
		{
			base.InitLocalizedStrings();
			Text = S.Get(52, "Saving Project Archive");
		}
		#endregion

		#region Protected Functions
		protected override void OnDialogVisible(EventArgs e)
		{
			FilePackageCreator = new FilePackageCreator { SourceUrl = Editor.CurrentUrl, TargetUrl = Package, PackageExtension = "arp" };
			base.OnDialogVisible(e);
		}
		#endregion
	}
}
