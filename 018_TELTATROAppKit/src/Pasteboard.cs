using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// The clipboard, by format name ("image", "text").
	/// </summary>
	public class Pasteboard
	{
		#region Local Data
		private static Pasteboard smShared = new Pasteboard();
		private Dictionary<string, object> mData = new Dictionary<string, object>();
		#endregion

		#region Properties
		public static Pasteboard Shared
		{
			get { return smShared; }
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// The clipboard's data in that format (an Image for "image"); null when it holds none.
		/// </summary>
		public object GetData(string format)
		{
			object data = null;
			if (format == "image")
				data = Clipboard.ContainsImage() ? Clipboard.GetImage() : null;
			else if (format == "text")
				data = Clipboard.ContainsText() ? Clipboard.GetText() : null;
			else
				data = Clipboard.GetData(format);
			if (data == null)
				mData.TryGetValue(format, out data);
			return data;
		}

		/// <summary>
		/// Puts the data on the clipboard; it is also kept here, for systems whose clipboard does not
		/// take that format (Mono's takes no images).
		/// </summary>
		public void SetData(string format, object data)
		{
			mData.Clear();
			mData[format] = data;
			if (format == "image" && data is Image)
				Clipboard.SetImage((Image)data);
			else if (format == "text" && data is string)
				Clipboard.SetText((string)data);
			else
				Clipboard.SetData(format, data);
		}

		public bool Contains(string format)
		{
			return GetData(format) != null;
		}
		#endregion
	}
}
