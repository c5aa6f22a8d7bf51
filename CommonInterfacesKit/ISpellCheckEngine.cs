using TELTATRO.CoreKit;

namespace TELTATRO.CommonInterfacesKit
{
	/// <summary>
	/// A spelling engine: checks words and proposes replacements in the language it was set up for.
	/// </summary>
	public interface ISpellCheckEngine
	{
		/// <summary>
		/// Opens the dictionaries of the language.
		/// </summary>
		void InitForLanguage(string lang);

		SpellingError SpellCheck(string word);

		/// <summary>
		/// The replacements proposed for the word, best first.
		/// </summary>
		StringList Suggest(string word);
	}
}
