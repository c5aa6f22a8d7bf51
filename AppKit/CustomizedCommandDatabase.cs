namespace TELTATRO.AppKit
{
	/// <summary>
	/// The user's customized command bindings (hot keys); none are customized here.
	/// </summary>
	public class CustomizedCommandDatabase
	{
		#region Local Data
		private static CustomizedCommandDatabase smShared = new CustomizedCommandDatabase();
		#endregion

		#region Properties
		public static CustomizedCommandDatabase Shared
		{
			get { return smShared; }
		}
		#endregion
	}
}
