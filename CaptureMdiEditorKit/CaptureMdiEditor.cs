/*
 * Hosts capture images, batch jobs, gradients, palettes, profiles and spell dictionaries in one
 * MDI shell by overriding MdiEditor hooks. An opened URL first passes through OpenConvertedUrl,
 * which may consume it or rewrite it. NewContainedEditor then picks an editor from the URL's
 * OpenAs tag or its extension, and NewUnsupportedEditor handles what is left. Init creates the
 * four controllers with this editor as owner and registers them as responders, so it must run
 * before OpenConvertedUrl, LoadOptionsDialog or OnAfterRootEditorLaunched, which all dereference
 * them. Menus, the tray menu and toolstrips are built from command objects, and OnCommand sends
 * the file-new commands to handlers that follow CommandContext's update-then-execute convention.
 */
#region Using directives

using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using TELTATRO;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.CommonDialogsKit;
using TELTATRO.RibbonKit;
using TELTATRO.CaptureControllerKit;
using TELTATRO.GradientEditorKit;
using TELTATRO.CaptureProfileEditorKit;
using TELTATRO.CaptureEditorApi;
using TELTATRO.CaptureEditorKit;
using TELTATRO.SpellCheckKit;
using TELTATRO.SpellDictionaryEditorKit;
using TELTATRO.HelpViewerKit;

using Message = System.Windows.Forms.Message;
using Application = TELTATRO.AppKit.Application;

#endregion

namespace TELTATRO.CaptureMdiEditorKit
{
	public class CaptureMdiEditor : MdiEditor, IFilePatternProvider
	{
		/// <summary>
		/// The four controllers stay null until Init builds them, each taking this editor as its
		/// owner.
		/// </summary>
		CaptureController mCaptureController = null;
		PaletteController mPaletteController = null;
		ProfileController mProfileController = null;
		CaptureViewController mCaptureViewController = null;

		/// <summary>
		/// Builds three filter groups for the open dialog. The image group lists xps, but an xps
		/// file opens as a capture only when its package holds a property file (see
		/// NewContainedEditor); otherwise NewUnsupportedEditor offers the system default program.
		/// RestoreDirectory makes the dialog put back the process working directory after it
		/// closes.
		/// </summary>
		protected override void InitOpenFileDialog(OpenFileDialog dlg)
		{
			Dialog.AddFilterExtensionList(dlg, "Capture Images", "bmp;jpg;jpeg;gif;png;tif;tiff;wdp;hdp;xps");
			Dialog.AddFilterExtensionList(dlg, "Capture Batch Jobs", "cajob");
			Dialog.AddFilterExtensionList(dlg, "Palettes", PaletteFile.Extension);
			dlg.RestoreDirectory = true;
		}

		/// <summary>
		/// Returns null once a URL has been consumed or refused here, and passes every other URL on
		/// to the base.
		/// </summary>
		protected override IUrl OpenConvertedUrl(IUrl url)
		{
			// HD Photo files need the runtime bridge. If that check fails or the user declines,
			// the open stops here.
			if (url.HasExtensionIn("wdp;hdp"))
			{
				if (!Net3BridgeClient.CheckNet3WithUI(this.UA, "Open Microsoft HD Photo Images"))
				{
					return null;
				}
			}

			// The "clipboard:image" pseudo-URL becomes a fresh untitled jpg URL that carries the
			// pasted image in Tag and is marked OpenAs "image". NewContainedEditor then maps it to
			// CaptureEditor. The direct cast throws if the clipboard data is a non-null object
			// that is not an Image.
			if (url.ToString() == "clipboard:image")
			{
				Url newUrl = base.GetNextUntitledContainedUrl("jpg");
				newUrl.OpenAs = "image";
				newUrl.Tag = (System.Drawing.Image)Pasteboard.Shared.GetData("image");
				return newUrl;
			}

			// The palette controller is asked before the profile controller, and the first one
			// that accepts the URL ends the open.
			if (mPaletteController.Open(url))
			{
				return null;
			}
			
			if (mProfileController.Open(url))
			{
				return null;
			}
			
			return base.OpenConvertedUrl(url);
		}

