// Stand-in for the shape engine of TELTATRO.MoviePlayerKit: the selected shapes of a capture view.
using System.Collections.Generic;

namespace TELTATRO.MoviePlayerKit
{
	public class Selection
	{
		#region Local Data
		private readonly List<Shape> mShapes = new List<Shape>();
		#endregion

		#region Constructors
		public Selection(Shape shape)
		{
			if (shape != null)
				mShapes.Add(shape);
		}
		#endregion

		#region Properties
		/// <summary>
		/// The first selected shape, null when nothing is selected.
		/// </summary>
		public Shape PrimaryShape
		{
			get { return mShapes.Count > 0 ? mShapes[0] : null; }
		}
		#endregion

		#region Public Functions
		public Selection Duplicate()
		{
			Selection copy = new Selection(null);
			copy.mShapes.AddRange(mShapes);
			return copy;
		}
		#endregion
	}
}
