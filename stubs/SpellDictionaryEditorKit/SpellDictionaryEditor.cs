// Stand-in for the spell dictionary editor of TELTATRO.SpellDictionaryEditorKit: it opens no file.
using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.SpellDictionaryEditorKit
{
	public static class SpellDictionaryEditor
	{
		/// <summary>
		/// The editor for a dictionary file; null, as no file is one here.
		/// </summary>
		public static Editor CreateEditor(IUrl url)
		{
			return null;
		}
	}
}
