namespace TELTATRO.AppKit
{
	/// <summary>
	/// One sending of a command: the command, who sent it, and what the handler answers.
	/// </summary>
	public class CommandContext
	{
		#region Local Data
		private Command mCommand;
		private object mSender;
		private object mArgument;
		#endregion

		#region Constructors
		public CommandContext(Command command, object sender)
		{
			mCommand = command;
			mSender = sender;
			mArgument = command != null ? command.DefaultArgument : null;
		}
		#endregion

		#region Properties
		public Command Command
		{
			get { return mCommand; }
		}

		public object Sender
		{
			get { return mSender; }
		}

		/// <summary>
		/// True in the update pass: the handler only says whether it would handle, and sets Enabled and Checked.
		/// </summary>
		public bool InUpdate { get; set; }

		public bool Enabled { get; set; } = true;

		public bool Checked { get; set; }

		/// <summary>
		/// Set by a handler when the user cancelled.
		/// </summary>
		public bool Aborted { get; set; }

		public object Argument
		{
			get { return mArgument; }
			set { mArgument = value; }
		}

		/// <summary>
		/// The value a list command shows (e.g. the current item's text), set in the update pass.
		/// </summary>
		public object Value { get; set; }

		/// <summary>
		/// The items a list command offers, set in the update pass when LoadNewItems is asked.
		/// </summary>
		public DialogItemList Items { get; set; }

		public bool LoadNewItems { get; set; }
		#endregion
	}
}
