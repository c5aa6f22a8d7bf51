namespace TELTATRO.CoreKit
{
	/// <summary>
	/// The file patterns ("*.png;*.gif") an editor offers for topics, stylesheets and scripts.
	/// </summary>
	public interface IFilePatternProvider
	{
		string GetLinkableTopicPatterns();
		string GetSearchableTopicPatterns();
		string GetStylesheetPatterns();
		string GetScriptPatterns();
	}
}