		/// <summary>
		/// The checks run in a fixed order. Spell dictionaries come first, so they win even over an
		/// OpenAs tag, then the OpenAs tag, then extensions. An OpenAs value other than the two
		/// listed goes straight to the base without looking at the extension.
		/// </summary>
		protected override Editor NewContainedEditor(IUrl url)
		{
			{
				var testEditor = SpellDictionaryEditor.CreateEditor(url);
				if (testEditor != null)
				{
					return testEditor;
				}
			}
			if (url.OpenAs != null)
			{
				switch (url.OpenAs)
				{
					case "image":
						return new CaptureEditor();
					case "screencapture":
						return new CaptureEditor();
					default:
						return base.NewContainedEditor(url);
				}
			}
			// Gradient files get their own editor type, chosen by extension alone.
			if (url.HasExtensionIn("mcgrad"))
			{
				return new GradientEditor();
			}
			if (url.HasExtensionIn("cajob"))
			{
				// The batch job editor is loaded by kit and class name instead of being
				// constructed directly.
				return Editor.LoadEditorFrom("TELTATRO.CaptureBatchJobEditorKit", "CaptureBatchJobEditor");
			}
			if (url.HasExtensionIn("bmp;jpg;jpeg;gif;png;tif;tiff;wdp;hdp"))
			{
				return new CaptureEditor();
			}
			// An xps or exps file counts as a capture only if it exists on disk and its package
			// contains the property file. The property file URL is made relative to its own folder
			// before the lookup inside the package. The package is disposed by the using block
			// whether or not the check matches, and non-matching files fall through to the base.
			if (url.HasExtensionIn("xps;exps") && url.DoesFileExist())
			{
				using (IFilePackage package = FileSystem.Shared.OpenPackage(url))
				{
					var propertiesUrl = FileSystem.Shared.GetFilePropertyFile(url);
					var relativePropertiesUrl = propertiesUrl.ToRelative(propertiesUrl.ToFolder());
					if (package.DoesFileExist(relativePropertiesUrl))
					{
						return new CaptureEditor();
					}
				}
			}
			return base.NewContainedEditor(url);
		}

		/// <summary>
		/// Xps files that reach this point get a yes/no prompt about the system default program.
		/// Null comes back whether or not the file was sent, so no contained editor opens. Other
		/// types go to the base.
		/// </summary>
		protected override Editor NewUnsupportedEditor(IUrl url)
		{
			if (url.HasExtensionIn("xps;exps"))
			{
				// warn user and send to default
				UA.Format("{0} cannot open\n\n\t{1}\n\nDo you want to open it with the Windows default program?"
					, GlobalVariables.ProgramTitle, url.ToUIString());
				if (UA.ConfirmYesNo())
				{
					UA.TrySendFile("default", url);
				}
				return null;
			}
			return base.NewUnsupportedEditor(url);
		}

		/// <summary>
		/// Hot keys are registered from the customized command database only once the root editor
		/// exists, and this happens before the base's own post-launch work.
		/// </summary>
		protected override void OnAfterRootEditorLaunched()
		{
			mCaptureController.TryRegisterHotkeys(CustomizedCommandDatabase.Shared);
			base.OnAfterRootEditorLaunched ();
		}

		#region standard pattern provider methods

		/// <summary>
		/// Linkable topics are image files only. The extension list is turned into wildcard
		/// patterns, and the searchable set reuses the same list.
		/// </summary>
		public string GetLinkableTopicPatterns()
		{
			return Url.ExtensionListToPatternList("bmp;png;jpeg;jpg;png;tif;tiff;gif");
		}

		public string GetSearchableTopicPatterns()
		{
			return GetLinkableTopicPatterns();
		}

		public string GetStylesheetPatterns()
		{
			return "*.css";
		}
		
		public string GetScriptPatterns()
		{
			return "*.js";
		}

		#endregion

