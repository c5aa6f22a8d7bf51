// Stand-in for an interface of TELTATRO.XmlConditionsKit (a kit not in the repository); none of its
// members is used by the kits here.
namespace TELTATRO.XmlConditionsKit
{
	public interface IVariableSource
	{
	}
}
