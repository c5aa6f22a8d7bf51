namespace TELTATRO.RibbonKit
{
	/// <summary>
	/// The data of a ribbon toggle button.
	/// </summary>
	public class ToggleButtonData : ButtonData
	{
		public bool IsChecked { get; set; }
	}
}
