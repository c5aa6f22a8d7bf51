using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

using TELTATRO.CoreKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// A capture profile (.capro): an XML document whose root attributes are the settings a capture
	/// takes over (ExportFormat, JPEGQuality, ...) and whose child elements are the shapes copied
	/// into each capture that uses it.
	/// </summary>
	public class ProfileFile
	{
		#region Constants
		/// <summary>
		/// The root element of a profile document.
		/// </summary>
		public const string RootElementName = "CaptureProfile";
		#endregion

		#region Local Data
		private XmlDocument mDocument;
		private IUrl mSourceUrl;
		#endregion

		#region Constructors
		public ProfileFile()
		{
			mDocument = new XmlDocument();
			mDocument.AppendChild(mDocument.CreateElement(RootElementName));
		}
		#endregion

		#region Properties
		/// <summary>
		/// The file the profile was loaded from and is saved to.
		/// </summary>
		public IUrl SourceUrl
		{
			get { return mSourceUrl; }
			set { mSourceUrl = value; }
		}

		/// <summary>
		/// The extension (no dot) of images made with this profile; png when the profile leaves
		/// it to the default.
		/// </summary>
		public string ExportFormat
		{
			get { return GetExportFormat("png"); }
		}
		#endregion

		#region Public Functions
		public void Load(IUrl url)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(url.ToFileSystemPath());
			mDocument = doc;
			mSourceUrl = url;
		}

		/// <summary>
		/// Takes a copy of a profile document held in memory (an editor's, with its unsaved edits).
		/// </summary>
		public void Load(XmlDocument document)
		{
			mDocument = (XmlDocument)document.CloneNode(true);
		}

		public void Save()
		{
			string path = mSourceUrl.ToFileSystemPath();
			string folder = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(folder))
				Directory.CreateDirectory(folder);
			mDocument.Save(path);
		}

		/// <summary>
		/// The profile's ExportFormat attribute, or the fallback when it is empty ("(default)").
		/// </summary>
		public string GetExportFormat(string fallback)
		{
			string format = mDocument.DocumentElement.GetAttribute("ExportFormat");
			return string.IsNullOrEmpty(format) ? fallback : format;
		}

		/// <summary>
		/// The folder images made with this profile go to: the image's own folder, since the
		/// profile format names no folder of its own.
		/// </summary>
		public IUrl GetOutputFolder(IUrl image)
		{
			return image.ToFolder();
		}

		/// <summary>
		/// Makes the target a copy of this profile; the target keeps its SourceUrl.
		/// </summary>
		public void ApplyTo(ProfileFile target)
		{
			target.mDocument = (XmlDocument)mDocument.CloneNode(true);
		}

		/// <summary>
		/// Applies the profile to a capture's image overlay: the overlay takes the profile's
		/// settings, its Profile and ProfileHash attributes, and the profile's shapes (each marked
		/// with Profile). What is replaced is recorded in state when one is given.
		/// </summary>
		public void ApplyTo(XmlNode imageOverlay, ProfileApplicationSettings settings, ProfileApplicationState state = null)
		{
			XmlElement overlay = (XmlElement)imageOverlay;
			XmlDocument owner = overlay.OwnerDocument;
			string source = mSourceUrl != null ? mSourceUrl.ToString() : "";
			if (state != null)
			{
				foreach (XmlAttribute attribute in overlay.Attributes)
					state.Attributes.Add((XmlAttribute)attribute.CloneNode(true));
				foreach (XmlNode child in overlay.ChildNodes)
					state.Children.Add(child);
			}

			foreach (XmlAttribute attribute in mDocument.DocumentElement.Attributes)
				overlay.SetAttribute(attribute.Name, attribute.Value);
			overlay.SetAttribute("Profile", source);
			overlay.SetAttribute("ProfileHash", ComputeHash());

			if (settings.ShapesMode == ProfileShapesApplicationMode.None)
				return;
			if (settings.ShapesMode == ProfileShapesApplicationMode.Replace)
			{
				foreach (XmlNode old in overlay.SelectNodes("*[@Profile]"))
					overlay.RemoveChild(old);
			}
			foreach (XmlNode shape in mDocument.DocumentElement.ChildNodes)
			{
				if (!(shape is XmlElement) || shape.Name == "medium")
					continue;
				XmlElement copy = (XmlElement)owner.ImportNode(shape, true);
				copy.SetAttribute("Profile", source);
				overlay.AppendChild(copy);
			}
		}

		/// <summary>
		/// Puts back the attributes and the very children an ApplyTo replaced, on the same overlay
		/// node, so that the changes made before it still find their nodes.
		/// </summary>
		public static void UndoApplyTo(XmlNode imageOverlay, ProfileApplicationState state)
		{
			imageOverlay.Attributes.RemoveAll();
			while (imageOverlay.FirstChild != null)
				imageOverlay.RemoveChild(imageOverlay.FirstChild);
			foreach (XmlAttribute attribute in state.Attributes)
				imageOverlay.Attributes.Append((XmlAttribute)attribute.CloneNode(true));
			foreach (XmlNode child in state.Children)
				imageOverlay.AppendChild(child);
		}

		/// <summary>
		/// The properties document of a new capture made with this profile:
		/// fileProperties/ImageOverlay with the profile applied.
		/// </summary>
		public XmlDocument GeneratePropsDocument()
		{
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateElement("fileProperties"));
			XmlNode overlay = doc.DocumentElement.AppendChild(doc.CreateElement("ImageOverlay"));
			ApplyTo(overlay, new ProfileApplicationSettings());
			return doc;
		}

		/// <summary>
		/// The hash of the profile's settings and shapes, stored as ProfileHash on the overlays it
		/// was applied to.
		/// </summary>
		public string ComputeHash()
		{
			using (SHA1 sha = SHA1.Create())
			{
				byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(mDocument.DocumentElement.OuterXml));
				return BitConverter.ToString(hash).Replace("-", "");
			}
		}
		#endregion
	}
}
