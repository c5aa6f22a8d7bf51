// Stand-in for the rest of the capture editor's view (TELTATRO.CaptureEditorKit), whose real part
// draws, hit-tests and edits the shapes: it paints the editor's image (or a blank area for a
// profile's shapes), lists each shape's name over it, keeps the shape model of the overlay node in
// step with the XML and starts the undoable operations of its changes.
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using TELTATRO.AppKit;
using TELTATRO.MoviePlayerKit;

namespace TELTATRO.CaptureEditorKit
{
	public partial class CaptureEditorPaneView
	{
		#region Local Data
		private readonly CaptureEditor mCaptureEditor;
		private XmlNode mRoot;
		private Size mBlankSize;
		private ShapeCollection mShapes = new ShapeCollection(null);
		private ShapeCollection mCurrentResourceCollection = new ShapeCollection(null);
		private LayerCollection mCollections;
		private Selection mSelection = new Selection(null);
		private Selection mDraggedSelection = new Selection(null);
		private IgnoredWordList mIgnoredWords;
		private int mPendingReload;
		private bool mDragging;
		private bool mDroppingFiles;
		#endregion

		#region Constructors
		public CaptureEditorPaneView(CaptureEditor editor)
		{
			mCaptureEditor = editor;
			AutoScroll = true;
			AllowDrop = true;
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}
		#endregion

		#region Properties
		public CaptureEditor CaptureEditor
		{
			get { return mCaptureEditor; }
		}

		/// <summary>
		/// The capture's image overlay node (or the profile's root).
		/// </summary>
		public XmlNode Root
		{
			get { return mRoot; }
		}

		public ShapeCollection Shapes
		{
			get { return mShapes; }
		}

		public ShapeCollection CurrentResourceCollection
		{
			get { return mCurrentResourceCollection; }
		}

		public LayerCollection Collections
		{
			get { return mCollections; }
		}

		public Selection Selection
		{
			get { return mSelection; }
		}

		public Selection DraggedSelection
		{
			get { return mDraggedSelection; }
		}

		/// <summary>
		/// Raised when the XML changed under the view; the shapes are rebuilt from it.
		/// </summary>
		public int PendingReload
		{
			get { return mPendingReload; }
			set
			{
				mPendingReload = value;
				Reload();
			}
		}

		/// <summary>
		/// The words the spell check ignores, read from the root's ignoredWords attribute when
		/// null.
		/// </summary>
		public IgnoredWordList IgnoredWords
		{
			get
			{
				if (mIgnoredWords == null)
					mIgnoredWords = IgnoredWordList.Parse(mRoot is XmlElement ? ((XmlElement)mRoot).GetAttribute("ignoredWords") : null);
				return mIgnoredWords;
			}
			set { mIgnoredWords = value; }
		}

		/// <summary>
		/// What a double click on the background runs; null for nothing.
		/// </summary>
		public Command BackgroundDoubleClickCommand { get; set; }
		#endregion

		#region Public Functions
		/// <summary>
		/// Shows the shapes under the root on a blank area of the size (a profile's shapes).
		/// </summary>
		public void Open(XmlNode root, Size size)
		{
			mRoot = root;
			mBlankSize = size;
			mIgnoredWords = null;
			Reload();
		}

		public void OnShapeCollectionChanged(object sender)
		{
			Invalidate();
		}

		public Operation StartOperation(string name)
		{
			return new Operation(this, mCaptureEditor.OperationManager, name);
		}

		/// <summary>
		/// The view puts nothing of its own on the pasteboard: it provides no data, and losing the
		/// pasteboard changes nothing.
		/// </summary>
		public void OnLostPasteboard(Pasteboard pb)
		{
		}

		public object ProvideData(string format)
		{
			return null;
		}
		#endregion

		#region Protected Functions
		protected override void OnDragOver(DragEventArgs e)
		{
			OnDragOverInsert(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Image image = mCaptureEditor.Image;
			if (image != null && mBlankSize.IsEmpty)
			{
				e.Graphics.DrawImage(image, AutoScrollPosition.X, AutoScrollPosition.Y, image.Width, image.Height);
				AutoScrollMinSize = image.Size;
			}
			else
			{
				e.Graphics.FillRectangle(Brushes.White, new Rectangle(Point.Empty, mBlankSize));
			}
			int y = 4;
			foreach (Shape shape in mShapes)
			{
				e.Graphics.DrawString(shape.XmlSource.Name, Font, Brushes.Black, 4, y);
				y += Font.Height;
			}
			mCaptureEditor.DrawGrid(new DrawContext(e), new Rectangle(AutoScrollPosition, DrawingSize));
			DrawOutlines(e.Graphics);
		}
		#endregion

		#region Helper Functions
		/// <summary>
		/// The topmost shape under the client point: of the current shapes first, then of the
		/// overlay and its layers; null for none.
		/// </summary>
		private Shape GetNodeAt(Point p)
		{
			p.Offset(-AutoScrollPosition.X, -AutoScrollPosition.Y);
			foreach (ShapeCollection shapes in ShapeCollections())
			{
				foreach (Shape shape in shapes.Reverse())
				{
					if (shape.Bounds.Contains(p))
						return shape;
				}
			}
			return null;
		}

		private void ResetDropArrow()
		{
		}

		/// <summary>
		/// Rebuilds the shape model from the root: its child elements are the shapes. A layer that
		/// held the current shapes still does, so that earlier changes find their shapes there.
		/// </summary>
		private void Reload()
		{
			if (mRoot == null && mCaptureEditor.Document != null && mCaptureEditor.Document.DocumentElement != null)
				mRoot = mCaptureEditor.Document.DocumentElement.SelectSingleNode("ImageOverlay");
			XmlNode current = mShapes.XmlSource;
			mShapes.Dispose();
			mShapes = new ShapeCollection(mRoot);
			mRootShapes = mShapes;
			mCollections = mRoot == null ? null : new LayerCollection(mRoot, mRootShapes);
			if (mCollections != null)
				mShapes = mCollections.FirstOrDefault(layer => layer.XmlSource == current) ?? mShapes;
			Invalidate();
		}
		#endregion
	}
}