		/// <summary>
		/// Base option pages come first, then the Capture and Hot Keys pages. The hot keys page is
		/// handed mCaptureController, so the options dialog needs Init to have run.
		/// </summary>
		protected override void LoadOptionsDialog(PropertiesDialog dialog)
		{
			base.LoadOptionsDialog(dialog);

			CaptureOptionsDialogPage capturePage = new CaptureOptionsDialogPage();
			dialog.AddPage(capturePage, "Capture");

			ConfigureHotKeysDialog page = new ConfigureHotKeysDialog();
			page.Controller = mCaptureController;
			dialog.AddPage(page, "HotKeys", "Hot Keys");
		}

		/// <summary>
		/// Fixed key name under which this editor's settings are stored.
		/// </summary>
		public override string RegistryRoot
		{
			get
			{
				return "CaptureMdiEditor";
			}
		}

		/// <summary>
		/// CanUseRibbons: the ribbon in its WPF host. The base calls this only where WPF is there.
		/// </summary>
		protected override Control NewRibbonHost()
		{
			// The ribbon host has a fixed height of 140 pixels, and its child is the capture
			// ribbon.
			System.Windows.Forms.Integration.ElementHost host = new System.Windows.Forms.Integration.ElementHost();
			host.Height = 140;
			host.Child = new CaptureRibbon();
			return host;
		}

