// Stand-in for the shape engine of TELTATRO.MoviePlayerKit: the shapes of one layer, one per child
// element of the layer's XML node.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using TELTATRO.XmlKit;

namespace TELTATRO.MoviePlayerKit
{
	public class ShapeCollection : IEnumerable<Shape>, IDisposable
	{
		#region Local Data
		private readonly List<Shape> mShapes = new List<Shape>();
		private readonly XmlNode mXmlSource;
		#endregion

		#region Constructors
		/// <summary>
		/// The shapes of a layer node: one for each of its child elements but a profile's print
		/// settings (medium).
		/// </summary>
		public ShapeCollection(XmlNode xmlSource)
		{
			mXmlSource = xmlSource;
			if (xmlSource != null)
			{
				foreach (XmlNode child in xmlSource.ChildNodes)
				{
					if (child is XmlElement && child.Name != "medium")
						Insert(mShapes.Count, Shape.Of(child));
				}
			}
		}
		#endregion

		#region Properties
		public XmlNode XmlSource
		{
			get { return mXmlSource; }
		}
		#endregion

		#region Public Functions
		public int IndexOf(Shape shape)
		{
			return mShapes.IndexOf(shape);
		}

		public void Insert(int index, Shape shape)
		{
			if (index < 0 || index > mShapes.Count)
				index = mShapes.Count;
			shape.Remove();
			shape.Owner = this;
			mShapes.Insert(index, shape);
		}

		/// <summary>
		/// Puts the shape before or after the target; First and Last put it at the ends.
		/// </summary>
		public void Insert(Shape target, InsertWhere where, Shape shape)
		{
			shape.Remove();
			int index = mShapes.IndexOf(target);
			switch (where)
			{
				case InsertWhere.Before:
					break;
				case InsertWhere.After:
					index = index + 1;
					break;
				case InsertWhere.First:
					index = 0;
					break;
				default:
					index = mShapes.Count;
					break;
			}
			Insert(index < 0 ? mShapes.Count : index, shape);
		}

		public void Remove(Shape shape)
		{
			if (mShapes.Remove(shape))
				shape.Owner = null;
		}

		public IEnumerator<Shape> GetEnumerator()
		{
			return mShapes.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public void Dispose()
		{
			foreach (Shape shape in mShapes)
				shape.Owner = null;
			mShapes.Clear();
		}
		#endregion
	}
}
