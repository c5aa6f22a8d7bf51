namespace TELTATRO.CoreKit
{
	/// <summary>
	/// How the text of a Url is read.
	/// </summary>
	public enum UrlParseOptions
	{
		None
	}
}
