namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Send To" command.
	/// </summary>
	public class MenuSendToCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Sen&d To"; }
		}
	}
}
