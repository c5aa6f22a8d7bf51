// Stand-in for the image shape of the capture editor (TELTATRO.CaptureEditorKit), whose real one
// renders the image effects: here only the properties of its XML node. attribute/X is the node's
// attribute X; any longer path a/b/X is attribute X of the child element a/b.
using System.Globalization;
using System.Xml;

using TELTATRO.CoreKit;

namespace TELTATRO.CaptureEditorKit
{
	public class FileEditorImageShape
	{
		#region Local Data
		private readonly XmlElement mNode;
		#endregion

		public FileEditorImageShape(XmlNode node)
		{
			mNode = (XmlElement)node;
		}

		public object TryGetProperty(PropertyPath path, object defValue)
		{
			string name;
			XmlElement element = Lookup(path, false, out name);
			if (element == null || name == null || !element.HasAttribute(name))
				return defValue;
			return element.GetAttribute(name);
		}

		public void SetProperty(PropertyPath path, object value)
		{
			string name;
			XmlElement element = Lookup(path, true, out name);
			if (name == null)
				return;
			if (value == null || value.ToString() == "")
				element.RemoveAttribute(name);
			else
				element.SetAttribute(name, System.Convert.ToString(value, CultureInfo.InvariantCulture));
		}

		private XmlElement Lookup(PropertyPath path, bool create, out string name)
		{
			XmlElement element = mNode;
			name = null;
			int count = 0;
			while (path.TryGetAt(count) != null)
				count++;
			if (count < 2)
				return null;
			int first = path.TryGetAt(0) == "attribute" ? 1 : 0;
			for (int i = first; i < count - 1 && element != null; i++)
			{
				XmlElement child = element[path.TryGetAt(i)];
				if (child == null && create)
					child = (XmlElement)element.AppendChild(element.OwnerDocument.CreateElement(path.TryGetAt(i)));
				element = child;
			}
			name = path.TryGetAt(count - 1);
			return element;
		}
	}
}