		/// <summary>
		/// Sets the window identity, sends minimize to the tray instead of closing, and opts in to
		/// ribbons. It also fills in the test folder list and the folder and file patterns used by
		/// test runs.
		/// </summary>
		public CaptureMdiEditor()
		{
			Win32Identifier = "b3-is-madcap-capture";
			MinimizeToTray = true;
			CanUseRibbons = true;

			this.TestFolders = new StringList();
			this.TestFolders.Add("R:/TELTATRO/Source.Net/ApplicationsTest/App.CaptureEditorTester/TestFolder");
			this.TestFolderPattern = "*.test";
			this.TestFilePattern = "*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff";
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// The help system is loaded and attached before base.Init. The controllers are created
		/// only after base.Init and are added to ResponderControllers in this order: capture,
		/// palette, profile, view.
		/// </summary>
		public override void Init()
		{
			var url = new Url("resources:Capture.mchelpf/Manual.mchelp");
			var helpViewer = new HelpSystem();
			helpViewer.Load(url);
			helpViewer.GetFeedbackSettings();
			this.HelpViewer = helpViewer;

			base.Init ();

			this.mCaptureController = new CaptureController(this);
			this.mPaletteController = new PaletteController(this);
			this.mProfileController = new ProfileController(this);
			this.mCaptureViewController = new CaptureViewController(this);

			this.ResponderControllers.Add(this.mCaptureController);
			this.ResponderControllers.Add(this.mPaletteController);
			this.ResponderControllers.Add(this.mProfileController);
			this.ResponderControllers.Add(this.mCaptureViewController);
		}

		#region FileNew

		/// <summary>
		/// Returns false when files cannot be opened, so the command stays unhandled. During an
		/// update pass it only sets Enabled; otherwise it opens the next untitled cajob URL as a
		/// template.
		/// </summary>
		protected virtual bool OnFileNewBatchJobCommand(CommandContext cc)
		{
			if (!CanOpenFiles)
			{
				return false;
			}

			if (cc.InUpdate)
			{
				cc.Enabled = CanOpenFiles;
				return true;
			}

			Url url = base.GetNextUntitledContainedUrl("cajob");
			url.OpenAsTemplate = true;
			this.OpenContainedEditor(url);
			return true;
		}

		/// <summary>
		/// The same gating as the batch job handler applies. A cancelled profile dialog sets
		/// Aborted but still reports the command as handled.
		/// </summary>
		protected virtual bool OnFileNewCommand(CommandContext cc)
		{
			if (!CanOpenFiles)
			{
				return false;
			}

			if (cc.InUpdate)
			{
				cc.Enabled = CanOpenFiles;
				return true;
			}

			using (NewFromProfileDialog dlg = new NewFromProfileDialog())
			{
				DialogResult result = dlg.Run(this);
				if (result == DialogResult.Cancel)
				{
					cc.Aborted = true;
					return true;
				}

				Url url = null;
			
				// The chosen profile decides the document type through its ExportFormat. For
				// example, a profile exporting "png" yields the next untitled png URL, which
				// NewContainedEditor maps to CaptureEditor. The profile's generated props document
				// travels in Tag.
				ProfileFile CaptureProfile = new ProfileFile ();
				CaptureProfile.Load (dlg.SelectedProfile);

				url = base.GetNextUntitledContainedUrl (CaptureProfile.ExportFormat);
				
				url.Tag = CaptureProfile.GeneratePropsDocument();
				this.OpenContainedEditor (url);
			}

			return true;
		}

		protected virtual bool OnFileNewProfileCommand(CommandContext cc)
		{
			// Looks up the profiles pane by its name. When that pane already has focus, returning
			// false leaves the command for the pane to handle.
			var pane = PaneDock.FindPane("ProfileEditor");
			if (pane != null && pane.Focused)
			{
				return false;
			}

			if (cc.InUpdate)
			{
				cc.Enabled = true;
				return true;
			}

			// The pane is shown and focused first. The same command is then re-invoked, and with
			// the pane focused the first check passes it on to the pane; when the pane does not
			// open, nothing would take it, so it is not re-invoked.
			if (pane != null)
			{
				pane.BringPaneToFrontAndFocus();
			}
			else if (!CommandRouter.TryInvoke(this, this, new ViewOpenProfilesEditorCommand()))
			{
				return true;
			}

			// file new window post activation command
			CommandRouter.TryInvoke (this, this, new FileNewProfileCommand ());
			return true;
		}

		protected virtual bool OnFileNewPaletteCommand(CommandContext cc)
		{
			// Follows the same pattern as the profile handler, but an existing pane gets the
			// re-invoked command routed straight to its view. When the pane is missing, the
			// command is re-invoked only if opening the viewer succeeded.
			var pane = PaneDock.FindPane("PaletteViewer");
			if (pane != null && pane.Focused)
			{
				return false;
			}

			if (cc.InUpdate)
			{
				cc.Enabled = true;
				return true;
			}

			if (pane != null)
			{
				pane.BringPaneToFrontAndFocus();

				// file new window post activation command
				CommandRouter.TryInvoke (pane.View, this, new FileNewPaletteCommand ());
			}
			else
			{
				var invoked = CommandRouter.TryInvoke(this, this, new ViewOpenPaletteViewerCommand());
				if (invoked)
				{
					// file new window post activation command
					CommandRouter.TryInvoke (this, this, new FileNewPaletteCommand ());
				}
			}

			return true;
		}

		#endregion

		#region menus

		/// <summary>
		/// Builds the tray icon menu used when the window is minimized to the tray. Restore comes
		/// first and Exit last. Its capture set differs from the Capture menu: it adds the
		/// active-window captures and drops multiple capture and the delayed-capture toggle.
		/// </summary>
		public override void BuildNotifyIconMenu(ContextMenuStrip	strip)
		{
			new WindowRestoreCommand().AddTo(this, strip);
			Command.AddSeparatorTo(strip);

			new FileNewCaptureFullScreenCommand().AddTo(this, strip);
			new FileNewCaptureFullScreenWithoutTaskBarCommand().AddTo(this, strip);
			
			Command.AddSeparatorTo(strip);
			
			new FileNewCaptureApplicationCommand().AddTo(this, strip);
			new FileNewCaptureWindowCommand().AddTo(this, strip);
			new FileNewCaptureWindowWithAutoScrollCommand().AddTo(this, strip);
			
			Command.AddSeparatorTo(strip);
			
			new FileNewCaptureActiveWindowCommand().AddTo(this, strip);
			new FileNewCaptureActiveWindowWithoutFrameCommand().AddTo(this, strip);
			
			Command.AddSeparatorTo(strip);
			
			new FileNewCaptureRegionCommand().AddTo(this, strip);
			new FileNewCaptureSelectedShapeCommand().AddTo(this, strip);
			new FileNewCaptureClipboardCommand().AddTo(this, strip);
			
			Command.AddSeparatorTo(strip);
			
			new FileNewCaptureLastCommand().AddTo(this, strip);
			new FileNewCaptureRestoreLastCommand().AddTo(this, strip);
			
			Command.AddSeparatorTo(strip);
			
			new ToolsOptionsCommand().AddTo(this, strip);
			
			Command.AddSeparatorTo(strip);
			
			new HelpAboutCommand().AddTo(this, strip);
			
			Command.AddSeparatorTo(strip);
			
			new FileExitCommand().AddTo(this, strip);
		}

		protected virtual void BuildCaptureMenu(MenuStrip menu)
		{
			// The Capture top-level menu is created by its menu command, and its items are filled
			// in separately so subclasses can override either step.
			ToolStripMenuItem captureMenu = new MenuCaptureCommand().AddTo(this, menu) as ToolStripMenuItem;
			BuildCaptureMenuItems(captureMenu);
		}

		protected virtual void BuildInsertMenu(MenuStrip menu)
		{
			new MenuInsertCommand().AddTo(this, menu);
		}

		protected virtual void BuildCaptureMenuItems(ToolStripMenuItem menu)
		{
			new FileNewCaptureFullScreenCommand().AddTo(this, menu);
			new FileNewCaptureFullScreenWithoutTaskBarCommand().AddTo(this, menu);
			
			Command.AddSeparatorTo(menu);
			
			new FileNewCaptureApplicationCommand().AddTo(this, menu);
			new FileNewCaptureWindowCommand().AddTo(this, menu);
			new FileNewCaptureWindowWithAutoScrollCommand().AddTo(this, menu);
			
			Command.AddSeparatorTo(menu);
			
			new FileNewCaptureRegionCommand().AddTo(this, menu);
			new FileNewCaptureMultipleCommand().AddTo(this, menu);
			new FileNewCaptureSelectedShapeCommand().AddTo(this, menu);
			new FileNewCaptureClipboardCommand().AddTo(this, menu);
			
			Command.AddSeparatorTo(menu);
			
			new FileNewCaptureLastCommand().AddTo(this, menu);
			new FileNewCaptureRestoreLastCommand().AddTo(this, menu);
			
			Command.AddSeparatorTo(menu);

			new ViewToggleDelayedCaptureCommand().AddTo(this, menu);
		}

		/// <summary>
		/// Items appear in the order they are added. The test folders entries are added only when
		/// ReleaseStatus is not Release. The recent files submenu holds the manage command, a
		/// separator, then the recent file entries.
		/// </summary>
		protected override void BuildFileMenuItems(ToolStripMenuItem menu)
		{
			new FileNewCommand().AddTo(this, menu);
			new FileNewBatchJobCommand().AddTo(this, menu);

			Command.AddSeparatorTo(menu);

			new FileOpenCommand().AddTo(this, menu);

			Command.AddSeparatorTo(menu);

			new FileRecaptureCommand().AddTo(this, menu);
			new FileReplaceBackgroundCommand().AddTo(this, menu);
			new FileImportProfileCommand().AddTo(this, menu);

			Command.AddSeparatorTo(menu);

			if (GlobalVariables.ReleaseStatus != ReleaseStatus.Release)
			{
				BuildMainTestFoldersMenu(menu);
			}
			
			Command.AddSeparatorTo(menu);
			
			new FileCloseCommand().AddTo(this, menu);
			
			Command.AddSeparatorTo(menu);
			
			new FileSaveCommand().AddTo(this, menu);
			new FileRenameCommand().AddTo(this, menu);
			new FileSaveAsCommand().AddTo(this, menu);
			new FileSaveToCommand().AddTo(this, menu);
			new FileSaveAllCommand().AddTo(this, menu);
			new FileSavePrintFormatCommand().AddTo(this, menu);
			new FileSaveTargetsCommand().AddTo(this, menu);
			
			Command.AddSeparatorTo(menu);
			
			new FileOpenContainingFolderCommand().AddTo(this, menu);
			new MenuSendToCommand().AddTo(this, menu);
			
			Command.AddSeparatorTo(menu);
			
			new FilePrintPageSetupCommand().AddTo(this, menu);
			new FilePrintCommand().AddTo(this, menu);
			
			Command.AddSeparatorTo(menu);
			
			new FilePropertiesCommand().AddTo(this, menu);

			Command.AddSeparatorTo(menu);

			MenuRecentFilesCommand recentFilesCommand = new MenuRecentFilesCommand();
			ToolStripMenuItem recentFilesMenu = recentFilesCommand.AddTo(this, menu) as ToolStripMenuItem;
			{
				var manageRecentFilesCommand = new ToolsManageRecentFilesCommand ();
				manageRecentFilesCommand.AddTo (this, recentFilesMenu);
				Command.AddSeparatorTo (recentFilesMenu);
				FileOpenRecentFileCommand recentFileCommand = new FileOpenRecentFileCommand ();
				recentFileCommand.AddTo (this, recentFilesMenu);
			}

			Command.AddSeparatorTo(menu);
			
			new FileExitCommand().AddTo(this, menu);
		}

		/// <summary>
		/// Keeps the base debug items and appends the capture dialog runner after a separator.
		/// </summary>
		protected override void BuildDebugMenuItems(ToolStripMenuItem menu)
		{
			base.BuildDebugMenuItems(menu);

			Command.AddSeparatorTo(menu);

			new FileRunCaptureDialogCommand().AddTo(this, menu);
		}

		protected override void BuildEditMenuItems(ToolStripMenuItem menu)
		{
			new EditUndoCommand().AddTo(this, menu);
			new EditRedoCommand().AddTo(this, menu);

			Command.AddSeparatorTo(menu);

			new EditCutCommand().AddTo(this, menu);
			new EditCopyCommand().AddTo(this, menu);
			new EditPasteCommand().AddTo(this, menu);
			new EditDeleteCommand().AddTo(this, menu);

			Command.AddSeparatorTo(menu);

			new FileCropModeCommand().AddTo(this, menu);

			Command.AddSeparatorTo(menu);

			new EditTextCommand().AddTo(this, menu);

			Command.AddSeparatorTo(menu);

			new EditSelectAllCommand().AddTo(this, menu);
		}

		/// <summary>
		/// Top-level menus are built in this order. Capture, Insert and Object are specific to this
		/// editor, and the rest come from the base builders.
		/// </summary>
		protected override void BuildMainMenu(MenuStrip menu)
		{
			this.BuildFileMenu(menu);
			this.BuildEditMenu(menu);
			this.BuildViewMenu(menu);
			BuildCaptureMenu(menu);
			BuildInsertMenu(menu);
			BuildObjectMenu(menu);
			BuildToolsMenu(menu);
			BuildWindowMenu(menu);
			this.BuildDebugMenu(menu);
			this.BuildHelpMenu(menu);
		}

		#region object menu
		
		/// <summary>
		/// The Object menu holds arrangement, shadow, text style, color, shape look, grouping and
		/// properties commands, split into groups by separators.
		/// </summary>
		protected virtual void BuildObjectMenu(MenuStrip menu)
		{
			ToolStripMenuItem objectMenu = new MenuObjectCommand().AddTo(this, menu) as ToolStripMenuItem;
			BuildObjectMenuItems(objectMenu);
		}

		protected virtual void BuildObjectMenuItems(ToolStripMenuItem menu)
		{
			new MenuFormatAlignCommand().AddTo(this, menu);
			new MenuFormatOrderCommand().AddTo(this, menu);
			new MenuFormatMakeSameCommand().AddTo(this, menu);
			new MenuFormatAlignInCanvasCommand().AddTo(this, menu);
			new MenuRotateCommand().AddTo(this, menu);
			
			Command.AddSeparatorTo(menu);

			new FormatEnableShadowCommand().AddTo(this, menu);

			Command.AddSeparatorTo(menu);

			new FormatTextBoldCommand().AddTo(this, menu);
			new FormatTextItalicCommand().AddTo(this, menu);
			new FormatTextUnderlineCommand().AddTo(this, menu);
			
			Command.AddSeparatorTo(menu);

			new FormatForeColorCommand().AddTo(this, menu);
			new FormatBackColorCommand().AddTo(this, menu);

			Command.AddSeparatorTo(menu);

			new EditShapeUseDefaultLookCommand().AddTo(this, menu);
			new EditShapeSetDefaultLookCommand().AddTo(this, menu);
			new EditShapeMakeAllLookTheSameCommand().AddTo(this, menu);
			new EditShapePickStyleCommand().AddTo(this, menu);

			Command.AddSeparatorTo(menu);

			new EditShapeMakeGroupCommand().AddTo(this, menu);

			Command.AddSeparatorTo(menu);

			new EditPropertiesCommand().AddTo(this, menu);
		}

		#endregion object menu

		/// <summary>
		/// The view menu adds zoom, grid and visibility toggles, and pane openers whose palette
		/// viewer and profiles entries match the panes the file-new handlers look up.
		/// </summary>
		protected override void BuildViewMenuItems(ToolStripMenuItem menu)
		{
			this.BuildToolbarsMenu(menu);

			Command.AddSeparatorTo(menu);

			new ViewScaleIncreaseCommand().AddTo(this, menu);
			new ViewScale100Command().AddTo(this, menu);
			new ViewScaleDecreaseCommand().AddTo(this, menu);
		
			Command.AddSeparatorTo(menu);

			new MenuGridCommand().AddTo(this, menu);
			new ViewToggleShowAnchorControlsCommand().AddTo(this, menu);
			new ViewToggleShowConditionsCommand().AddTo(this, menu);
			new ViewTogglePreviewConditionsCommand().AddTo(this, menu);

			Command.AddSeparatorTo(menu);

			new ViewOpenShapesPaneCommand().AddTo(this, menu);

			Command.AddSeparatorTo(menu);

			new ViewOpenPaletteViewerCommand().AddTo(this, menu);
			new ViewOpenTextureViewerCommand().AddTo(this, menu);
			new ViewOpenProfilesEditorCommand().AddTo(this, menu);

			Command.AddSeparatorTo(menu);

			new ViewOpenStartPageCommand().AddTo(this, menu);
			new ViewOpenOutputCommand().AddTo(this, menu);

			Command.AddSeparatorTo(menu);			

			new ViewToggleShowStatusBarCommand().AddTo(this, menu);
		}

		/// <summary>
		/// Spell check and hot key commands are placed ahead of the base tools items.
		/// </summary>
		protected override void BuildToolsMenuItems(ToolStripMenuItem menu)
		{
			new ToolsSpellCheckPaneCommand().AddTo(this, menu);
			new ToolsSpellCheckIgnoredWordsDialogCommand().AddTo(this, menu);
			new ToolsSpellCheckEditDictionaryCommand().AddTo(this, menu);

			Command.AddSeparatorTo(menu);

			new MiscToggleHotKeysCommand().AddTo(this, menu);
			new ToolsConfigureHotKeysCommand().AddTo(this, menu);

			Command.AddSeparatorTo(menu);

			base.BuildToolsMenuItems(menu);
		}

		/// <summary>
		/// Spell check pane views are tried first, and any pane they do not create falls to the
		/// base.
		/// </summary>
		protected override IPaneView NewPaneView(Pane pane)
		{
			var view = SpellCheckPaneViews.CreatePaneView(pane);
			if (view != null)
			{
				return view;
			}

			return base.NewPaneView(pane);
		}

		/// <summary>
		/// The palette viewer pane is added after the base's default panes.
		/// </summary>
		protected override void AddDefaultPanes(IPaneDock podDock)
		{
			base.AddDefaultPanes (podDock);
			InstallPaletteViewerPane(podDock);
		}

		public Pane InstallPaletteViewerPane(IPaneDock podDock)
		{
			// This name must match the FindPane lookup in OnFileNewPaletteCommand, or the
			// new-palette handler will not find the installed pane.
			string viewName = "PaletteViewer";

			Pane pane = new Pane();
			pane.Name = viewName;
			pane.PaneStyle = PaneStyle.Supplemental;
			pane.Dock = DockStyle.Left;
			pane.Width = 200;

			return podDock.InstallPane(pane);
		}

		#endregion menus

		#region toolstrip

		/// <summary>
		/// The user count item is added only when a license controller exists, and its text is
		/// drawn light gray.
		/// </summary>
		protected override void BuildStandardToolStripItems(ToolStrip strip)
		{
			this.AddNewDocumentToolStripItems(strip);

			new ViewOpenStartPageCommand().AddTo(this, strip);

			new FileOpenCommand().AddTo(this, strip);
			new FileSaveCommand().AddTo(this, strip);
			new FileSaveAllCommand().AddTo(this, strip);
			
			new MenuSendToCommand().AddTo(this, strip);
			new FileSendToClipboardCommand().AddTo(this, strip);

			Command.AddSeparatorTo(strip);

			new EditCutCommand().AddTo(this, strip);
			new EditCopyCommand().AddTo(this, strip);
			new EditPasteCommand().AddTo(this, strip);
			new EditDeleteCommand().AddTo(this, strip);
			
			Command.AddSeparatorTo(strip);

			new EditUndoCommand().AddTo(this, strip);
			new EditRedoCommand().AddTo(this, strip);

			Command.AddSeparatorTo(strip);

			new EditPropertiesCommand().AddTo(this, strip);

			Command.AddSeparatorTo(strip);

			new ViewOpenShapesPaneCommand().AddTo(this, strip);
			new ViewOpenPaletteViewerCommand().AddTo(this, strip);
			new ViewOpenProfilesEditorCommand().AddTo(this, strip);

			Command.AddSeparatorTo(strip);

			new FileSelectProfileCommand().AddTo(this, strip);				

			if (Application.Shared.LicenseController != null)
			{
				var item = new MiscDisplayUserCountCommand().AddTo(this, strip);
				item.ForeColor = Color.LightGray;
			}
		}

		/// <summary>
		/// The format and align toolstrips are added after the base strips, undocked at fixed
		/// points with x values of 400 and 200 on row 1.
		/// </summary>
		protected override void BuildToolStrips()
		{
			base.BuildToolStrips();

			CaptureFormatCustomToolStrip formatToolStrip = new CaptureFormatCustomToolStrip(this);
			base.DockTool(formatToolStrip, DockStyle.None, new Point(400, 1));

			CaptureAlignCustomToolStrip alignToolStrip = new CaptureAlignCustomToolStrip(this);
			base.DockTool(alignToolStrip, DockStyle.None, new Point(200, 1));
		}

		#endregion toolstrip

		/// <summary>
		/// Spell check handling gets the first chance at every command. After that, type tests send
		/// the four file-new commands and bug reports to their handlers, and anything else goes to
		/// the base. An is test also matches subclasses of each command type.
		/// </summary>
		public override bool OnCommand(CommandContext cc)
		{
			if (SpellCheckPaneViews.OnCommand(this, cc))
			{
				return true;
			}

			if (cc.Command is DebugReportBugCommand)
			{
				return this.OnDebugReportBugCommand(cc);
			}
			
			if (cc.Command is FileNewCommand)
			{
				return this.OnFileNewCommand(cc);
			}

			if (cc.Command is FileNewBatchJobCommand)
			{
				return this.OnFileNewBatchJobCommand(cc);
			}

			if (cc.Command is FileNewProfileCommand)
			{
				return this.OnFileNewProfileCommand(cc);
			}

			if (cc.Command is FileNewPaletteCommand)
			{
				return this.OnFileNewPaletteCommand(cc);
			}

			return base.OnCommand(cc);
		}
	}
}
