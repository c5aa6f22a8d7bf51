// Stand-in for the shape engine of TELTATRO.MoviePlayerKit: what the HTML export asks of a shape.
// Its name and hyperlink are attributes of its XML (name; hyperlink with hyperlinkTarget and
// hyperlinkTitle); the shapes it holds are its child elements, drawn as a picture of their own.
using System.Xml;

using TELTATRO.CoreKit;

namespace TELTATRO.MoviePlayerKit
{
	public partial class Shape
	{
		#region Local Data
		private IUrl mAutoHyperlink;
		private TorbeTraDrawRenderer mEmbeddedShapes;
		#endregion

		#region Properties
		/// <summary>
		/// A link given by the program rather than the user (the HTML export's popup page); it
		/// comes before the shape's own.
		/// </summary>
		public IUrl AutoHyperlink
		{
			get { return mAutoHyperlink; }
			set { mAutoHyperlink = value; }
		}

		/// <summary>
		/// The shape's own link from its XML; null when it has none.
		/// </summary>
		public IUrl Hyperlink
		{
			get
			{
				XmlElement element = mXmlSource as XmlElement;
				if (element == null || element.GetAttribute("hyperlink").Length == 0)
					return null;
				Url url = new Url(element.GetAttribute("hyperlink"));
				url.Target = NullIfEmpty(element.GetAttribute("hyperlinkTarget"));
				url.Title = NullIfEmpty(element.GetAttribute("hyperlinkTitle"));
				return url;
			}
		}

		/// <summary>
		/// The shapes this shape holds, drawn on their own; null when it holds none.
		/// </summary>
		public IDrawContextRenderable EmbeddedShapes
		{
			get
			{
				if (mEmbeddedShapes == null && mXmlSource != null && mXmlSource.SelectSingleNode("*") != null)
					mEmbeddedShapes = new TorbeTraDrawRenderer(mXmlSource);
				return mEmbeddedShapes;
			}
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// The shape's name; one unique in its document (element name and place) is given to it and
		/// kept when it has none.
		/// </summary>
		public string AquireName()
		{
			XmlElement element = (XmlElement)mXmlSource;
			string name = element.GetAttribute("name");
			if (name.Length == 0)
			{
				name = element.LocalName + (element.SelectNodes("preceding::*|ancestor::*").Count + 1);
				element.SetAttribute("name", name);
			}
			return name;
		}
		#endregion

		#region Helper Functions
		private static string NullIfEmpty(string s)
		{
			return string.IsNullOrEmpty(s) ? null : s;
		}
		#endregion
	}
}
