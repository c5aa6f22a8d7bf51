// Stand-in for the spell checker's error list of TELTATRO.SpellCheckKit: the misspelt words found
// in a shape's text.
using System.Collections.Generic;

namespace TELTATRO.SpellCheckKit
{
	public class SpellErrorList : List<string>
	{
		/// <summary>
		/// Drops every error for the word.
		/// </summary>
		public new void Remove(string word)
		{
			RemoveAll(w => w == word);
		}
	}
}
