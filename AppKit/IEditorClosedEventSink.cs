namespace TELTATRO.AppKit
{
	/// <summary>
	/// Something that must let go of an editor when it closes.
	/// </summary>
	public interface IEditorClosedEventSink
	{
	}
}
