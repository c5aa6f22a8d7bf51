// Stand-in for the shape engine of TELTATRO.MoviePlayerKit: what a shape paints with.
using System;

using TELTATRO.AppKit;

namespace TELTATRO.MoviePlayerKit
{
	public class ShapePaintEventArgs : EventArgs
	{
		#region Local Data
		private readonly DrawContext mDrawContext;
		#endregion

		#region Constructors
		public ShapePaintEventArgs(DrawContext drawContext)
		{
			mDrawContext = drawContext;
		}
		#endregion

		#region Properties
		public DrawContext DrawContext
		{
			get { return mDrawContext; }
		}
		#endregion
	}
}
