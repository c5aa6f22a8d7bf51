// Stand-in for the condition engine of TELTATRO.XmlConditionsKit (a kit not in the repository):
// what shows under which condition. The capture compiler only hands it to the renderer.
namespace TELTATRO.XmlConditionsKit
{
	public class ConditionApplyer
	{
	}
}
