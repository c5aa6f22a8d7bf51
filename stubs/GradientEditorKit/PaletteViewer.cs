// Stand-in for the palette viewer pane (TELTATRO.GradientEditorKit), a subsystem: it lists the
// gradients of the open palette with their previews, makes an empty palette on
// FileNewPaletteCommand, inserts (Edit ▸ Paste) and removes (Edit ▸ Delete) gradients as undoable
// operations, and saves the palette, asking first before a new palette or the exit drops changes.
using System.Windows.Forms;
using System.Xml;

using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.GradientEditorKit
{
	public class PaletteViewer : PaletteView
	{
		#region Local Data
		/// <summary>
		/// The pasteboard format of a copied gradient: its element's XML.
		/// </summary>
		public const string GradientFormat = "TELTATRO.Gradient";

		private readonly ListView mList = new ListView();
		private readonly ImageList mImages = new ImageList();
		private readonly ToolStrip mToolStrip = new ToolStrip();
		private PreviewShapeType mPreviewShape = PreviewShapeType.Square;
		private int mSavedChanges = 0;
		#endregion

		#region Constructors
		public PaletteViewer()
		{
			mImages.ImageSize = new System.Drawing.Size(100, 50);
			mImages.ColorDepth = ColorDepth.Depth32Bit;
			mList.LargeImageList = mImages;
			mList.View = View.LargeIcon;
			mList.MultiSelect = false;
			mList.HideSelection = false;
			mList.Dock = DockStyle.Fill;
			mToolStrip.GripStyle = ToolStripGripStyle.Hidden;
			Controls.Add(mList);
			Controls.Add(mToolStrip);
		}
		#endregion

		#region Properties
		public override string TypeLabel
		{
			get { return "Gradients"; }
		}

		/// <summary>
		/// The shape the previews are drawn in.
		/// </summary>
		public PreviewShapeType PreviewShape
		{
			get { return mPreviewShape; }
		}

		/// <summary>
		/// The selected gradient; null when none is.
		/// </summary>
		public PaletteFileEntry SelectedEntry
		{
			get { return mList.SelectedItems.Count > 0 ? mList.SelectedItems[0].Tag as PaletteFileEntry : null; }
			set
			{
				foreach (ListViewItem item in mList.Items)
					item.Selected = item.Tag == value;
			}
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// The pane's tool strip: New Palette, and a View menu with the preview shapes.
		/// </summary>
		public override void Init()
		{
			base.Init();
			new FileNewPaletteCommand().AddTo(this, mToolStrip);
			ToolStripDropDownButton view = new ToolStripDropDownButton("View");
			mToolStrip.Items.Add(view);
			new ViewPreviewAsShapeRectangleCommand().AddTo(this, view.DropDown);
			new ViewPreviewAsShapeOvalCommand().AddTo(this, view.DropDown);
			view.DropDownOpening += delegate { Command.UpdateItems(view.DropDownItems); };
		}

		public override bool OnCommand(CommandContext cc)
		{
			if (cc.Command is FileNewPaletteCommand)
			{
				if (cc.InUpdate)
					return true;
				if (!QuerySaveBeforeClose())
				{
					cc.Aborted = true;
					return true;
				}
				CurrentUrl = null;
				ShowPalette(new PaletteFile());
				return true;
			}
			if (cc.Command is FileSaveCommand)
			{
				if (!cc.InUpdate && !Save())
					cc.Aborted = true;
				return true;
			}
			if (cc.Command is EditCopyCommand)
				return OnEditCopyCommand(cc);
			if (cc.Command is EditPasteCommand)
				return OnEditPasteCommand(cc);
			if (cc.Command is EditDeleteCommand)
				return OnEditDeleteCommand(cc);
			if (cc.Command is EditUndoCommand)
				return OnEditUndoCommand(cc);
			if (cc.Command is EditRedoCommand)
				return OnEditRedoCommand(cc);
			if (cc.Command is ViewPreviewAsShapeRectangleCommand)
				return OnViewPreviewAsShapeCommand(cc, PreviewShapeType.Square);
			if (cc.Command is ViewPreviewAsShapeOvalCommand)
				return OnViewPreviewAsShapeCommand(cc, PreviewShapeType.Oval);
			return base.OnCommand(cc);
		}

		/// <summary>
		/// Writes the palette to CurrentUrl (asking where when it has none).
		/// </summary>
		public override bool Save()
		{
			if (CurrentUrl == null && !AskForSaveUrl(null))
				return false;
			PaletteFile.Save(CurrentUrl);
			mSavedChanges = OperationManager.Changes;
			return true;
		}

		/// <summary>
		/// A palette changed since it was opened, made or saved asks to be saved.
		/// </summary>
		public override DialogResult SaveBeforeClose()
		{
			if (OperationManager.Changes == mSavedChanges)
				return DialogResult.No;
			UA.Format("Do you want to save the changes to {0}?", ComputeTitle());
			return UA.ConfirmYesNoCancel();
		}
		#endregion

		#region Protected Functions
		protected override void Open1(IUrl url)
		{
			base.Open1(url);
			PaletteFile palette = new PaletteFile();
			palette.Load(url);
			ShowPalette(palette);
		}

		protected override void InitSaveFileDialog(SaveFileDialog dlg)
		{
			Dialog.AddFilterExtensionList(dlg, "Palette File", PaletteFile.Extension);
			Dialog.AddFilterAll(dlg);
			dlg.FilterIndex = 1;
		}
		#endregion

		#region Command Handlers
		/// <summary>
		/// Puts the selected gradient on the pasteboard.
		/// </summary>
		private bool OnEditCopyCommand(CommandContext cc)
		{
			PaletteFileEntry entry = SelectedEntry;
			if (entry == null)
				return false;
			if (!cc.InUpdate)
				Pasteboard.Shared.SetData(GradientFormat, entry.Gradient.Source.OuterXml);
			return true;
		}

		/// <summary>
		/// Inserts the gradient on the pasteboard into the palette.
		/// </summary>
		private bool OnEditPasteCommand(CommandContext cc)
		{
			string xml = Pasteboard.Shared.GetData(GradientFormat) as string;
			if (xml == null)
				return false;
			if (cc.InUpdate)
				return true;
			XmlDocument source = new XmlDocument();
			source.LoadXml(xml);
			XmlNode node = PaletteFile.XmlDocument.ImportNode(source.DocumentElement, true);
			Run(new InsertGradientPaletteChange(new PaletteFileEntry(node)), "Paste");
			return true;
		}

		/// <summary>
		/// Removes the selected gradient from the palette.
		/// </summary>
		private bool OnEditDeleteCommand(CommandContext cc)
		{
			PaletteFileEntry entry = SelectedEntry;
			if (entry == null)
				return false;
			if (!cc.InUpdate)
				Run(new RemoveGradientPaletteChange(entry), "Delete");
			return true;
		}

		private bool OnEditUndoCommand(CommandContext cc)
		{
			if (!OperationManager.CanUndo)
				return false;
			if (!cc.InUpdate)
			{
				OperationManager.Undo();
				Fill();
				SelectedEntry = OperationManager.LastOperation.SelectionAfterUndo as PaletteFileEntry;
			}
			return true;
		}

		private bool OnEditRedoCommand(CommandContext cc)
		{
			if (!OperationManager.CanRedo)
				return false;
			if (!cc.InUpdate)
			{
				OperationManager.Redo();
				Fill();
				SelectedEntry = OperationManager.LastOperation.SelectionAfterDo as PaletteFileEntry;
			}
			return true;
		}

		private bool OnViewPreviewAsShapeCommand(CommandContext cc, PreviewShapeType shape)
		{
			if (cc.InUpdate)
			{
				cc.Checked = mPreviewShape == shape;
				return true;
			}
			mPreviewShape = shape;
			PaletteFileEntry selected = SelectedEntry;
			Fill();
			SelectedEntry = selected;
			return true;
		}
		#endregion

		#region Helper Functions
		/// <summary>
		/// Shows another palette; the changes of the one before can no longer be undone.
		/// </summary>
		private void ShowPalette(PaletteFile palette)
		{
			PaletteFile = palette;
			OperationManager = new OperationManager();
			mSavedChanges = 0;
			Fill();
		}

		private void Run(PaletteChange change, string name)
		{
			Operation op = StartOperation(name);
			op.AddChange(change);
			op.Run();
			Fill();
			SelectedEntry = op.SelectionAfterDo as PaletteFileEntry;
		}

		private void Fill()
		{
			mList.Items.Clear();
			mImages.Images.Clear();
			foreach (PaletteFileEntry entry in PaletteFile)
			{
				mImages.Images.Add(entry.GetPreview(mPreviewShape));
				ListViewItem item = mList.Items.Add(entry.Name, mImages.Images.Count - 1);
				item.Tag = entry;
			}
		}
		#endregion
	}
}
