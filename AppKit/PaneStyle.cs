namespace TELTATRO.AppKit
{
	/// <summary>
	/// How a pane is docked: plain, in a dock strip, or beside the documents as a supplement.
	/// </summary>
	public enum PaneStyle
	{
		None,
		DockStrip,
		Supplemental
	}
}
