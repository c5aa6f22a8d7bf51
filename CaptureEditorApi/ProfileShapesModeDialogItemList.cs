using System;

using TELTATRO.AppKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// The choices of what applying a profile does with its shapes, for a list control; the value
	/// of each item is the name of its ProfileShapesApplicationMode.
	/// </summary>
	public class ProfileShapesModeDialogItemList : DialogItemList
	{
		public ProfileShapesModeDialogItemList()
		{
			Add(new DialogItem(ProfileShapesApplicationMode.Replace.ToString(), "Replace the shapes of the earlier profile"));
			Add(new DialogItem(ProfileShapesApplicationMode.Add.ToString(), "Add the profile's shapes"));
			Add(new DialogItem(ProfileShapesApplicationMode.None.ToString(), "Leave the shapes as they are"));
		}

		/// <summary>
		/// The mode of that name (in any case); Replace for an empty or unknown name. The modes hold
		/// no place of the shapes, so shapesOnBottom changes none of them.
		/// </summary>
		public static ProfileShapesApplicationMode ToEnum(string name, bool shapesOnBottom)
		{
			ProfileShapesApplicationMode mode;
			return Enum.TryParse(name, true, out mode) ? mode : ProfileShapesApplicationMode.Replace;
		}
	}
}
