// Stand-in part of the capture editor's view (TELTATRO.CaptureEditorKit): it runs the undoable
// changes of the kit as operations of the editor (import and detach a profile, insert a layer,
// move a shape by dragging it onto another), shows what each selects after do, undo and redo,
// and draws each shape's outline so that shapes can be hit and dragged.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using TELTATRO.AppKit;
using TELTATRO.CaptureEditorApi;
using TELTATRO.CoreKit;
using TELTATRO.MoviePlayerKit;
using TELTATRO.XmlKit;

namespace TELTATRO.CaptureEditorKit
{
	public partial class CaptureEditorPaneView
	{
		#region Local Data
		private ShapeCollection mRootShapes = new ShapeCollection(null);
		private Point mMouseDownPoint;
		#endregion

		#region Internal Functions
		/// <summary>
		/// Applies the profile to the capture's image overlay.
		/// </summary>
		internal void ImportProfile(IUrl url)
		{
			ProfileFile profile = new ProfileFile();
			profile.Load(url);
			RunChange("Import Profile", new ApplyProfileChange(AquireOverlay(), profile, ProfileShapesApplicationMode.Replace));
		}

		internal void DetachProfile()
		{
			RunChange("Detach Profile", new DetachProfileChange(mRoot));
		}

		/// <summary>
		/// Adds a new empty layer to the overlay; it becomes the current shapes.
		/// </summary>
		internal void InsertLayer()
		{
			XmlNode overlay = AquireOverlay();
			RunChange("Insert Layer", new InsertLayerCaptureEditorChange(overlay.OwnerDocument.CreateElement(LayerCollection.LayerElementName)));
		}

		internal void Undo()
		{
			mCaptureEditor.OperationManager.Undo();
			ApplySelection(mCaptureEditor.OperationManager.LastOperation.SelectionAfterUndo);
		}

		internal void Redo()
		{
			mCaptureEditor.OperationManager.Redo();
			ApplySelection(mCaptureEditor.OperationManager.LastOperation.SelectionAfterDo);
		}
		#endregion

		#region Protected Functions
		/// <summary>
		/// The capture editor fills the main window's Insert menu with its Layer item.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			MdiEditor main = mCaptureEditor.ParentEditor as MdiEditor;
			if (main == null)
				return;
			foreach (ToolStripMenuItem menu in main.MainMenuStrip.Items.OfType<ToolStripMenuItem>())
			{
				if (menu.Tag is MenuInsertCommand && !menu.DropDownItems.Cast<ToolStripItem>().Any(i => i.Tag is InsertLayerCommand))
					new InsertLayerCommand().AddTo(main, menu);
			}
		}

		/// <summary>
		/// A click on a shape selects it, and its layer becomes the current shapes.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			mMouseDownPoint = e.Location;
			ApplySelection(new Selection(GetNodeAt(e.Location)));
		}

		/// <summary>
		/// Moving the mouse with the button held on the selected shape drags it.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Shape primary = mSelection.PrimaryShape;
			if (e.Button != MouseButtons.Left || primary == null || mDragging)
				return;
			Size size = SystemInformation.DragSize;
			Rectangle still = new Rectangle(mMouseDownPoint.X - size.Width / 2, mMouseDownPoint.Y - size.Height / 2, size.Width, size.Height);
			if (still.Contains(e.Location) || GetNodeAt(mMouseDownPoint) != primary)
				return;
			mDraggedSelection = mSelection.Duplicate();
			mDragging = true;
			try
			{
				DoDragDrop(mDraggedSelection, DragDropEffects.Move | DragDropEffects.Copy);
			}
			finally
			{
				mDragging = false;
			}
		}

		/// <summary>
		/// A shape dropped with Move onto another shape of the current shapes goes before it (the
		/// upper half) or after it.
		/// </summary>
		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);
			Selection dragged = e.Data.GetData(typeof(Selection)) as Selection;
			Point p = PointToClient(new Point(e.X, e.Y));
			Shape target = GetNodeAt(p);
			if (dragged == null || e.Effect != DragDropEffects.Move || target == null || target == dragged.PrimaryShape
				|| mShapes.IndexOf(target) < 0 || mShapes.IndexOf(dragged.PrimaryShape) < 0)
				return;
			Rectangle bounds = target.Bounds;
			bounds.Offset(AutoScrollPosition);
			InsertWhere where = p.Y < bounds.Top + bounds.Height / 2 ? InsertWhere.Before : InsertWhere.After;
			RunChange("Move", new MoveCaptureEditorChange(dragged.PrimaryShape, target, where));
		}
		#endregion

		#region Helper Functions
		/// <summary>
		/// Runs the change as one operation of the editor, started on this view, then shows what it
		/// selects.
		/// </summary>
		private void RunChange(string name, CaptureEditorChange change)
		{
			Operation op = StartOperation(name);
			op.AddChange(change);
			op.Run();
			ApplySelection(op.SelectionAfterDo);
		}

		/// <summary>
		/// A layer (ShapeCollection) becomes the current shapes with nothing selected; a Selection is
		/// selected, and the layer of its shape (the overlay's shapes for none) becomes the current
		/// shapes.
		/// </summary>
		private void ApplySelection(object selection)
		{
			if (selection is ShapeCollection)
			{
				mShapes = (ShapeCollection)selection;
				mSelection = new Selection(null);
			}
			else if (selection is Selection)
			{
				mSelection = (Selection)selection;
				Shape primary = mSelection.PrimaryShape;
				mShapes = primary != null && primary.Owner != null ? primary.Owner : mRootShapes;
			}
			Invalidate();
		}

		/// <summary>
		/// The capture's image overlay; a capture without one gets fileProperties/ImageOverlay.
		/// </summary>
		private XmlNode AquireOverlay()
		{
			if (mRoot == null)
			{
				if (mCaptureEditor.Document == null)
				{
					XmlDocument document = new XmlDocument();
					document.AppendChild(document.CreateElement("fileProperties"));
					mCaptureEditor.Document = document;
				}
				mCaptureEditor.Document.DocumentElement.AquireChild("ImageOverlay");
				PendingReload += 1;
			}
			return mRoot;
		}

		/// <summary>
		/// The current shapes, then the overlay's, then those of the other layers.
		/// </summary>
		private IEnumerable<ShapeCollection> ShapeCollections()
		{
			yield return mShapes;
			if (mRootShapes != mShapes)
				yield return mRootShapes;
			if (mCollections != null)
			{
				foreach (ShapeCollection layer in mCollections)
				{
					if (layer != mShapes)
						yield return layer;
				}
			}
		}

		/// <summary>
		/// The outline of each shape, the selected one in red.
		/// </summary>
		private void DrawOutlines(Graphics g)
		{
			foreach (ShapeCollection shapes in ShapeCollections())
			{
				foreach (Shape shape in shapes)
				{
					Rectangle bounds = shape.Bounds;
					bounds.Offset(AutoScrollPosition);
					if (bounds.Width > 0 && bounds.Height > 0)
						g.DrawRectangle(shape == mSelection.PrimaryShape ? Pens.Red : Pens.Blue, bounds);
				}
			}
		}
		#endregion
	}
}
