namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// What applying a profile does with the profile's shapes.
	/// </summary>
	public enum ProfileShapesApplicationMode
	{
		/// <summary>The shapes of an earlier profile are replaced by the profile's shapes.</summary>
		Replace,
		/// <summary>The profile's shapes are added to those already there.</summary>
		Add,
		/// <summary>The profile's shapes are not copied.</summary>
		None
	}
}
