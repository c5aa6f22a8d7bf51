namespace TELTATRO.AppKit
{
	/// <summary>
	/// Where panes are docked around the documents of the main window.
	/// </summary>
	public interface IPaneDock
	{
		/// <summary>
		/// Docks the pane and returns it.
		/// </summary>
		Pane InstallPane(Pane pane);

		/// <summary>
		/// The pane of that name; null when none is docked.
		/// </summary>
		Pane FindPane(string name);
	}
}
