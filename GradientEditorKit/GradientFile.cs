using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Xml;

using TELTATRO.CoreKit;
using TELTATRO.MoviePlayerKit;

namespace TELTATRO.GradientEditorKit
{
	/// <summary>
	/// One gradient: an XML element whose attributes are its meta data (GradientMetaName,
	/// GradientMetaComment) and its colours (StartColor, EndColor, as HTML colours) and Angle.
	/// A .mcgrad file holds one; a palette holds several.
	/// </summary>
	public class GradientFile
	{
		#region Local Data
		private XmlDocument mXmlDocument;
		private XmlElement mSource;
		#endregion

		#region Constructors
		/// <summary>
		/// A new gradient in a document of its own.
		/// </summary>
		public GradientFile()
		{
			mXmlDocument = new XmlDocument();
			mSource = mXmlDocument.CreateElement("Gradient");
			mXmlDocument.AppendChild(mSource);
		}

		/// <summary>
		/// The gradient of an element of another document (a palette's entry).
		/// </summary>
		public GradientFile(XmlNode node)
		{
			mSource = (XmlElement)node;
			mXmlDocument = node.OwnerDocument;
		}
		#endregion

		#region Properties
		public XmlDocument XmlDocument
		{
			get { return mXmlDocument; }
		}

		internal XmlElement Source
		{
			get { return mSource; }
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Takes over a loaded document: its root is the gradient.
		/// </summary>
		public void LoadDocument(XmlDocument document)
		{
			mXmlDocument = document;
			mSource = document.DocumentElement;
		}

		/// <summary>
		/// No defaults of its own: null lets the editor's default apply.
		/// </summary>
		public object GetDefaultValue(PropertyPath path, object defValue)
		{
			return null;
		}

		/// <summary>
		/// Sets attribute/X on the gradient element; false for other paths.
		/// </summary>
		public bool OnSetProperty(PropertyPath path, object value)
		{
			string name = AttributeName(path);
			if (name == null)
				return false;
			if (value == null || value.ToString() == "")
				mSource.RemoveAttribute(name);
			else
				mSource.SetAttribute(name, System.Convert.ToString(value, CultureInfo.InvariantCulture));
			return true;
		}

		/// <summary>
		/// Reads attribute/X of the gradient element (defValue when it is absent); false for other
		/// paths.
		/// </summary>
		public bool OnGetProperty(PropertyPath path, object defValue, ref object value)
		{
			string name = AttributeName(path);
			if (name == null)
				return false;
			value = mSource.HasAttribute(name) ? mSource.GetAttribute(name) : defValue;
			return true;
		}

		public string GetSourceAttribute(string name, string def)
		{
			return mSource.HasAttribute(name) ? mSource.GetAttribute(name) : def;
		}

		/// <summary>
		/// A linear brush from StartColor to EndColor at Angle over the path's bounds; null when
		/// a colour is missing or not a colour.
		/// </summary>
		public Brush CreateBrush(ShapePaintEventArgs e, GraphicsPath path)
		{
			try
			{
				string start = GetSourceAttribute("StartColor", null);
				string end = GetSourceAttribute("EndColor", null);
				if (string.IsNullOrEmpty(start) || string.IsNullOrEmpty(end))
					return null;
				float angle;
				float.TryParse(GetSourceAttribute("Angle", "0"), NumberStyles.Float, CultureInfo.InvariantCulture, out angle);
				RectangleF bounds = path.GetBounds();
				if (bounds.Width <= 0 || bounds.Height <= 0)
					return null;
				return new LinearGradientBrush(bounds, ColorTranslator.FromHtml(start), ColorTranslator.FromHtml(end), angle);
			}
			catch (System.Exception)
			{
				return null;
			}
		}
		#endregion

		#region Helper Functions
		private static string AttributeName(PropertyPath path)
		{
			if (path.TryGetAt(0) == "attribute" && path.TryGetAt(1) != null)
				return path.TryGetAt(1);
			return null;
		}
		#endregion
	}
}
