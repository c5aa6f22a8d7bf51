// Stand-in for the renderer of TELTATRO.MoviePlayerKit (draws a capture with its shapes, for print
// and export): it loads the capture's image and its properties file beside it, draws the image and
// each shape as an outline of its rectangle, and reports each shape's hyperlink (the one the
// program gave it, else its own) with the shape's rectangle. The shapes a shape holds are drawn on
// white, at the size that holds them. Conditions, variables and print mode are kept, not applied.
using System.Drawing;
using System.IO;
using System.Xml;

using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.XmlConditionsKit;

namespace TELTATRO.MoviePlayerKit
{
	public class TorbeTraDrawRenderer : IDrawContextRenderable
	{
		#region Local Data
		private Image mImage;
		private LayerCollection mLayers = new LayerCollection(new XmlDocument().CreateElement("ImageOverlay"));
		private Size mSize;
		#endregion

		#region Constructors
		public TorbeTraDrawRenderer()
		{
		}

		/// <summary>
		/// The shapes held by the shape of that node (its child elements).
		/// </summary>
		internal TorbeTraDrawRenderer(XmlNode holder)
		{
			mLayers = new LayerCollection(holder);
			foreach (Shape shape in mLayers.AllNormalShapes)
			{
				Rectangle r = shape.Bounds;
				mSize = new Size(System.Math.Max(mSize.Width, r.Right), System.Math.Max(mSize.Height, r.Bottom));
			}
		}
		#endregion

		#region Properties
		public bool ForPrint { get; set; }

		public ConditionApplyer ConditionApplyer { get; set; }

		public VariableFormatter VariableFormatter { get; set; }

		public LayerCollection Layers
		{
			get { return mLayers; }
		}

		public Size DrawingSize
		{
			get { return mImage != null ? mImage.Size : mSize; }
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Reads the capture's image (the file is not kept open) and the shapes of the image overlay
		/// of its properties file, when it has one.
		/// </summary>
		public void Load(IUrl url)
		{
			using (Stream stream = FileSystem.Shared.MapFile(url))
			using (Image image = Image.FromStream(stream))
				mImage = new Bitmap(image);
			IUrl props = FileSystem.Shared.GetFilePropertyFile(url);
			if (props.DoesFileExist())
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(props.ToFileSystemPath());
				XmlNode overlay = doc.DocumentElement.SelectSingleNode("ImageOverlay");
				if (overlay != null)
					mLayers = new LayerCollection(overlay);
			}
		}

		public void DrawInto(DrawContext c)
		{
			Graphics g = c.Graphics;
			if (mImage != null)
				g.DrawImage(mImage, 0, 0, mImage.Width, mImage.Height);
			else
				g.FillRectangle(Brushes.White, new Rectangle(Point.Empty, mSize));
			using (Pen pen = new Pen(Color.Red, 2))
			{
				foreach (Shape shape in mLayers.AllNormalShapes)
				{
					Rectangle r = shape.Bounds;
					g.DrawRectangle(pen, r);
					IUrl link = shape.AutoHyperlink ?? shape.Hyperlink;
					if (link != null)
						c.AddHyperlink(new PointF[] { new PointF(r.Left, r.Top), new PointF(r.Right, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) }, link);
				}
			}
		}
		#endregion
	}
}
