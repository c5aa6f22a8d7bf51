namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Fore Color" command.
	/// </summary>
	public class FormatForeColorCommand : Command
	{
		public override string MenuTitle
		{
			get { return "&Fore Color..."; }
		}
	}
}
