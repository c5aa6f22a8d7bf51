namespace TELTATRO.AppKit
{
	/// <summary>
	/// A pasteboard owner that is told when its data was pasted (a cut view then removes its rows).
	/// </summary>
	public interface IPasteboardNotificationSink
	{
		void OnSomebodyPasted(Pasteboard pb, string format);
	}
}
