// Stand-in for the spell check's ignore list of the capture editor (TELTATRO.CaptureEditorKit):
// the words, kept as text in the capture's ignoredWords attribute separated by ';'.
using System.Collections.Generic;

namespace TELTATRO.CaptureEditorKit
{
	public class IgnoredWordList : SortedDictionary<string, string>
	{
		public static IgnoredWordList Parse(string text)
		{
			IgnoredWordList list = new IgnoredWordList();
			if (!string.IsNullOrEmpty(text))
			{
				foreach (string word in text.Split(';'))
				{
					if (word.Length > 0)
						list[word] = word;
				}
			}
			return list;
		}

		public override string ToString()
		{
			return string.Join(";", Keys);
		}
	}
}
