namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// How ProfileFile.ApplyTo applies a profile to a capture's image overlay.
	/// </summary>
	public class ProfileApplicationSettings
	{
		public ProfileShapesApplicationMode ShapesMode { get; set; }
	}
}
