// Stand-in for the shape engine of TELTATRO.MoviePlayerKit: the shapes of all layers, for the
// renderer and the HTML export.
using System.Collections.Generic;

namespace TELTATRO.MoviePlayerKit
{
	public partial class LayerCollection
	{
		#region Local Data
		private ShapeCollection mNormalShapes;
		#endregion

		#region Properties
		/// <summary>
		/// The overlay's own shapes (its child elements that are not layers), then each layer's;
		/// the same instances each time.
		/// </summary>
		public IEnumerable<Shape> AllNormalShapes
		{
			get
			{
				if (mNormalShapes == null)
					mNormalShapes = new ShapeCollection(mXmlSource);
				foreach (Shape shape in mNormalShapes)
					if (!mLayers.Exists(l => l.XmlSource == shape.XmlSource))
						yield return shape;
				foreach (ShapeCollection layer in mLayers)
					foreach (Shape shape in layer)
						yield return shape;
			}
		}
		#endregion
	}
}
