/*
 * Applies a bag of property values to a holder as an undoable change. Do turns each bag key into a
 * PropertyPath by splitting it on the bag's delimiter, records the holder's value at that path,
 * and then sets the new value. Undo writes the recorded values back, newest first.
 */
using System.Collections.Generic;

using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// Sets the properties of a bag on a holder; Undo sets the values they had before.
	/// </summary>
	public class PropertyChange : Change
	{
		#region Local Data
		private IPropertyHolder mHolder;
		private PropertyBag mValues;
		private List<KeyValuePair<PropertyPath, object>> mOldValues = new List<KeyValuePair<PropertyPath, object>>();
		#endregion

		#region Constructors
		public PropertyChange(IPropertyHolder holder, PropertyBag values)
		{
			mHolder = holder;
			mValues = values;
		}
		#endregion

		#region Public Functions
		public override void Do()
		{
			// Cleared so that a repeated Do records fresh previous values instead of appending to
			// the old ones.
			mOldValues.Clear();
			foreach (string key in mValues.Keys)
			{
				PropertyPath path = new PropertyPath(key.Split(mValues.Delimiter));
				mOldValues.Add(new KeyValuePair<PropertyPath, object>(path, mHolder.TryGetProperty(path, null)));
				mHolder.SetProperty(path, mValues[key]);
			}
		}

		public override void Undo()
		{
			for (int i = mOldValues.Count - 1; i >= 0; i--)
				mHolder.SetProperty(mOldValues[i].Key, mOldValues[i].Value);
		}
		#endregion
	}
}
