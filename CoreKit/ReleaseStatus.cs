namespace TELTATRO.CoreKit
{
	/// <summary>
	/// How far the build is: developer builds show the test menus.
	/// </summary>
	public enum ReleaseStatus
	{
		Alpha,
		Beta,
		Release
	}
}
