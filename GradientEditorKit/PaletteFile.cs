using System.Collections;
using System.Collections.Generic;
using System.Xml;

using TELTATRO.CoreKit;

namespace TELTATRO.GradientEditorKit
{
	/// <summary>
	/// A palette of gradients: an XML document whose root holds one Gradient element per entry.
	/// </summary>
	public class PaletteFile : IEnumerable<PaletteFileEntry>
	{
		#region Local Data
		private readonly List<PaletteFileEntry> mEntries = new List<PaletteFileEntry>();
		private XmlDocument mXmlDocument;
		#endregion

		#region Constructors
		/// <summary>
		/// An empty palette.
		/// </summary>
		public PaletteFile()
		{
			mXmlDocument = new XmlDocument();
			mXmlDocument.AppendChild(mXmlDocument.CreateElement("Palette"));
		}
		#endregion

		#region Properties
		/// <summary>
		/// The extension of palette files (a HasExtensionIn list).
		/// </summary>
		public static string Extension
		{
			get { return "mcpal"; }
		}

		public XmlDocument XmlDocument
		{
			get { return mXmlDocument; }
		}
		#endregion

		#region Public Functions
		public void Load(IUrl url)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(url.ToFileSystemPath());
			mXmlDocument = doc;
			mEntries.Clear();
			foreach (XmlNode node in doc.DocumentElement.ChildNodes)
			{
				if (node is XmlElement)
					mEntries.Add(new PaletteFileEntry(node));
			}
		}

		public void Save(IUrl url)
		{
			mXmlDocument.Save(url.ToFileSystemPath());
		}

		/// <summary>
		/// Puts the entry at the index; an index below 0 or past the end appends it.
		/// </summary>
		public void Insert(int index, PaletteFileEntry entry)
		{
			if (index < 0 || index > mEntries.Count)
				index = mEntries.Count;
			XmlNode node = entry.Gradient.Source;
			if (index < mEntries.Count)
				mXmlDocument.DocumentElement.InsertBefore(node, mEntries[index].Gradient.Source);
			else
				mXmlDocument.DocumentElement.AppendChild(node);
			mEntries.Insert(index, entry);
		}

		/// <summary>
		/// Takes the entry out without disposing it, so an undo can put it back.
		/// </summary>
		public void Remove(PaletteFileEntry entry)
		{
			if (mEntries.Remove(entry) && entry.Gradient.Source.ParentNode != null)
				entry.Gradient.Source.ParentNode.RemoveChild(entry.Gradient.Source);
		}

		public int IndexOf(PaletteFileEntry entry)
		{
			return mEntries.IndexOf(entry);
		}

		public IEnumerator<PaletteFileEntry> GetEnumerator()
		{
			return mEntries.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		#endregion
	}
}
