namespace TELTATRO.AppKit
{
	/// <summary>
	/// A controller that makes the views of the panes it knows by name.
	/// </summary>
	public interface IPaneLoader
	{
		/// <summary>
		/// The view for the pane; null when the pane is not one of this loader's.
		/// </summary>
		IPaneView NewPaneView(Pane pane);
	}
}
