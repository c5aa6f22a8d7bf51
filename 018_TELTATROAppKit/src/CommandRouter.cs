namespace TELTATRO.AppKit
{
	/// <summary>
	/// Sends commands to responders.
	/// </summary>
	public class CommandRouter
	{
		#region Local Data
		private IResponder mFirstResponder;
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
		#endregion
	}
}
