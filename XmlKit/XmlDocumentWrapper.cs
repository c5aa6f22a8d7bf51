using System.IO;
using System.Xml;
using TELTATRO.CoreKit;

namespace TELTATRO.XmlKit
{
	/// <summary>
	/// Loads and saves XML documents at a Url.
	/// </summary>
	public static partial class XmlDocumentWrapper
	{
		public static void Load(XmlDocument doc, IUrl url)
		{
			doc.Load(url.ToFileSystemPath());
		}

		/// <summary>
		/// Loads the document from the stream; url names where it came from.
		/// </summary>
		public static void Load(XmlDocument doc, IUrl url, Stream stream)
		{
			doc.Load(stream);
		}

		public static void Save(XmlDocument doc, IUrl url)
		{
			string path = url.ToFileSystemPath();
			string folder = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(folder))
				Directory.CreateDirectory(folder);
			doc.Save(path);
		}
	}
}
