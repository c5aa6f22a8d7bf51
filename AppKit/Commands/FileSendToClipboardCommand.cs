namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Send to Clipboard" command.
	/// </summary>
	public class FileSendToClipboardCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Send to Clipboard"; }
		}
	}
}
