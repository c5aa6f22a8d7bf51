namespace TELTATRO.RibbonKit
{
	/// <summary>
	/// The data of a ribbon menu item.
	/// </summary>
	public class MenuItemData : ControlData
	{
	}
}
