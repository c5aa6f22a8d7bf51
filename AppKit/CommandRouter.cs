using System.Windows.Forms;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// Sends commands to responders.
	/// </summary>
	public class CommandRouter
	{
		#region Local Data
		private IResponder mFirstResponder;
		private static Control smSavedFocus = null;
		#endregion

		#region Constructors
		/// <summary>
		/// A router for the items of one responder.
		/// </summary>
		public CommandRouter(IResponder firstResponder)
		{
			mFirstResponder = firstResponder;
		}
		#endregion

		#region Properties
		public IResponder FirstResponder
		{
			get { return mFirstResponder; }
		}

		/// <summary>
		/// True while the update pass that follows a change of focus runs.
		/// </summary>
		public static bool InChangedFocusUpdate { get; internal set; }
		#endregion

		#region Public Functions
		/// <summary>
		/// Sends the command to the target; true when the target handled it.
		/// </summary>
		public static bool TryInvoke(IResponder target, object sender, Command command)
		{
			if (target == null || command == null)
				return false;
			return Route(target, new CommandContext(command, sender));
		}

		/// <summary>
		/// Offers the command to the target; what the main window's editor does not handle goes on to
		/// its selected document and its active pane.
		/// </summary>
		public static bool Route(IResponder target, CommandContext cc)
		{
			if (target.OnCommand(cc))
				return true;
			MdiEditor root = target as MdiEditor;
			return root != null && root.OnContainedCommand(cc);
		}

		/// <summary>
		/// The editor the control is in (the control itself when it is one); null for none.
		/// </summary>
		public static Editor FindEditor(Control control)
		{
			while (control != null && !(control is Editor))
				control = control.Parent;
			return (Editor)control;
		}

		/// <summary>
		/// The first responder among the control and its parents; null for none.
		/// </summary>
		public static IResponder FindResponder(Control control)
		{
			while (control != null && !(control is IResponder))
				control = control.Parent;
			return (IResponder)control;
		}

		/// <summary>
		/// Runs the update pass for the command items of the tool strips in the control's window,
		/// after its state changed (menus run theirs when they open).
		/// </summary>
		public static void UpdateUI(Control control)
		{
			Control top = control != null ? control.TopLevelControl : null;
			if (top != null)
				UpdateStrips(top);
		}

		/// <summary>
		/// Remembers the focused control of the active window, for RestoreFocus after a message box.
		/// </summary>
		public static void SaveFocus()
		{
			Control focused = Form.ActiveForm;
			while (focused is ContainerControl && ((ContainerControl)focused).ActiveControl != null)
				focused = ((ContainerControl)focused).ActiveControl;
			smSavedFocus = focused;
		}

		public static void RestoreFocus()
		{
			if (smSavedFocus != null && !smSavedFocus.IsDisposed)
				smSavedFocus.Focus();
			smSavedFocus = null;
		}
		#endregion

		#region Helper Functions
		private static void UpdateStrips(Control control)
		{
			foreach (Control child in control.Controls)
			{
				ToolStrip strip = child as ToolStrip;
				if (strip != null)
					Command.UpdateItems(strip.Items);
				else
					UpdateStrips(child);
			}
		}
		#endregion
	}
}
