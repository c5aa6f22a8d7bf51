using System.Drawing;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// The surface something is drawn on.
	/// </summary>
	public class DrawContext
	{
		#region Local Data
		private readonly Graphics mGraphics;
		#endregion

		#region Constructors
		public DrawContext(Graphics graphics)
		{
			mGraphics = graphics;
		}
		#endregion

		#region Properties
		public Graphics Graphics
		{
			get { return mGraphics; }
		}
		#endregion
	}
}
