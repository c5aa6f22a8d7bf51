namespace TELTATRO.AppKit
{
	/// <summary>
	/// Base of the controllers an editor keeps in its ResponderControllers. Subclasses list
	/// IResponderController again with their own OnCommand.
	/// </summary>
	public class ResponderController : IResponderController
	{
		#region Local Data
		private Editor mEditor;
		#endregion

		#region Constructors
		public ResponderController(Editor e)
		{
			mEditor = e;
		}
		#endregion

		#region Properties
		public Editor Editor
		{
			get { return mEditor; }
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Handles nothing.
		/// </summary>
		public bool OnCommand(CommandContext cc)
		{
			return false;
		}
		#endregion
	}
}
