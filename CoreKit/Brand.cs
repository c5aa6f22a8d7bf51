namespace TELTATRO.CoreKit
{
	/// <summary>
	/// The products the kits are built into.
	/// </summary>
	public enum Brand
	{
		Capture,
		Contributor
	}
}
