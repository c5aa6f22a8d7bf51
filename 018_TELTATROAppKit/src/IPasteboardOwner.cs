namespace TELTATRO.AppKit
{
	/// <summary>
	/// Something that puts data on the Pasteboard.
	/// </summary>
	public interface IPasteboardOwner
	{
	}
}
