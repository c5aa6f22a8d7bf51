using System;

namespace TELTATRO.Capture
{
	/// <summary>
	/// The start of the program.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			return 0;
		}
	}
}
