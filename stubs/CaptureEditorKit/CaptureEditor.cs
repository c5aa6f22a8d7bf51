// Stand-in for the capture image editor of TELTATRO.CaptureEditorKit (shapes, layers, effects,
// spell check): it shows the image of a file, of a pasted clipboard image (Url.Tag holds an Image)
// or of a new document (Url.Tag holds the capture's properties document, on a blank image), and
// saves the image, with its properties document beside it when it has one. HD Photo goes through
// the .NET 3 bridge (012), which the open pipeline checks for first. An XPS capture shows a blank
// page (no XPS renderer). Edit > Copy and File > Send to Clipboard put the image on the pasteboard;
// a capture never saved or changed asks to be saved.
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.MoviePlayerKit;

namespace TELTATRO.CaptureEditorKit
{
	public partial class CaptureEditor : Editor
	{
		#region Local Data
		private readonly CaptureEditorPaneView mCaptureEditorPaneView;
		private XmlDocument mDocument;
		private Image mImage;
		private int mSavedChanges;
		#endregion

		#region Constructors
		public CaptureEditor()
		{
			mCaptureEditorPaneView = new CaptureEditorPaneView(this);
			mCaptureEditorPaneView.Dock = DockStyle.Fill;
			Controls.Add(mCaptureEditorPaneView);
			ResponderControllers.Add(new GridController(this));
			ResponderControllers.Add(new CaptureEditorChangeCommands(mCaptureEditorPaneView));
		}
		#endregion

		#region Properties
		public CaptureEditorPaneView CaptureEditorPaneView
		{
			get { return mCaptureEditorPaneView; }
		}

		/// <summary>
		/// The capture's properties document (fileProperties/ImageOverlay), null when it has none.
		/// </summary>
		public XmlDocument Document
		{
			get { return mDocument; }
			set { mDocument = value; }
		}

		public Image Image
		{
			get { return mImage; }
		}

		public override string TypeLabel
		{
			get { return "Capture"; }
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Writes the image (in the format of the file's extension) and the properties document;
		/// an untitled capture asks where first. False when nothing was written.
		/// </summary>
		public override bool Save()
		{
			if (mImage == null || CurrentUrl == null)
				return false;
			if (CurrentUrl.ToString().StartsWith("untitled:") && !AskForSaveUrl(CurrentUrl.GetFileName()))
				return false;
			string path = CurrentUrl.ToFileSystemPath();
			if (CurrentUrl.HasExtensionIn("hdp;wdp"))
				Net3BridgeClient.Bridge.SaveImage(mImage, CurrentUrl, null);
			else
				using (Bitmap copy = new Bitmap(mImage))
					copy.Save(path, ImageShape.GetImageFormat(CurrentUrl.Extension));
			if (mDocument != null)
				mDocument.Save(FileSystem.Shared.GetFilePropertyFile(CurrentUrl).ToFileSystemPath());
			mSavedChanges = OperationManager.Changes;
			return true;
		}

		/// <summary>
		/// A capture never saved, or changed since it was opened or saved, asks to be saved.
		/// </summary>
		public override DialogResult SaveBeforeClose()
		{
			if (!CurrentUrl.ToString().StartsWith("untitled:") && OperationManager.Changes == mSavedChanges)
				return DialogResult.No;
			UA.Format("Do you want to save the changes to {0}?", ComputeTitle());
			return UA.ConfirmYesNoCancel();
		}

		/// <summary>
		/// Edit ▸ Copy and File ▸ Send to Clipboard put the image on the pasteboard.
		/// </summary>
		public override bool OnCommand(CommandContext cc)
		{
			if ((cc.Command is EditCopyCommand || cc.Command is FileSendToClipboardCommand) && mImage != null)
			{
				if (!cc.InUpdate)
					Pasteboard.Shared.SetData("image", new Bitmap(mImage));
				return true;
			}
			return base.OnCommand(cc);
		}
		#endregion

		#region Protected Functions
		protected override void Open1(IUrl url)
		{
			base.Open1(url);
			object tag = url.ToUrl().Tag;
			IUrl props = FileSystem.Shared.GetFilePropertyFile(url);
			if (tag is Image)
			{
				mImage = new Bitmap((Image)tag);
			}
			else if (tag is XmlDocument)
			{
				mDocument = (XmlDocument)tag;
				mImage = new Bitmap(640, 480);
				using (Graphics g = Graphics.FromImage(mImage))
					g.Clear(Color.White);
			}
			else if (url.HasExtensionIn("hdp;wdp"))
			{
				mImage = Net3BridgeClient.Bridge.LoadImage(url);
			}
			else if (url.HasExtensionIn("xps;exps"))
			{
				// No XPS renderer here: an XPS capture shows a blank page.
				mImage = new Bitmap(640, 480);
				using (Graphics g = Graphics.FromImage(mImage))
					g.Clear(Color.White);
			}
			else
			{
				using (Stream stream = FileSystem.Shared.MapFile(url))
				using (Image image = Image.FromStream(stream))
					mImage = new Bitmap(image);
				if (props.DoesFileExist())
				{
					mDocument = new XmlDocument();
					mDocument.Load(props.ToFileSystemPath());
				}
			}
			mCaptureEditorPaneView.PendingReload += 1;
		}

		protected override void InitSaveFileDialog(SaveFileDialog dlg)
		{
			dlg.Filter = "PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg;*.jpeg|BMP (*.bmp)|*.bmp|GIF (*.gif)|*.gif|TIFF (*.tif)|*.tif;*.tiff";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && mImage != null)
			{
				mImage.Dispose();
				mImage = null;
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
