namespace TELTATRO.AppKit
{
	/// <summary>
	/// Something that puts data on the Pasteboard.
	/// </summary>
	public interface IPasteboardOwner
	{
		/// <summary>
		/// Another owner (or a Clear) took the pasteboard.
		/// </summary>
		void OnLostPasteboard(Pasteboard pb);

		/// <summary>
		/// The owner's data in the format it declared.
		/// </summary>
		object ProvideData(string format);
	}
}
