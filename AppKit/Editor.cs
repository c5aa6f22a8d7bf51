using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// A control that edits one document or fills a pane. It takes commands, asks its
	/// ResponderControllers for those it does not handle, and builds its menus and tool strip
	/// items through the Build… hooks.
	/// </summary>
	public class Editor : UserControl, IResponder, IPaneView
	{
		#region Local Data
		private List<IResponderController> mResponderControllers = new List<IResponderController>();
		private UserAssistent mUA = null;
		private IUrl mCurrentUrl = null;
		private Editor mParentEditor = null;
		private Pane mPane = null;
		private OperationManager mOperationManager = null;
		#endregion

		#region Properties
		/// <summary>
		/// The controllers asked in turn for the commands this editor does not handle.
		/// </summary>
		public ICollection<IResponderController> ResponderControllers
		{
			get { return mResponderControllers; }
		}

		/// <summary>
		/// Tells the user things; one per editor, so a Format is followed by its Confirm.
		/// </summary>
		public UserAssistent UA
		{
			get
			{
				if (mUA == null)
					mUA = new UserAssistent(this);
				return mUA;
			}
		}

		/// <summary>
		/// The document's location; null before Open.
		/// </summary>
		public IUrl CurrentUrl
		{
			get { return mCurrentUrl; }
			set { mCurrentUrl = value; }
		}

		/// <summary>
		/// The document an editor in a pane opens once its Init has returned; null for none.
		/// </summary>
		public IUrl StartUpUrl { get; set; }

		/// <summary>
		/// The undo and redo stacks of the document; embedded editors may share their host's.
		/// </summary>
		public OperationManager OperationManager
		{
			get
			{
				if (mOperationManager == null)
					mOperationManager = new OperationManager();
				return mOperationManager;
			}
			set { mOperationManager = value; }
		}

		/// <summary>
		/// The editor this one is hosted in (the main window's editor), null for the root.
		/// </summary>
		public Editor ParentEditor
		{
			get { return mParentEditor; }
			set { mParentEditor = value; }
		}

		/// <summary>
		/// The editor at the top (the main window's); this one when it has no parent.
		/// </summary>
		public Editor RootEditor
		{
			get { return mParentEditor == null ? this : mParentEditor.RootEditor; }
		}

		/// <summary>
		/// The panes of the main window.
		/// </summary>
		public virtual IPaneDock PaneDock
		{
			get { return mParentEditor != null ? mParentEditor.PaneDock : null; }
		}

		/// <summary>
		/// True for an editor that opens files into documents of its own (the main window's).
		/// </summary>
		public virtual bool CanOpenFiles
		{
			get { return false; }
		}

		/// <summary>
		/// The registry key the editor keeps its settings under.
		/// </summary>
		public virtual string RegistryRoot
		{
			get { return GetType().Name; }
		}

		/// <summary>
		/// What kind of document this is, for titles.
		/// </summary>
		public virtual string TypeLabel
		{
			get { return ""; }
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Creates the editor whose class is kit + "." + type from the program's assemblies;
		/// null when none is there.
		/// </summary>
		public static Editor LoadEditorFrom(string kit, string type)
		{
			string name = kit + "." + type;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = assembly.GetType(name, false);
				if (t != null && typeof(Editor).IsAssignableFrom(t))
					return (Editor)Activator.CreateInstance(t);
			}
			return null;
		}

		/// <summary>
		/// Opens the location in a document of its own, where this editor holds documents (the main
		/// window's does); null here.
		/// </summary>
		public virtual Editor OpenContainedEditor(IUrl url, bool activate = true)
		{
			return null;
		}

		/// <summary>
		/// Called once after construction, before the first Open.
		/// </summary>
		public virtual void Init()
		{
		}

		public void Open(IUrl url)
		{
			Open1(url);
			OnOpened();
		}

		/// <summary>
		/// Saves the document; false when nothing was saved.
		/// </summary>
		public virtual bool Save()
		{
			return false;
		}

		/// <summary>
		/// Asks whether to save the document before it closes: Yes, No, or Cancel to keep it
		/// open; No when nothing would be lost.
		/// </summary>
		public virtual DialogResult SaveBeforeClose()
		{
			return DialogResult.No;
		}

		/// <summary>
		/// Asks the save-before-close question and saves on Yes; false when the document must stay
		/// (Cancel, or a save that did not happen).
		/// </summary>
		public bool QuerySaveBeforeClose()
		{
			DialogResult result = SaveBeforeClose();
			return result != DialogResult.Cancel && (result != DialogResult.Yes || Save());
		}

		/// <summary>
		/// The title of the document: its file name, or the type label when it has none.
		/// </summary>
		public virtual string ComputeTitle()
		{
			return mCurrentUrl != null ? mCurrentUrl.GetFileName() : TypeLabel;
		}

		/// <summary>
		/// Asks the ResponderControllers in turn.
		/// </summary>
		public virtual bool OnCommand(CommandContext cc)
		{
			foreach (IResponderController controller in mResponderControllers)
				if (controller.OnCommand(cc))
					return true;
			return false;
		}

		/// <summary>
		/// Gives the pane its view (from NewPaneView) and starts the view when it is an editor.
		/// </summary>
		public void LoadPaneView(Pane pane)
		{
			IPaneView view = NewPaneView(pane);
			if (view == null)
				return;
			pane.View = view;
			Editor editor = view as Editor;
			if (editor != null)
			{
				editor.ParentEditor = this;
				editor.Init();
				if (editor.StartUpUrl != null && editor.CurrentUrl == null)
					editor.Open(editor.StartUpUrl);
			}
		}
		#endregion

		#region Protected Functions
		/// <summary>
		/// Reads the document at the location.
		/// </summary>
		protected virtual void Open1(IUrl url)
		{
			mCurrentUrl = url;
		}

		/// <summary>
		/// Called after Open1 (and its overrides) have read the document.
		/// </summary>
		protected virtual void OnOpened()
		{
		}

		protected virtual bool HasDynamicTitle()
		{
			return false;
		}

		/// <summary>
		/// The view of a pane: the first IPaneLoader among the ResponderControllers that makes one.
		/// </summary>
		protected virtual IPaneView NewPaneView(Pane pane)
		{
			foreach (IResponderController controller in mResponderControllers)
			{
				IPaneLoader loader = controller as IPaneLoader;
				IPaneView view = loader != null ? loader.NewPaneView(pane) : null;
				if (view != null)
					return view;
			}
			return null;
		}

		protected virtual void InitOpenFileDialog(OpenFileDialog dlg)
		{
		}

		protected virtual void InitSaveFileDialog(SaveFileDialog dlg)
		{
		}

		/// <summary>
		/// Asks where to save (starting from the file name given, or none) and makes the choice the
		/// CurrentUrl; false when the user cancels.
		/// </summary>
		protected bool AskForSaveUrl(string fileName)
		{
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.FileName = fileName ?? "";
				InitSaveFileDialog(dlg);
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return false;
				CurrentUrl = new Url(dlg.FileName);
			}
			return true;
		}

		protected virtual void BuildFileMenuItems(ToolStripMenuItem menu)
		{
		}

		protected virtual void BuildEditMenuItems(ToolStripMenuItem menu)
		{
		}

		protected virtual void BuildViewMenuItems(ToolStripMenuItem menu)
		{
		}

		protected virtual void BuildToolsMenuItems(ToolStripMenuItem menu)
		{
		}

		protected virtual void BuildWindowMenuItems(ToolStripMenuItem menu)
		{
		}

		protected virtual void BuildDebugMenuItems(ToolStripMenuItem menu)
		{
		}

		protected virtual void BuildHelpMenuItems(ToolStripMenuItem menu)
		{
		}

		protected virtual void BuildStandardToolStripItems(ToolStrip strip)
		{
		}
		#endregion

		#region IPaneView Members
		Pane IPaneView.Pane
		{
			get { return mPane; }
			set { mPane = value; }
		}

		bool IPaneView.PerformClose()
		{
			return true;
		}

		void IPaneView.SelectPrimary()
		{
		}
		#endregion
	}
}
