using System;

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
		bool DoesDirectoryExist();
		bool IsEmpty { get; }
		bool EqualsPlainNoCase(IUrl other);
		object Tag { get; }
		string OpenAs { get; }
		string Name { get; }
		string Target { get; }
		string Title { get; }
		bool HasExtensionIn(string extensionList);
		string Extension { get; }
		string NameWithoutExtension { get; }
		string GetFileName();
		IUrl ToFolder();
		IUrl ToRelative(IUrl folder);
		IUrl AddFile(string name, string extension);
		IUrl AddFolder(string name);
		string ToUIString();
		Uri ToSystemUri();
		IUrl AddFile(string fileName);
		IUrl ToPathOnly();
	}
}
