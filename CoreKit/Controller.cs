namespace TELTATRO.CoreKit
{
	/// <summary>
	/// Base of the kits' controllers: the context their work runs in.
	/// </summary>
	public class Controller
	{
		public ExecContext ExecContext { get; set; }
	}
}
