namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Output" command.
	/// </summary>
	public class ViewOpenOutputCommand : Command
	{
		public override string MenuTitle
		{
			get { return "O&utput"; }
		}
	}
}
