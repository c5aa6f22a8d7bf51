namespace TELTATRO.AppKit
{
	/// <summary>
	/// The control a command shows as on a tool strip.
	/// </summary>
	public enum CommandControlType
	{
		Button,
		Dropdown
	}
}
