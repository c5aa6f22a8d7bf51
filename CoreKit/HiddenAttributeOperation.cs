namespace TELTATRO.CoreKit
{
	/// <summary>
	/// What FileSystem.CollectFiles does about the Hidden attribute of the files it collects; the
	/// files are collected either way, and the caller asks IsHidden.
	/// </summary>
	public enum HiddenAttributeOperation
	{
		Reset
	}
}
