using System;
using System.IO;
using System.Text;
using System.Xml;
using TELTATRO.CoreKit;

namespace TELTATRO.XmlKit
{
	/// <summary>
	/// The XHTML topics: an empty page to fill, and saving one so that browsers read it as HTML.
	/// </summary>
	public static partial class XmlDocumentWrapper
	{
		#region Constants
		private const string XhtmlNamespace = "http://www.w3.org/1999/xhtml";

		/// <summary>
		/// The HTML elements that have no end tag.
		/// </summary>
		private static readonly string[] smVoidElements = { "area", "base", "br", "col", "embed", "hr", "img", "input", "link", "meta", "param", "source", "track", "wbr" };
		#endregion

		#region Public Functions
		/// <summary>
		/// A new topic: html in the XHTML namespace with an empty head and body. The flag is the
		/// callers' and changes nothing in the empty topic.
		/// </summary>
		public static XmlDocument CreateEmptyTorbeTraXhtmlTopic(bool flag)
		{
			XmlDocument doc = new XmlDocument();
			XmlNode html = doc.AppendChild(doc.CreateElement("html", XhtmlNamespace));
			XmlNodeWrapper.AddChild(html, "head");
			XmlNodeWrapper.AddChild(html, "body");
			return doc;
		}

		/// <summary>
		/// Writes the topic as UTF-8 (no byte order mark) after an HTML doctype; every element but
		/// the void ones gets an end tag, since an HTML parser reads &lt;title/&gt; as an open title.
		/// </summary>
		public static void SaveAsXhtml(XmlDocument doc, IUrl url)
		{
			foreach (XmlElement e in doc.GetElementsByTagName("*"))
				if (e.IsEmpty && Array.IndexOf(smVoidElements, e.LocalName) < 0)
					e.IsEmpty = false;
			string path = url.ToFileSystemPath();
			string folder = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(folder))
				Directory.CreateDirectory(folder);
			XmlWriterSettings settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true, OmitXmlDeclaration = true };
			using (XmlWriter writer = XmlWriter.Create(path, settings))
			{
				writer.WriteRaw("<!DOCTYPE html>" + settings.NewLineChars);
				doc.DocumentElement.WriteTo(writer);
			}
		}
		#endregion
	}
}
