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
		private IPasteboardOwner mOwner = null;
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

		/// <summary>
		/// Empties the pasteboard; its owner loses it.
		/// </summary>
		public void Clear()
		{
			SetOwner(null);
			mData.Clear();
		}

		/// <summary>
		/// Makes the owner the pasteboard's owner for the format and takes its data in that format
		/// now, as it is when it is declared ("text" also goes to the system clipboard). A null
		/// owner sets the data itself with SetData.
		/// </summary>
		public void Declare(IPasteboardOwner owner, string format)
		{
			SetOwner(owner);
			if (owner == null)
				return;
			object data = owner.ProvideData(format);
			mData[format] = data;
			if (format == "text" && data is string && ((string)data).Length > 0)
				Clipboard.SetText((string)data);
		}

		/// <summary>
		/// Tells the owner, when it wants to know, that its data was pasted in the format.
		/// </summary>
		public void NotifyPasted(string format)
		{
			IPasteboardNotificationSink sink = mOwner as IPasteboardNotificationSink;
			if (sink != null)
				sink.OnSomebodyPasted(this, format);
		}

		/// <summary>
		/// The owner goes away (e.g. its editor closes); its data stays on the pasteboard.
		/// </summary>
		public void PasteboardOwnerWillChange(IPasteboardOwner owner)
		{
			if (mOwner == owner)
				mOwner = null;
		}
		#endregion

		#region Helper Functions
		private void SetOwner(IPasteboardOwner owner)
		{
			IPasteboardOwner old = mOwner;
			mOwner = owner;
			if (old != null && old != owner)
				old.OnLostPasteboard(this);
		}
		#endregion
	}
}
