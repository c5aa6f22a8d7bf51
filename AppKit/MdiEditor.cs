using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// The root editor of the program: the main window with its menu bar, tool strips, tray icon,
	/// docked panes and a tab per document. Files go through the open pipeline
	/// OpenConvertedUrl → NewContainedEditor (→ NewUnsupportedEditor) into a contained editor.
	/// </summary>
	public class MdiEditor : Editor, IPaneDock
	{
		#region Local Data
		private Form mForm = null;
		private MenuStrip mMenuStrip = new MenuStrip();
		private ToolStripPanel mToolStripPanel = new ToolStripPanel();
		private TabControl mDocuments = new TabControl();
		private NotifyIcon mNotifyIcon = null;
		private Timer mUpdateTimer = null;
		private List<Pane> mPanes = new List<Pane>();
		private int mUntitledCount = 0;
		private StringList mTestFolders = new StringList();
		#endregion

		#region Constructors
		public MdiEditor()
		{
			mDocuments.Dock = DockStyle.Fill;
			Controls.Add(mDocuments);
			mToolStripPanel.Dock = DockStyle.Top;
		}
		#endregion

		#region Properties
		/// <summary>
		/// The window's id among the programs of the system.
		/// </summary>
		public string Win32Identifier { get; set; }

		/// <summary>
		/// A tray icon with the menu of BuildNotifyIconMenu; minimizing hides the window into it.
		/// </summary>
		public bool MinimizeToTray { get; set; }

		public bool CanUseRibbons { get; set; }

		/// <summary>
		/// The help viewer the Help commands use.
		/// </summary>
		public object HelpViewer { get; set; }

		/// <summary>
		/// Folders of test files listed in the File menu of builds that are not released.
		/// </summary>
		public StringList TestFolders
		{
			get { return mTestFolders; }
			set { mTestFolders = value ?? new StringList(); }
		}

		public string TestFolderPattern { get; set; }

		public string TestFilePattern { get; set; }

		public override bool CanOpenFiles
		{
			get { return true; }
		}

		public override IPaneDock PaneDock
		{
			get { return this; }
		}

		/// <summary>
		/// The window hosting the editor; null before Launch.
		/// </summary>
		public Form HostForm
		{
			get { return mForm; }
		}

		public MenuStrip MainMenuStrip
		{
			get { return mMenuStrip; }
		}

		public ToolStripPanel ToolStripPanel
		{
			get { return mToolStripPanel; }
		}

		public NotifyIcon NotifyIcon
		{
			get { return mNotifyIcon; }
		}

		/// <summary>
		/// The editor of the selected document; null when none is open.
		/// </summary>
		public Editor ActiveEditor
		{
			get
			{
				TabPage page = mDocuments.SelectedTab;
				return page != null && page.Controls.Count > 0 ? page.Controls[0] as Editor : null;
			}
		}

		/// <summary>
		/// The editors of the open documents, in tab order.
		/// </summary>
		public List<Editor> ContainedEditors
		{
			get
			{
				List<Editor> editors = new List<Editor>();
				foreach (TabPage page in mDocuments.TabPages)
					if (page.Controls.Count > 0 && page.Controls[0] is Editor)
						editors.Add((Editor)page.Controls[0]);
				return editors;
			}
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Builds the menu bar, the tool strips, the default panes and, with MinimizeToTray, the tray menu.
		/// </summary>
		public override void Init()
		{
			base.Init();
			BuildMainMenu(mMenuStrip);
			BuildToolStrips();
			AddDefaultPanes(this);
			if (MinimizeToTray)
			{
				ContextMenuStrip trayMenu = new ContextMenuStrip();
				BuildNotifyIconMenu(trayMenu);
				trayMenu.Opening += delegate { Command.UpdateItems(trayMenu.Items); };
				mNotifyIcon = new NotifyIcon();
				mNotifyIcon.Icon = SystemIcons.Application;
				mNotifyIcon.ContextMenuStrip = trayMenu;
				mNotifyIcon.DoubleClick += delegate { RestoreWindow(); };
			}
		}

		/// <summary>
		/// Gives the default panes their views (the pane loaders exist once Init has returned), puts
		/// the editor into its window and shows it, then runs OnAfterRootEditorLaunched and opens the
		/// files named. Returns the window.
		/// </summary>
		public Form Launch(IEnumerable<string> files)
		{
			foreach (Pane pane in mPanes.ToArray())
				if (pane.View == null)
					LoadPaneView(pane);
			mForm = new Form();
			mForm.Text = GlobalVariables.ProgramTitle;
			mForm.Size = new Size(1000, 700);
			mForm.MainMenuStrip = mMenuStrip;
			Dock = DockStyle.Fill;
			mForm.Controls.Add(this);
			if (CanUseRibbons && Net3BridgeClient.Bridge != null)
				AddRibbonHost();
			mForm.Controls.Add(mToolStripPanel);
			mForm.Controls.Add(mMenuStrip);
			mForm.Resize += delegate
			{
				if (MinimizeToTray && mForm.WindowState == FormWindowState.Minimized)
					mForm.Hide();
			};
			mForm.FormClosing += delegate(object sender, FormClosingEventArgs e)
			{
				foreach (Editor editor in ContainedEditors)
					if (!e.Cancel && !QuerySave(editor))
						e.Cancel = true;
				foreach (Pane pane in mPanes)
					if (!e.Cancel && pane.View is Editor && !QuerySave((Editor)pane.View))
						e.Cancel = true;
			};
			mForm.FormClosed += delegate
			{
				mUpdateTimer.Dispose();
				if (mNotifyIcon != null)
					mNotifyIcon.Dispose();
			};
			mUpdateTimer = new Timer();
			mUpdateTimer.Interval = 500;
			mUpdateTimer.Tick += delegate { UpdateToolStrips(); };
			mUpdateTimer.Start();
			if (mNotifyIcon != null)
			{
				mNotifyIcon.Text = GlobalVariables.ProgramTitle;
				mNotifyIcon.Visible = true;
			}
			mForm.Show();
			OnAfterRootEditorLaunched();
			if (files != null)
				foreach (string file in files)
					OpenContainedEditor(new Url(file));
			return mForm;
		}

		public override Editor OpenContainedEditor(IUrl url, bool activate)
		{
			return OpenContainedEditor(url);
		}

		/// <summary>
		/// Opens the location in a document of its own through the open pipeline; null when it
		/// was consumed elsewhere (a pane, another program) or nothing can open it.
		/// </summary>
		public Editor OpenContainedEditor(IUrl url)
		{
			try
			{
				url = OpenConvertedUrl(url);
				if (url == null)
					return null;
				Editor editor = NewContainedEditor(url);
				if (editor == null)
					return null;
				TabPage page = new TabPage();
				editor.ParentEditor = this;
				editor.Dock = DockStyle.Fill;
				page.Controls.Add(editor);
				mDocuments.TabPages.Add(page);
				editor.Init();
				editor.Open(url);
				page.Text = editor.ComputeTitle();
				ShowDocument(page);
				return editor;
			}
			catch (Exception e)
			{
				UA.Format("{0} cannot open\n\n\t{1}\n\n{2}", GlobalVariables.ProgramTitle, url.ToUIString(), e.Message);
				UA.ReportException();
				return null;
			}
		}

		/// <summary>
		/// Update pass of the tool strips' items.
		/// </summary>
		public void UpdateToolStrips()
		{
			foreach (Control c in mToolStripPanel.Controls)
				if (c is ToolStrip)
					Command.UpdateItems(((ToolStrip)c).Items);
		}

		public virtual void BuildNotifyIconMenu(ContextMenuStrip strip)
		{
		}

		/// <summary>
		/// This editor's handlers, then its ResponderControllers.
		/// </summary>
		public override bool OnCommand(CommandContext cc)
		{
			if (cc.Command is FileOpenCommand)
				return OnFileOpenCommand(cc);
			if (cc.Command is FileExitCommand)
				return OnFileExitCommand(cc);
			if (cc.Command is ToolsOptionsCommand)
				return OnToolsOptionsCommand(cc);
			if (cc.Command is WindowRestoreCommand)
				return OnWindowRestoreCommand(cc);
			if (cc.Command is HelpAboutCommand)
				return OnHelpAboutCommand(cc);
			return base.OnCommand(cc);
		}

		/// <summary>
		/// What the CommandRouter offers on when OnCommand did not handle it: the view of the pane
		/// that holds the focus, the selected document, the active pane's view, then the document
		/// commands nobody else handles.
		/// </summary>
		public bool OnContainedCommand(CommandContext cc)
		{
			foreach (Pane pane in mPanes)
				if (pane.ContainsFocus && pane.View != null && pane.View.OnCommand(cc))
					return true;
			Editor active = ActiveEditor;
			if (active != null && active.OnCommand(cc))
				return true;
			foreach (Pane pane in mPanes)
				if (pane.Focused && pane.View != null && pane.View.OnCommand(cc))
					return true;
			if (cc.Command is FileSaveCommand)
				return OnFileSaveCommand(cc);
			if (cc.Command is FileCloseCommand)
				return OnFileCloseCommand(cc);
			if (cc.Command is EditPasteCommand)
				return OnEditPasteCommand(cc);
			return false;
		}
		#endregion

		#region IPaneDock Members
		public Pane InstallPane(Pane pane)
		{
			mPanes.Add(pane);
			Controls.Add(pane);
			return pane;
		}

		public Pane FindPane(string name)
		{
			mPanes.RemoveAll(p => p.IsDisposed);
			return mPanes.Find(p => p.Name == name);
		}
		#endregion

		#region Protected Functions
		protected virtual void OnAfterRootEditorLaunched()
		{
		}

		/// <summary>
		/// Turns the location into the one to open; null when it was handled here and nothing opens.
		/// </summary>
		protected virtual IUrl OpenConvertedUrl(IUrl url)
		{
			return url;
		}

		/// <summary>
		/// The editor for the location; the base has none and asks NewUnsupportedEditor.
		/// </summary>
		protected virtual Editor NewContainedEditor(IUrl url)
		{
			return NewUnsupportedEditor(url);
		}

		/// <summary>
		/// Tells the user the file cannot be opened.
		/// </summary>
		protected virtual Editor NewUnsupportedEditor(IUrl url)
		{
			UA.Format("{0} cannot open\n\n\t{1}", GlobalVariables.ProgramTitle, url.ToUIString());
			UA.ConfirmOK();
			return null;
		}

		/// <summary>
		/// A new location "untitled:UntitledN.ext" for a document not saved yet.
		/// </summary>
		public Url GetNextUntitledContainedUrl(string ext)
		{
			mUntitledCount++;
			return new Url(string.Format("untitled:Untitled{0}.{1}", mUntitledCount, ext));
		}

		protected virtual void LoadOptionsDialog(PropertiesDialog dialog)
		{
		}

		protected virtual void AddDefaultPanes(IPaneDock dock)
		{
		}

		protected virtual void BuildMainMenu(MenuStrip menu)
		{
			BuildFileMenu(menu);
			BuildEditMenu(menu);
			BuildViewMenu(menu);
			BuildToolsMenu(menu);
			BuildWindowMenu(menu);
			BuildDebugMenu(menu);
			BuildHelpMenu(menu);
		}

		protected void BuildFileMenu(MenuStrip menu)
		{
			BuildFileMenuItems(AddMenu(menu, "&File"));
		}

		protected void BuildEditMenu(MenuStrip menu)
		{
			BuildEditMenuItems(AddMenu(menu, "&Edit"));
		}

		protected void BuildViewMenu(MenuStrip menu)
		{
			BuildViewMenuItems(AddMenu(menu, "&View"));
		}

		protected void BuildToolsMenu(MenuStrip menu)
		{
			BuildToolsMenuItems(AddMenu(menu, "&Tools"));
		}

		/// <summary>
		/// The Window menu: its items, then one item per open document, which selects it.
		/// </summary>
		protected void BuildWindowMenu(MenuStrip menu)
		{
			ToolStripMenuItem window = AddMenu(menu, "&Window");
			BuildWindowMenuItems(window);
			int first = window.DropDownItems.Count;
			window.DropDownOpening += delegate { ListDocuments(window, first); };
			mDocuments.ControlAdded += delegate { ListDocuments(window, first); };
		}

		/// <summary>
		/// The Debug menu, in builds that are not released.
		/// </summary>
		protected void BuildDebugMenu(MenuStrip menu)
		{
			if (GlobalVariables.ReleaseStatus != ReleaseStatus.Release)
				BuildDebugMenuItems(AddMenu(menu, "&Debug"));
		}

		protected void BuildHelpMenu(MenuStrip menu)
		{
			BuildHelpMenuItems(AddMenu(menu, "&Help"));
		}

		protected override void BuildFileMenuItems(ToolStripMenuItem menu)
		{
			new FileOpenCommand().AddTo(this, menu);
			Command.AddSeparatorTo(menu);
			new FileExitCommand().AddTo(this, menu);
		}

		protected override void BuildToolsMenuItems(ToolStripMenuItem menu)
		{
			new ToolsOptionsCommand().AddTo(this, menu);
		}

		protected override void BuildDebugMenuItems(ToolStripMenuItem menu)
		{
			new DebugReportBugCommand().AddTo(this, menu);
		}

		protected override void BuildHelpMenuItems(ToolStripMenuItem menu)
		{
			new HelpAboutCommand().AddTo(this, menu);
		}

		/// <summary>
		/// A Toolbars submenu that shows and hides each tool strip.
		/// </summary>
		protected void BuildToolbarsMenu(ToolStripMenuItem menu)
		{
			ToolStripMenuItem toolbars = new ToolStripMenuItem("&Toolbars");
			menu.DropDownItems.Add(toolbars);
			toolbars.DropDownOpening += delegate
			{
				toolbars.DropDownItems.Clear();
				foreach (Control c in mToolStripPanel.Controls)
				{
					ToolStrip strip = c as ToolStrip;
					if (strip == null)
						continue;
					ToolStripMenuItem item = new ToolStripMenuItem(strip.Text, null, delegate { strip.Visible = !strip.Visible; });
					item.Checked = strip.Visible;
					toolbars.DropDownItems.Add(item);
				}
			};
			toolbars.DropDownItems.Add(new ToolStripMenuItem("&Standard"));
		}

		/// <summary>
		/// A Test Folders submenu listing the files of each test folder that exists.
		/// </summary>
		protected void BuildMainTestFoldersMenu(ToolStripMenuItem menu)
		{
			ToolStripMenuItem tests = new ToolStripMenuItem("Test Folders");
			menu.DropDownItems.Add(tests);
			foreach (string folder in mTestFolders)
			{
				if (!Directory.Exists(folder))
					continue;
				ToolStripMenuItem folderItem = new ToolStripMenuItem(folder);
				tests.DropDownItems.Add(folderItem);
				foreach (string pattern in (TestFilePattern ?? "*.*").Split(';'))
					foreach (string file in Directory.GetFiles(folder, pattern))
					{
						string path = file;
						folderItem.DropDownItems.Add(Path.GetFileName(path), null, delegate { OpenContainedEditor(new Url(path)); });
					}
			}
		}

		/// <summary>
		/// The new-document items of the standard tool strip.
		/// </summary>
		protected void AddNewDocumentToolStripItems(ToolStrip strip)
		{
			new FileNewCommand().AddTo(this, strip);
		}

		/// <summary>
		/// The standard tool strip, from BuildStandardToolStripItems; it spans its row, so the items
		/// past the window's edge go to its overflow button.
		/// </summary>
		protected virtual void BuildToolStrips()
		{
			ToolStrip strip = new ToolStrip();
			strip.Text = "Standard";
			strip.Stretch = true;
			BuildStandardToolStripItems(strip);
			DockTool(strip, DockStyle.Top, new Point(0, 0));
		}

		/// <summary>
		/// Puts the tool strip into the tool strip area at the location.
		/// </summary>
		protected void DockTool(ToolStrip strip, DockStyle dock, Point location)
		{
			if (string.IsNullOrEmpty(strip.Text))
				strip.Text = strip.GetType().Name;
			mToolStripPanel.Join(strip, location);
		}

		protected bool OnDebugReportBugCommand(CommandContext cc)
		{
			return false;
		}

		/// <summary>
		/// The ribbon's window control, hosted above the document area where WPF is there (only
		/// called then); null for none.
		/// </summary>
		protected virtual Control NewRibbonHost()
		{
			return null;
		}
		#endregion

		#region Command Handlers
		protected bool OnFileOpenCommand(CommandContext cc)
		{
			if (cc.InUpdate)
				return true;
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Multiselect = true;
				InitOpenFileDialog(dlg);
				Dialog.AddFilterExtensionList(dlg, "All Files", "*");
				if (dlg.ShowDialog(this) != DialogResult.OK)
				{
					cc.Aborted = true;
					return true;
				}
				foreach (string file in dlg.FileNames)
					OpenContainedEditor(new Url(file));
			}
			return true;
		}

		protected bool OnFileExitCommand(CommandContext cc)
		{
			if (cc.InUpdate)
				return true;
			if (mForm != null)
				mForm.Close();
			return true;
		}

		/// <summary>
		/// Tools ▸ Options: the pages of LoadOptionsDialog, kept on OK.
		/// </summary>
		protected bool OnToolsOptionsCommand(CommandContext cc)
		{
			if (cc.InUpdate)
				return true;
			using (PropertiesDialog dlg = new PropertiesDialog())
			{
				dlg.Text = "Options";
				LoadOptionsDialog(dlg);
				if (dlg.Run(mForm) != DialogResult.OK)
					cc.Aborted = true;
			}
			return true;
		}

		protected bool OnWindowRestoreCommand(CommandContext cc)
		{
			if (cc.InUpdate)
				return true;
			RestoreWindow();
			return true;
		}

		protected bool OnHelpAboutCommand(CommandContext cc)
		{
			if (cc.InUpdate)
				return true;
			UA.Format("{0}", GlobalVariables.ProgramTitle);
			UA.ConfirmOK();
			return true;
		}

		protected bool OnFileSaveCommand(CommandContext cc)
		{
			Editor active = ActiveEditor;
			if (active == null)
				return false;
			if (!cc.InUpdate && active.Save())
				mDocuments.SelectedTab.Text = active.ComputeTitle();
			return true;
		}

		protected bool OnFileCloseCommand(CommandContext cc)
		{
			TabPage page = mDocuments.SelectedTab;
			if (page == null)
				return false;
			if (!cc.InUpdate)
			{
				if (page.Controls.Count > 0 && page.Controls[0] is Editor && !QuerySave((Editor)page.Controls[0]))
				{
					cc.Aborted = true;
					return true;
				}
				// Mono's TabControl fails when the removed page holds the focus, and shows no page once
				// the selected one is gone: the focus leaves the page, and the page that takes its place
				// is selected first.
				int index = mDocuments.SelectedIndex;
				mDocuments.Focus();
				if (mDocuments.TabCount > 1)
					mDocuments.SelectedIndex = index + 1 < mDocuments.TabCount ? index + 1 : index - 1;
				mDocuments.TabPages.Remove(page);
				page.Dispose();
			}
			return true;
		}

		/// <summary>
		/// Pasting an image with no document taking it opens it as a new document ("clipboard:image").
		/// </summary>
		protected bool OnEditPasteCommand(CommandContext cc)
		{
			if (!Pasteboard.Shared.Contains("image"))
				return false;
			if (!cc.InUpdate)
				OpenContainedEditor(new Url("clipboard:image"));
			return true;
		}
		#endregion

		#region Helper Functions
		private ToolStripMenuItem AddMenu(MenuStrip menu, string title)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(title);
			menu.Items.Add(item);
			item.DropDownOpening += delegate { Command.UpdateItems(item.DropDownItems); };
			return item;
		}

		/// <summary>
		/// Asks the editor's save-before-close question over its document (QuerySaveBeforeClose);
		/// false when the document must stay open.
		/// </summary>
		private bool QuerySave(Editor editor)
		{
			foreach (TabPage page in mDocuments.TabPages)
				if (page.Controls.Contains(editor))
					ShowDocument(page);
			return editor.QuerySaveBeforeClose();
		}

		/// <summary>
		/// Lists the open documents in the menu from the item at first on, the selected one checked.
		/// </summary>
		private void ListDocuments(ToolStripMenuItem menu, int first)
		{
			while (menu.DropDownItems.Count > first)
			{
				ToolStripItem old = menu.DropDownItems[first];
				menu.DropDownItems.RemoveAt(first);
				old.Dispose();
			}
			int n = 0;
			foreach (TabPage page in mDocuments.TabPages)
			{
				TabPage target = page;
				ToolStripMenuItem item = new ToolStripMenuItem(string.Format("&{0} {1}", n + 1, page.Text), null, delegate { ShowDocument(target); });
				item.Checked = n++ == mDocuments.SelectedIndex;
				menu.DropDownItems.Add(item);
			}
		}

		/// <summary>
		/// Puts the ribbon between the tool strips and the documents. Runs only where WPF is there.
		/// </summary>
		private void AddRibbonHost()
		{
			Control ribbon = NewRibbonHost();
			if (ribbon == null)
				return;
			ribbon.Dock = DockStyle.Top;
			mForm.Controls.Add(ribbon);
		}

		/// <summary>
		/// Selects the document and brings the documents before a pane that fills the window.
		/// </summary>
		private void ShowDocument(TabPage page)
		{
			mDocuments.SelectedTab = page;
			mDocuments.BringToFront();
		}

		private void RestoreWindow()
		{
			if (mForm == null)
				return;
			mForm.Show();
			mForm.WindowState = FormWindowState.Normal;
			mForm.Activate();
		}
		#endregion
	}
}
