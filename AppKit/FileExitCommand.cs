namespace TELTATRO.AppKit
{
	/// <summary>
	/// Ends the program.
	/// </summary>
	public class FileExitCommand : Command
	{
		#region Properties
		public override string MenuTitle
		{
			get { return SharedStrings.FileExit; }
		}
		#endregion
	}
}
