using System;
using System.Collections.Generic;
using System.Xml;

using TELTATRO.XmlKit;

namespace TELTATRO.CssKit
{
	/// <summary>
	/// A CSS ruleset: declarations "property: value" separated by ';', as in an element's style
	/// attribute.
	/// </summary>
	public class CssRulesetItem
	{
		#region Public Functions
		/// <summary>
		/// Sets one property in the element's style attribute, replacing its old value or adding it
		/// after the others.
		/// </summary>
		public static void SetStyleProperty(XmlNode element, string property, string value)
		{
			List<string> declarations = new List<string>();
			bool found = false;
			foreach (string item in (XmlNodeWrapper.GetAttributeString(element, "style") ?? "").Split(';'))
			{
				int colon = item.IndexOf(':');
				if (item.Trim().Length == 0)
					continue;
				if (colon > 0 && string.Equals(item.Substring(0, colon).Trim(), property, StringComparison.OrdinalIgnoreCase))
				{
					declarations.Add(property + ": " + value);
					found = true;
				}
				else
					declarations.Add(item.Trim());
			}
			if (!found)
				declarations.Add(property + ": " + value);
			XmlNodeWrapper.SetAttribute(element, "style", string.Join("; ", declarations));
		}
		#endregion
	}
}
