namespace TELTATRO.AppKit
{
	/// <summary>
	/// Something that starts undoable operations: the changes of an operation reach it as
	/// Operation.Originator.
	/// </summary>
	public interface IOperationOriginator
	{
		Operation StartOperation(string name);
	}
}
