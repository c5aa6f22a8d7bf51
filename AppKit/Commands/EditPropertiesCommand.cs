namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Properties" command.
	/// </summary>
	public class EditPropertiesCommand : Command
	{
		public override string MenuTitle
		{
			get { return "P&roperties..."; }
		}
	}
}
