// Stand-in for the palette viewer pane (TELTATRO.GradientEditorKit), a subsystem: it lists the
// gradients of the open palette with their previews, and makes an empty palette on
// FileNewPaletteCommand.
using System.Windows.Forms;

using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.GradientEditorKit
{
	public class PaletteViewer : PaletteView
	{
		#region Local Data
		private readonly ListView mList = new ListView();
		private readonly ImageList mImages = new ImageList();
		#endregion

		#region Constructors
		public PaletteViewer()
		{
			mImages.ImageSize = new System.Drawing.Size(100, 50);
			mImages.ColorDepth = ColorDepth.Depth32Bit;
			mList.LargeImageList = mImages;
			mList.View = View.LargeIcon;
			mList.Dock = DockStyle.Fill;
			Controls.Add(mList);
		}
		#endregion

		#region Properties
		public override string TypeLabel
		{
			get { return "Gradients"; }
		}
		#endregion

		#region Public Functions
		public override bool OnCommand(CommandContext cc)
		{
			if (cc.Command is FileNewPaletteCommand)
			{
				if (!cc.InUpdate)
				{
					PaletteFile = new PaletteFile();
					CurrentUrl = null;
					Fill();
				}
				return true;
			}
			return base.OnCommand(cc);
		}
		#endregion

		#region Protected Functions
		protected override void Open1(IUrl url)
		{
			base.Open1(url);
			PaletteFile palette = new PaletteFile();
			palette.Load(url);
			PaletteFile = palette;
			Fill();
		}
		#endregion

		#region Helper Functions
		private void Fill()
		{
			mList.Items.Clear();
			mImages.Images.Clear();
			foreach (PaletteFileEntry entry in PaletteFile)
			{
				mImages.Images.Add(entry.GetPreview(PreviewShapeType.Square));
				mList.Items.Add(entry.Name, mImages.Images.Count - 1);
			}
		}
		#endregion
	}
}
