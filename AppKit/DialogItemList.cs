using System.Collections.Generic;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// The items of a list.
	/// </summary>
	public class DialogItemList : List<DialogItem>
	{
	}
}
