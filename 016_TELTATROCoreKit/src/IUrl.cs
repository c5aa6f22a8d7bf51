namespace TELTATRO.CoreKit
{
	/// <summary>
	/// A location: a file path, a scheme of the program's own (common:, resources:) or a web address.
	/// </summary>
	public interface IUrl
	{
		string ToFileSystemPath();
		Url ToUrl();
		bool DoesFileExist();
	}
}
