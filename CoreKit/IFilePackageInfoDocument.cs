using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// The info file of a file package: the files it holds for review and the dates of the review.
	/// </summary>
	public interface IFilePackageInfoDocument
	{
		Dictionary<IUrl, int> ContentFiles { get; }
		UrlList BaggageFiles { get; }
		UrlList AddedMediaFiles { get; }
		UrlList ResourceFiles { get; }
		UrlList AcceptedFiles { get; }
		IUrl BaseUrl { get; }
		string Language { get; set; }
		IUrl SourceUrl { get; set; }
		XmlDocument Document { get; }
		XmlNode Root { get; }
		void Load(IUrl url);
		void Load(Stream stream);
		void Save();
		void AddBaggageFile(IUrl url);
		void AddContentFile(IUrl url, int commentCount);
		void AddNewMediaFile(IUrl url);
		void AddResourceFile(IUrl url);
	}
}
