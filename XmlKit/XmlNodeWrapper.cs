using System;
using System.Globalization;
using System.Xml;

namespace TELTATRO.XmlKit
{
	/// <summary>
	/// Reads and writes the attributes of XML elements.
	/// </summary>
	public static class XmlNodeWrapper
	{
		#region Public Functions
		/// <summary>
		/// The attribute's text, or def when the element has no such attribute.
		/// </summary>
		public static string GetAttributeString(this XmlElement element, string name, string def)
		{
			XmlAttribute attribute = element.Attributes[name];
			return attribute == null ? def : attribute.Value;
		}

		public static void SetAttributeString(this XmlElement element, string name, string value)
		{
			element.SetAttribute(name, value ?? "");
		}

		public static void SetAttribute(this XmlElement element, string name, long value)
		{
			element.SetAttribute(name, value.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// The attribute's value, def (null) when the node has no such attribute.
		/// </summary>
		public static string GetAttributeString(this XmlNode node, string name, string def = null)
		{
			XmlAttribute attribute = node.Attributes == null ? null : node.Attributes[name];
			return attribute == null ? def : attribute.Value;
		}

		/// <summary>
		/// The first child element of that name; null when there is none.
		/// </summary>
		public static XmlNode LookupChild(this XmlNode node, string name)
		{
			foreach (XmlNode child in node.ChildNodes)
				if (child is XmlElement && child.Name == name)
					return child;
			return null;
		}

		/// <summary>
		/// The first child element of that name, added when there is none.
		/// </summary>
		public static XmlNode AquireChild(this XmlNode node, string name)
		{
			XmlNode child = LookupChild(node, name);
			if (child == null)
				child = AddChild(node, name);
			return child;
		}

		/// <summary>
		/// The first child element of that name, added when there is none (AquireChild).
		/// </summary>
		public static XmlNode AcquireChild(XmlNode node, string name)
		{
			return AquireChild(node, name);
		}

		/// <summary>
		/// Adds a new child element of that name (in the namespace, when one is given, else in the
		/// parent's), as the first child when first, else as the last.
		/// </summary>
		public static XmlNode AddChild(this XmlNode parent, string name, bool first = false, string namespaceUri = null)
		{
			XmlNode child = (parent.OwnerDocument ?? (XmlDocument)parent).CreateElement(name, namespaceUri ?? parent.NamespaceURI);
			return first ? parent.PrependChild(child) : parent.AppendChild(child);
		}

		/// <summary>
		/// Sets the attribute (name may be qualified, as "xml:lang"; in the namespace, when one is
		/// given); when removeWhenEmpty, null or "" removes it.
		/// </summary>
		public static void SetAttributeString(XmlNode node, string name, string value, bool removeWhenEmpty, string namespaceUri)
		{
			XmlElement element = (XmlElement)node;
			if (removeWhenEmpty && string.IsNullOrEmpty(value))
				element.RemoveAttribute(name);
			else if (namespaceUri == null)
				element.SetAttribute(name, value ?? "");
			else
				element.SetAttribute(name, namespaceUri, value ?? "");
		}

		/// <summary>
		/// The attribute's number; 0 when the node has no such attribute.
		/// </summary>
		public static int GetAttributeInt(XmlNode node, string name)
		{
			string value = GetAttributeString(node, name);
			return value == null ? 0 : int.Parse(value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The attribute's date and time (as SetAttribute wrote it); DateTime.MinValue when the node
		/// has no such attribute.
		/// </summary>
		public static DateTime GetAttributeDateTime(XmlNode node, string name)
		{
			string value = GetAttributeString(node, name);
			return string.IsNullOrEmpty(value) ? DateTime.MinValue : XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.RoundtripKind);
		}

		public static void SetAttribute(XmlNode node, string name, DateTime value)
		{
			((XmlElement)node).SetAttribute(name, XmlConvert.ToString(value, XmlDateTimeSerializationMode.RoundtripKind));
		}

		/// <summary>
		/// Sets the attribute; null removes it.
		/// </summary>
		public static void SetAttribute(this XmlNode node, string name, string value)
		{
			if (value == null)
				RemoveAttribute(node, name);
			else
				((XmlElement)node).SetAttribute(name, value);
		}

		public static void SetAttribute(this XmlNode node, string name, long value)
		{
			((XmlElement)node).SetAttribute(name, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void RemoveAttribute(XmlNode node, string name)
		{
			((XmlElement)node).RemoveAttribute(name);
		}

		/// <summary>
		/// The descendants (named elementName, any when null) that have the attribute, as a list
		/// that does not change when the document does.
		/// </summary>
		public static XmlNodeList LookupDescendantsWithAttribute(XmlNode root, string elementName, string attributeName)
		{
			return new NodeList(root.SelectNodes(".//" + (elementName ?? "*") + "[@" + attributeName + "]"));
		}

		/// <summary>
		/// The place of the element among its parent's child elements; -1 without a parent.
		/// </summary>
		public static int GetChildIndex(XmlNode node)
		{
			if (node.ParentNode == null)
				return -1;
			int index = 0;
			for (XmlNode n = node.PreviousSibling; n != null; n = n.PreviousSibling)
				if (n is XmlElement)
					index++;
			return index;
		}

		/// <summary>
		/// Puts the node among the parent's child elements at the index (counted as GetChildIndex
		/// counts); past the end it goes last.
		/// </summary>
		public static void InsertChildAt(XmlNode parent, int index, XmlNode node)
		{
			foreach (XmlNode child in parent.ChildNodes)
			{
				if (child is XmlElement && index-- == 0)
				{
					parent.InsertBefore(node, child);
					return;
				}
			}
			parent.AppendChild(node);
		}

		/// <summary>
		/// Puts the node before or after the target, or as its first or last child.
		/// </summary>
		public static void Insert(XmlNode target, InsertWhere where, XmlNode node)
		{
			switch (where)
			{
				case InsertWhere.Before:
					target.ParentNode.InsertBefore(node, target);
					break;
				case InsertWhere.After:
					target.ParentNode.InsertAfter(node, target);
					break;
				case InsertWhere.First:
					target.PrependChild(node);
					break;
				default:
					target.AppendChild(node);
					break;
			}
		}
		#endregion

		#region Helper Classes
		/// <summary>
		/// A copy of the nodes of another list.
		/// </summary>
		private class NodeList : XmlNodeList
		{
			private readonly System.Collections.Generic.List<XmlNode> mNodes = new System.Collections.Generic.List<XmlNode>();

			public NodeList(XmlNodeList nodes)
			{
				foreach (XmlNode node in nodes)
					mNodes.Add(node);
			}

			public override int Count
			{
				get { return mNodes.Count; }
			}

			public override XmlNode Item(int index)
			{
				return index >= 0 && index < mNodes.Count ? mNodes[index] : null;
			}

			public override System.Collections.IEnumerator GetEnumerator()
			{
				return mNodes.GetEnumerator();
			}
		}
		#endregion
	}
}
