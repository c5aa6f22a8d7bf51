namespace TELTATRO.AppKit
{
	/// <summary>
	/// An operation originator that selects what an operation's changes name in
	/// Operation.SelectionAfterDo and SelectionAfterUndo once they have run.
	/// </summary>
	public interface IOperationSelectionTarget
	{
		void ApplyOperationSelection(object selection);
	}
}
