// Stand-in for the screen-capture engine of TELTATRO.CaptureControllerKit. It captures the full
// screen and the clipboard into a new untitled document, honours the delay and Hide on Capture
// that the options page keeps (rootregistry Capture/...), toggles the delayed-capture setting, and
// reports that global hot keys cannot be registered (there is no Win32 RegisterHotKey here).
// Other captures stay disabled.
using System;
using System.Drawing;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.CaptureEditorApi;

namespace TELTATRO.CaptureControllerKit
{
	public class CaptureController : ResponderController, IResponderController
	{
		#region Constants
		public const int DefaultSelfTimerSecondsToDelay = 5;
		public const bool DefaultDelayedCaptureEnabled = false;
		public const bool DefaultShowMagnifier = true;
		#endregion

		#region Constructors
		public CaptureController(Editor e)
			: base(e)
		{
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Registers the capture hot keys; false, as the system offers no global hot keys here.
		/// </summary>
		public bool TryRegisterHotkeys(CustomizedCommandDatabase db)
		{
			return false;
		}

		public new bool OnCommand(CommandContext cc)
		{
			if (cc.Command is FileNewCaptureFullScreenCommand)
				return OnCapture(cc, "screencapture");
			if (cc.Command is FileNewCaptureClipboardCommand)
				return Pasteboard.Shared.Contains("image") && OnCapture(cc, "clipboard:image");
			if (cc.Command is ViewToggleDelayedCaptureCommand)
				return OnViewToggleDelayedCaptureCommand(cc);
			return false;
		}
		#endregion

		#region Helper Functions
		private bool OnCapture(CommandContext cc, string source)
		{
			MdiEditor editor = Editor as MdiEditor;
			if (editor == null)
				return false;
			if (cc.InUpdate)
				return true;
			if (source == "clipboard:image")
			{
				editor.OpenContainedEditor(new Url(source));
				return true;
			}
			int delay = 0;
			bool hide;
			using (Registry registry = new Registry(Registry.Shared, Editor.RegistryRoot + "/Capture"))
			{
				hide = registry.GetBool("HideOnCapture", true);
				if (registry.GetBool("DelayedCapture", DefaultDelayedCaptureEnabled))
					delay = registry.GetInt("SecondsToDelayCapture", DefaultSelfTimerSecondsToDelay);
			}
			Form window = editor.HostForm;
			hide = hide && window != null && window.Visible;
			if (!hide && delay <= 0)
			{
				OpenCapture(editor, source);
				return true;
			}
			// The window is hidden, and the capture waits for the delay (or for the screen under
			// the window to be drawn again) before it is taken.
			if (hide)
				window.Hide();
			Timer timer = new Timer();
			timer.Interval = Math.Max(delay * 1000, 500);
			timer.Tick += delegate
			{
				timer.Dispose();
				OpenCapture(editor, source);
				if (hide)
					window.Show();
			};
			timer.Start();
			return true;
		}

		/// <summary>
		/// Takes the screen into a new untitled document.
		/// </summary>
		private static void OpenCapture(MdiEditor editor, string source)
		{
			Rectangle bounds = Screen.PrimaryScreen.Bounds;
			Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height);
			using (Graphics g = Graphics.FromImage(bitmap))
				g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
			Url url = editor.GetNextUntitledContainedUrl("png");
			url.OpenAs = source;
			url.Tag = bitmap;
			editor.OpenContainedEditor(url);
		}

		private bool OnViewToggleDelayedCaptureCommand(CommandContext cc)
		{
			using (Registry registry = new Registry(Registry.Shared, Editor.RegistryRoot + "/Capture"))
			{
				bool delayed = registry.GetBool("DelayedCapture", DefaultDelayedCaptureEnabled);
				if (cc.InUpdate)
					cc.Checked = delayed;
				else
					registry.Set("DelayedCapture", !delayed);
			}
			return true;
		}
		#endregion
	}
}
