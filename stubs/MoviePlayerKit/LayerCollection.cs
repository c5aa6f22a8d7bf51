// Stand-in for the shape engine of TELTATRO.MoviePlayerKit: the layers of a capture, each a
// ShapeCollection over a layer element under the capture's image overlay node.
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using TELTATRO.XmlKit;

namespace TELTATRO.MoviePlayerKit
{
	public partial class LayerCollection : IEnumerable<ShapeCollection>
	{
		#region Constants
		/// <summary>
		/// The name of a layer element.
		/// </summary>
		public const string LayerElementName = "Layer";
		#endregion

		#region Local Data
		private readonly List<ShapeCollection> mLayers = new List<ShapeCollection>();
		private readonly XmlNode mXmlSource;
		#endregion

		#region Constructors
		/// <summary>
		/// The layers under the overlay node; shapes, when given, are the overlay's own shapes (else
		/// built from the node when first asked for).
		/// </summary>
		public LayerCollection(XmlNode xmlSource, ShapeCollection shapes = null)
		{
			mXmlSource = xmlSource;
			mNormalShapes = shapes;
			foreach (XmlNode child in xmlSource.ChildNodes)
			{
				if (child is XmlElement && child.Name == LayerElementName)
					mLayers.Add(new ShapeCollection(child));
			}
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Puts the layer node under the overlay at the index (-1 = last), and its shape into the
		/// overlay's shapes, and returns the layer's shapes.
		/// </summary>
		public ShapeCollection InsertAt(int index, XmlNode layer)
		{
			if (index < 0 || index >= mLayers.Count)
			{
				index = mLayers.Count;
				mXmlSource.AppendChild(layer);
			}
			else
			{
				mXmlSource.InsertBefore(layer, mLayers[index].XmlSource);
			}
			ShapeCollection shapes = new ShapeCollection(layer);
			mLayers.Insert(index, shapes);
			if (mNormalShapes != null)
				mNormalShapes.Insert(index + 1 < mLayers.Count ? Shape.Of(mLayers[index + 1].XmlSource) : null, InsertWhere.Before, Shape.Of(layer));
			return shapes;
		}

		/// <summary>
		/// Takes the layer and its node out, and the node's shape out of the overlay's shapes; a
		/// model built again from the XML holds the layer under other objects.
		/// </summary>
		public void Remove(ShapeCollection layer)
		{
			mLayers.RemoveAll(l => l.XmlSource == layer.XmlSource);
			Shape.Of(layer.XmlSource).Remove();
			if (layer.XmlSource.ParentNode != null)
				layer.XmlSource.ParentNode.RemoveChild(layer.XmlSource);
		}

		public IEnumerator<ShapeCollection> GetEnumerator()
		{
			return mLayers.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		#endregion
	}
}
