namespace TELTATRO.AppKit
{
	/// <summary>
	/// Something commands can be sent to.
	/// </summary>
	public interface IResponder
	{
		/// <summary>
		/// Handles the command; true when it was handled.
		/// </summary>
		bool OnCommand(CommandContext cc);
	}
}
