namespace TELTATRO.CoreKit
{
	/// <summary>
	/// How FileSystem.CollectFiles walks a folder.
	/// </summary>
	public enum FileTreeOperation
	{
		SingleLevel,
		Recursive,
		NoRecurse = SingleLevel,
		RecurseNormalSearch = Recursive
	}
}
