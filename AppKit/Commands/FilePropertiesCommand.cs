namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Properties" command.
	/// </summary>
	public class FilePropertiesCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Propert&ies"; }
		}
	}
}
