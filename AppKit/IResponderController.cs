namespace TELTATRO.AppKit
{
	/// <summary>
	/// A responder that an editor asks, in turn with the others, to handle the commands it does not handle itself.
	/// </summary>
	public interface IResponderController : IResponder
	{
	}
}
