// Stand-in for the spell checker's interface of TELTATRO.SpellCheckKit: a view whose text can be
// spell-checked; none of its members is used by the kits here.
namespace TELTATRO.SpellCheckKit
{
	public interface ISpellCheckable
	{
	}
}
