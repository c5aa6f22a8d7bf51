namespace TELTATRO.GradientEditorKit
{
	/// <summary>
	/// Anchor for the kit's images; it declares no members.
	/// </summary>
	public class Resources
	{
	}
}
