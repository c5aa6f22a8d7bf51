// Stand-in for the command handlers of the capture editor (TELTATRO.CaptureEditorKit) that start
// its undoable changes: Edit ▸ Undo and Redo, File ▸ Import Profile, Detach Profile and
// Insert ▸ Layer. The editor asks it in turn with its other responder controllers.
using System;
using System.Windows.Forms;

using TELTATRO.AppKit;
using TELTATRO.CaptureEditorApi;
using TELTATRO.CoreKit;
using TELTATRO.XmlKit;

namespace TELTATRO.CaptureEditorKit
{
	public class CaptureEditorChangeCommands : IResponderController
	{
		#region Local Data
		private readonly CaptureEditorPaneView mView;
		#endregion

		#region Constructors
		public CaptureEditorChangeCommands(CaptureEditorPaneView view)
		{
			mView = view;
		}
		#endregion

		#region Public Functions
		public bool OnCommand(CommandContext cc)
		{
			OperationManager manager = mView.CaptureEditor.OperationManager;
			if (cc.Command is EditUndoCommand)
				return Run(cc, manager.CanUndo, mView.Undo);
			if (cc.Command is EditRedoCommand)
				return Run(cc, manager.CanRedo, mView.Redo);
			if (cc.Command is FileImportProfileCommand)
				return OnFileImportProfileCommand(cc);
			if (cc.Command is FileDetachProfileCommand)
				return Run(cc, mView.Root != null && mView.Root.GetAttributeString("Profile") != null, mView.DetachProfile);
			if (cc.Command is InsertLayerCommand)
				return Run(cc, true, mView.InsertLayer);
			return false;
		}
		#endregion

		#region Helper Functions
		/// <summary>
		/// The update pass says whether the command is enabled; else the action runs when it is.
		/// </summary>
		private static bool Run(CommandContext cc, bool enabled, Action action)
		{
			if (cc.InUpdate)
				cc.Enabled = enabled;
			else if (enabled)
				action();
			return true;
		}

		/// <summary>
		/// Asks for a profile (.capro) and applies it to the capture.
		/// </summary>
		private bool OnFileImportProfileCommand(CommandContext cc)
		{
			if (cc.InUpdate)
				return true;
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Title = "Import Profile";
				Dialog.AddFilterExtensionList(dlg, "Capture Profile files", "capro");
				dlg.InitialDirectory = CaptureProfileInterchange.ProfilesFolder;
				if (dlg.ShowDialog(mView) != DialogResult.OK)
				{
					cc.Aborted = true;
					return true;
				}
				mView.ImportProfile(new Url(dlg.FileName));
			}
			return true;
		}
		#endregion
	}
}
