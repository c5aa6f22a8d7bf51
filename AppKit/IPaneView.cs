namespace TELTATRO.AppKit
{
	/// <summary>
	/// The content of a Pane: a control that takes commands.
	/// </summary>
	public interface IPaneView : IResponder
	{
		Pane Pane { get; set; }
		string Name { get; set; }
		bool Visible { get; set; }
		bool ContainsFocus { get; }
		bool Focus();
		bool PerformClose();
		void SelectPrimary();
	}
}
