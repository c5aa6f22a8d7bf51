// Stand-in for the shape engine of TELTATRO.MoviePlayerKit (shapes drawn over a capture): a shape
// is its XML node (with its rectangle) and its place in a ShapeCollection; nothing is drawn.
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Xml;

namespace TELTATRO.MoviePlayerKit
{
	public partial class Shape
	{
		#region Local Data
		private static readonly ConditionalWeakTable<XmlNode, Shape> smShapes = new ConditionalWeakTable<XmlNode, Shape>();
		private readonly XmlNode mXmlSource;
		private ShapeCollection mOwner;
		#endregion

		#region Constructors
		public Shape(XmlNode xmlSource)
		{
			mXmlSource = xmlSource;
		}
		#endregion

		#region Properties
		public XmlNode XmlSource
		{
			get { return mXmlSource; }
		}

		/// <summary>
		/// The place of the shape in its collection, -1 when it is in none.
		/// </summary>
		public int ChildIndex
		{
			get { return mOwner == null ? -1 : mOwner.IndexOf(this); }
		}

		/// <summary>
		/// The shape's rectangle on the capture, kept in its XML (attributes x, y, width and height).
		/// </summary>
		public Rectangle Bounds
		{
			get { return new Rectangle(Attribute("x"), Attribute("y"), Attribute("width"), Attribute("height")); }
		}

		/// <summary>
		/// The spelling errors found in the shape's text, null when not checked.
		/// </summary>
		public object SpellErrors { get; set; }

		public bool SpellChecked { get; set; }

		internal ShapeCollection Owner
		{
			get { return mOwner; }
			set { mOwner = value; }
		}
		#endregion

		#region Private Functions
		private int Attribute(string name)
		{
			XmlElement element = mXmlSource as XmlElement;
			int value;
			return element != null && int.TryParse(element.GetAttribute(name), out value) ? value : 0;
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// The one shape of the node, so that a model built again from the XML holds the shapes
		/// that earlier changes name.
		/// </summary>
		internal static Shape Of(XmlNode xmlSource)
		{
			return smShapes.GetValue(xmlSource, node => new Shape(node));
		}

		/// <summary>
		/// Takes the shape out of its collection; the XML is left alone.
		/// </summary>
		public void Remove()
		{
			if (mOwner != null)
				mOwner.Remove(this);
		}
		#endregion
	}
}
