namespace TELTATRO.AppKit
{
	/// <summary>
	/// A value shown in a list under a text.
	/// </summary>
	public class DialogItem
	{
		#region Local Data
		private object mValue;
		private string mText;
		#endregion

		#region Constructors
		public DialogItem(object value, string text)
		{
			mValue = value;
			mText = text;
		}
		#endregion

		#region Properties
		public object Value
		{
			get { return mValue; }
		}

		public string Text
		{
			get { return mText; }
		}
		#endregion

		public override string ToString()
		{
			return mText;
		}
	}
}
