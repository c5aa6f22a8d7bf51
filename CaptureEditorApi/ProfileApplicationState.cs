using System.Collections.Generic;
using System.Xml;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// What ProfileFile.ApplyTo replaced on an image overlay, so that UndoApplyTo can put it back.
	/// </summary>
	public class ProfileApplicationState
	{
		#region Local Data
		private readonly List<XmlAttribute> mAttributes = new List<XmlAttribute>();
		private readonly List<XmlNode> mChildren = new List<XmlNode>();
		#endregion

		#region Properties
		internal List<XmlAttribute> Attributes
		{
			get { return mAttributes; }
		}

		internal List<XmlNode> Children
		{
			get { return mChildren; }
		}
		#endregion
	}
}
