/*
 * Returns fixed English texts for standard dialog buttons and the Exit command, used by dialogs in
 * several kits.
 */
namespace TELTATRO.AppKit
{
	/// <summary>
	/// Texts every kit's dialogs share.
	/// </summary>
	public static class SharedStrings
	{
		#region Properties
		public static string DialogOK
		{
			get { return "OK"; }
		}

		public static string DialogCancel
		{
			get { return "Cancel"; }
		}

		public static string DialogClose
		{
			get { return "Close"; }
		}

		public static string FileExit
		{
			get { return "Exit"; }
		}
		#endregion
	}
}
