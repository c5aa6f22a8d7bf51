/*
 * Tests the capture editor's undoable changes inside the running main program. Each test writes a
 * white 300×200 shot.png and puts an ImageOverlay in its .props file. It opens the image, makes
 * one change through a menu, a routed command or a real mouse drag, and compares the overlay's
 * exact XML before and after Edit ▸ Undo and Redo. Drags and pointer moves go through the X
 * server's XTest extension from libX11 and libXtst, so these tests need an X display. The
 * drag-over test also calls the pane's protected OnDragOver through reflection. This lets it ask
 * what effect the pane would show with Ctrl held, a case a real drag cannot supply here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using TELTATRO.AppKit;
using TELTATRO.CaptureEditorApi;
using TELTATRO.CaptureEditorKit;
using TELTATRO.CaptureMdiEditorKit;
using TELTATRO.CoreKit;
using Xunit;

namespace TELTATRO.Capture.Tests
{
	/// <summary>
	/// C1 and C2: the capture editor's undoable changes, started from the main window's menus and
	/// commands and by dragging shapes in the pane (with the X server's test input), taken back and
	/// done again with Edit ▸ Undo and Redo.
	/// </summary>
	public class CaptureEditorChangeTests : IClassFixture<StandInServer>
	{
		/// <summary>
		/// Set once per test instance by the constructor; all the files a test writes go here.
		/// </summary>
		private readonly string mFolder;

		public CaptureEditorChangeTests(StandInServer server)
		{
			UiTestHelper.PointSettingsAt(server);
			mFolder = UiTestHelper.UseTempCommonFolder();
		}

		#region Helpers
		/// <summary>
		/// Writes shot.png with the overlay (if any) in its properties file and opens it.
		/// </summary>
		private CaptureEditor Open(CaptureMdiEditor editor, string overlay)
		{
			string path = UiTestHelper.SavePlainImage(Path.Combine(mFolder, "shot.png"), 300, 200, Color.White);
			if (overlay != null)
				File.WriteAllText(path + ".props", "<fileProperties>" + overlay + "</fileProperties>");
			// The open runs on the editor's UI thread; the cast assumes a png opens in a
			// CaptureEditor.
			return UiTestHelper.OnUi(editor, () => (CaptureEditor)editor.OpenContainedEditor(new Url(path)));
		}

		private static string Overlay(CaptureEditor capture)
		{
			// Reads from the editor's in-memory document. OuterXml is exact text, so the order of
			// attributes and the self-closing form matter in every comparison.
			return UiTestHelper.OnUi(capture, () => capture.Document.DocumentElement.SelectSingleNode("ImageOverlay").OuterXml);
		}

		/// <summary>
		/// Undoes, checks, redoes, checks.
		/// </summary>
		private static void UndoRedo(CaptureMdiEditor editor, CaptureEditor capture, string before, string after)
		{
			MainWindowTests.Click(editor, "&Edit", "Undo");
			Assert.Equal(before, Overlay(capture));
			MainWindowTests.Click(editor, "&Edit", "Redo");
			Assert.Equal(after, Overlay(capture));
		}

		/// <summary>
		/// The screen rectangle of the shape named.
		/// </summary>
		private static Rectangle Bounds(CaptureEditor capture, string name)
		{
			return UiTestHelper.OnUi(capture, () =>
			{
				// ".//" + name finds the first element of that name anywhere under the pane's
				// root. Its Bounds are in pane coordinates and are converted to screen coordinates
				// for XTest.
				Rectangle r = new TELTATRO.MoviePlayerKit.Shape(capture.CaptureEditorPaneView.Root.SelectSingleNode(".//" + name)).Bounds;
				return capture.CaptureEditorPaneView.RectangleToScreen(r);
			});
		}

		/// <summary>
		/// The screen point in the shape named, x/y the share of its width/height.
		/// </summary>
		private static Point On(CaptureEditor capture, string name, double x = 0.5, double y = 0.5)
		{
			Rectangle r = Bounds(capture, name);
			// The casts truncate. For bounds (100, 50, 60, 40) with x = 0.8 and y = 0.5, the point
			// is (100 + 48, 50 + 20) = (148, 70).
			return new Point(r.X + (int)(r.Width * x), r.Y + (int)(r.Height * y));
		}

		/// <summary>
		/// The pane's drag-over handler, as WinForms calls it.
		/// </summary>
		private static DragDropEffects DragOver(CaptureEditorPaneView pane, IDataObject data, int keyState, Point screen)
		{
			// Copy|Move are the allowed effects and None the starting effect, so the returned
			// Effect is whatever the handler chose.
			DragEventArgs e = new DragEventArgs(data, keyState, screen.X, screen.Y, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None);
			// Control.OnDragOver also raises the DragOver event, so any DragOver subscribers run
			// inside this call.
			typeof(CaptureEditorPaneView).GetMethod("OnDragOver", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pane, new object[] { e });
			return e.Effect;
		}

		/// <summary>
		/// Presses the left button at the first screen point, moves through the others and lets go
		/// at the last, with the X server's test input.
		/// </summary>
		private static void Drag(params Point[] points)
		{
			// The pauses here and in move give the UI thread time to handle each event before the
			// next one is sent.
			Thread.Sleep(1000);
			IntPtr display = XOpenDisplay(null);
			Assert.NotEqual(IntPtr.Zero, display);
			try
			{
				// A screen of -1 means the current screen in XTestFakeMotionEvent. XFlush sends
				// the queued request at once.
				Action<Point> move = p => { XTestFakeMotionEvent(display, -1, p.X, p.Y, UIntPtr.Zero); XFlush(display); Thread.Sleep(300); };
				move(points[0]);
				XTestFakeButtonEvent(display, 1, true, UIntPtr.Zero);
				XFlush(display);
				Thread.Sleep(300);
				// Each point is reached from one pixel away, so a real motion event arrives even
				// when the pointer already rests there, as it does at the first point.
				foreach (Point p in points)
				{
					move(new Point(p.X + 1, p.Y + 1));
					move(p);
				}
				XTestFakeButtonEvent(display, 1, false, UIntPtr.Zero);
				XFlush(display);
			}
			finally
			{
				// The display is closed even when an assertion above throws.
				XCloseDisplay(display);
			}
		}

		/// <summary>
		/// File ▸ Import Profile, naming the profile in its dialog.
		/// </summary>
		private static void ImportProfile(CaptureMdiEditor editor, string profile)
		{
			// ClickLater starts the click without waiting, because the modal Import Profile dialog
			// would block a waiting call.
			IAsyncResult click = MainWindowTests.ClickLater(editor, "&File", "Import Profile...");
			Form dialog = null;
			// InvokeRequired picks forms made on another thread than the test's, which here means
			// the program's UI thread.
			Assert.True(UiTestHelper.WaitUntil(() => (dialog = UiTestHelper.OpenForms().FirstOrDefault(f => f.Visible && f.InvokeRequired && f.Text == "Import Profile")) != null));
			UiTestHelper.OnUi(dialog, () =>
			{
				// Looks only at the dialog's controls and their direct children.
				Control[] all = dialog.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).ToArray();
				// Picks the editable drop-down whose type is exactly ComboBox, so that subclassed
				// combo boxes are skipped.
				all.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = profile;
				all.OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
			});
			// The menu click returns only after the dialog has closed; the wait allows up to 20
			// seconds.
			Assert.True(click.AsyncWaitHandle.WaitOne(20000), "Import Profile did not return");
		}

		[DllImport("libX11.so.6")]
		private static extern IntPtr XOpenDisplay(string name);

		[DllImport("libX11.so.6")]
		private static extern int XFlush(IntPtr display);

		[DllImport("libX11.so.6")]
		private static extern int XCloseDisplay(IntPtr display);

		[DllImport("libXtst.so.6")]
		private static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, UIntPtr delay);

		[DllImport("libXtst.so.6")]
		private static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, UIntPtr delay);
		#endregion

		[Fact]
		public void ImportProfileAppliesItToTheOverlayAndSavesIt()
		{
			string profile = Path.Combine(mFolder, "p.capro");
			File.WriteAllText(profile, "<CaptureProfile ExportFormat=\"bmp\"><rect x=\"1\" y=\"2\" width=\"3\" height=\"4\" /></CaptureProfile>");
			const string before = "<ImageOverlay><note x=\"5\" y=\"5\" width=\"9\" height=\"9\" /></ImageOverlay>";
			Task<int> main;
			CaptureMdiEditor editor = MainWindowTests.Start(out main);
			CaptureEditor capture = Open(editor, before);
			ImportProfile(editor, profile);
			string url = new Url(profile).ToString();
			// The hash is computed the way the expected XML needs it, by loading the same profile
			// file through ProfileFile on the UI thread.
			string hash = UiTestHelper.OnUi(editor, () => { ProfileFile p = new ProfileFile(); p.Load(new Url(profile)); return p.ComputeHash(); });
			// After the import, the overlay carries ExportFormat, Profile and ProfileHash. The
			// profile's rect is appended after the existing note and tagged with the profile's
			// URL.
			string after = "<ImageOverlay ExportFormat=\"bmp\" Profile=\"" + url + "\" ProfileHash=\"" + hash + "\">"
				+ "<note x=\"5\" y=\"5\" width=\"9\" height=\"9\" /><rect x=\"1\" y=\"2\" width=\"3\" height=\"4\" Profile=\"" + url + "\" /></ImageOverlay>";
			Assert.Equal(after, Overlay(capture));
			UndoRedo(editor, capture, before, after);
			// Save writes the overlay into shot.png.props, which is read back from disk and
			// compared.
			MainWindowTests.Click(editor, "&File", "Save");
			XmlDocument saved = new XmlDocument();
			saved.Load(Path.Combine(mFolder, "shot.png.props"));
			Assert.Equal(after, saved.DocumentElement.SelectSingleNode("ImageOverlay").OuterXml);
			MainWindowTests.Exit(main);
		}

		[Fact]
		public void DetachProfileTakesItOffAndUndoGivesEachShapeItsOwnBack()
		{
			// The shapes carry profiles from two different files, plus one shape with none.
			// Detaching strips every Profile attribute and the hash, and undo must give each shape
			// back its own value.
			const string before = "<ImageOverlay Profile=\"a.capro\" ProfileHash=\"H\"><s Profile=\"a.capro\" /><t Profile=\"b.capro\" /><u /></ImageOverlay>";
			const string after = "<ImageOverlay><s /><t /><u /></ImageOverlay>";
			Task<int> main;
			CaptureMdiEditor editor = MainWindowTests.Start(out main);
			CaptureEditor capture = Open(editor, before);
			// The command is routed straight through CommandRouter instead of a menu; a true
			// result means a responder handled it.
			UiTestHelper.OnUi(editor, () => Assert.True(CommandRouter.TryInvoke(editor, editor, new FileDetachProfileCommand())));
			Assert.Equal(after, Overlay(capture));
			UndoRedo(editor, capture, before, after);
			MainWindowTests.Exit(main);
		}

		[Fact]
		public void InsertLayerAddsALayerThatBecomesTheCurrentShapes()
		{
			const string before = "<ImageOverlay><s /></ImageOverlay>";
			const string after = "<ImageOverlay><s /><Layer /></ImageOverlay>";
			Task<int> main;
			CaptureMdiEditor editor = MainWindowTests.Start(out main);
			CaptureEditor capture = Open(editor, before);
			CaptureEditorPaneView pane = capture.CaptureEditorPaneView;
			MainWindowTests.Click(editor, "&Insert", "Layer");
			Assert.Equal(after, Overlay(capture));
			// After the insert, the pane's current shapes come from the new Layer element. Undo
			// sends them back to ImageOverlay, and Redo returns them to Layer.
			Assert.Equal("Layer", UiTestHelper.OnUi(pane, () => pane.Shapes.XmlSource.Name));
			MainWindowTests.Click(editor, "&Edit", "Undo");
			Assert.Equal(before, Overlay(capture));
			Assert.Equal("ImageOverlay", UiTestHelper.OnUi(pane, () => pane.Shapes.XmlSource.Name));
			MainWindowTests.Click(editor, "&Edit", "Redo");
			Assert.Equal(after, Overlay(capture));
			Assert.Equal("Layer", UiTestHelper.OnUi(pane, () => pane.Shapes.XmlSource.Name));
			MainWindowTests.Exit(main);
		}

		[Fact]
		public void DraggingAShapeOntoAnotherInItsLayerMovesItAndUndoPutsItBackInTheLayerPastAnUndoneImport()
		{
			// a, b and c are stacked in one column at y = 20, 80 and 140, each 60×40, so their
			// rectangles do not overlap.
			const string before = "<ImageOverlay><n /><Layer><a x=\"20\" y=\"20\" width=\"60\" height=\"40\" />"
				+ "<b x=\"20\" y=\"80\" width=\"60\" height=\"40\" /><c x=\"20\" y=\"140\" width=\"60\" height=\"40\" /></Layer></ImageOverlay>";
			const string after = "<ImageOverlay><n /><Layer><b x=\"20\" y=\"80\" width=\"60\" height=\"40\" />"
				+ "<c x=\"20\" y=\"140\" width=\"60\" height=\"40\" /><a x=\"20\" y=\"20\" width=\"60\" height=\"40\" /></Layer></ImageOverlay>";
			Task<int> main;
			CaptureMdiEditor editor = MainWindowTests.Start(out main);
			CaptureEditor capture = Open(editor, before);
			// Grabs a in its middle, moves to 80% of its width, and drops at 80% of c's height.
			// The move puts a after c in the layer, giving the order b c a.
			Drag(On(capture, "a"), On(capture, "a", 0.8), On(capture, "c", 0.5, 0.8));
			// On timeout, the failure message shows the overlay as it stands.
			Assert.True(UiTestHelper.WaitUntil(() => Overlay(capture) == after), Overlay(capture));
			Thread.Sleep(1000);
			// An undone import gives back the overlay's own nodes and shapes, which the move's undo and redo then move.
			string profile = Path.Combine(mFolder, "p.capro");
			File.WriteAllText(profile, "<CaptureProfile />");
			// Importing and then undoing the import restores the overlay's nodes. The move's undo
			// and redo that follow must still act on those restored nodes.
			ImportProfile(editor, profile);
			MainWindowTests.Click(editor, "&Edit", "Undo");
			UndoRedo(editor, capture, before, after);
			CaptureEditorPaneView pane = capture.CaptureEditorPaneView;
			// The pane's shapes must follow the redone XML order, not just the document.
			Assert.Equal("b c a", UiTestHelper.OnUi(pane, () => string.Join(" ", pane.Shapes.Select(s => s.XmlSource.Name))));
			MainWindowTests.Exit(main);
		}

		[Fact]
		public void DragOverShowsCopyForFilesMoveForAShapeCopyWithCtrlAndNoneOverItself()
		{
			const string overlay = "<ImageOverlay><a x=\"20\" y=\"20\" width=\"60\" height=\"40\" /><b x=\"20\" y=\"80\" width=\"60\" height=\"40\" /></ImageOverlay>";
			Task<int> main;
			CaptureMdiEditor editor = MainWindowTests.Start(out main);
			CaptureEditor capture = Open(editor, overlay);
			CaptureEditorPaneView pane = capture.CaptureEditorPaneView;
			Point a = On(capture, "a"), b = On(capture, "b");
			Rectangle ra = Bounds(capture, "a"), rb = Bounds(capture, "b");
			DataObject files = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(mFolder, "x.png") });
			// A file list dragged over b with no keys held must show Copy.
			Assert.Equal(DragDropEffects.Copy, UiTestHelper.OnUi(pane, () => DragOver(pane, files, 0, b)));
			// While the shape is dragged: what the pane shows over each point, and with Ctrl
			// (Mono's drag gives no key state, so the Ctrl cases are asked of the same handler).
			List<string> seen = new List<string>();
			bool inner = false;
			// The helper's reflective OnDragOver call raises DragOver again. The inner flag skips
			// that nested call, so each real event is recorded once. A key state of 8 is the Ctrl
			// bit in WinForms key states.
			pane.DragOver += (s, e) =>
			{
				if (inner)
					return;
				inner = true;
				Point at = new Point(e.X, e.Y);
				// Each entry records which shape holds the point, the effect the pane chose, and
				// the effect it would choose with Ctrl held.
				seen.Add((ra.Contains(at) ? "a " : rb.Contains(at) ? "b " : "? ") + e.Effect + " " + DragOver(pane, e.Data, 8, at));
				inner = false;
			};
			bool dropped = false;
			pane.DragDrop += (s, e) => dropped = true;
			// Starts on a, nudges 10 px right and back, crosses to b, and lets go 150 px to the
			// right of b.
			Drag(a, new Point(a.X + 10, a.Y), a, b, new Point(b.X + 150, b.Y));
			UiTestHelper.WaitUntil(() => UiTestHelper.OnUi(pane, () => dropped));
			Thread.Sleep(1000);
			// Points outside both shapes are dropped, and repeats are removed while keeping
			// first-seen order.
			List<string> effects = UiTestHelper.OnUi(pane, () => seen.Where(x => !x.StartsWith("?")).Distinct().ToList());
			// Over a itself, the pane shows None, or Copy with Ctrl. Over b, it shows Move, or
			// Copy with Ctrl.
			Assert.True(effects.SequenceEqual(new[] { "a None Copy", "b Move Copy" }), string.Join("|", seen) + " a=" + ra + " b=" + rb);
			// The drop beyond b must leave the overlay unchanged.
			Assert.Equal(overlay, Overlay(capture));
			MainWindowTests.Exit(main);
		}
	}
}
