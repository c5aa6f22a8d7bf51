namespace TELTATRO.GradientEditorKit
{
	/// <summary>
	/// The shape a gradient's preview is drawn in.
	/// </summary>
	public enum PreviewShapeType
	{
		Square,
		Oval
	}
}
