// Stand-in for the variable formatter of TELTATRO.XmlConditionsKit (a kit not in the repository):
// fills variables into texts from its source. The capture compiler makes one over its
// VariableSource and hands it to the renderer.
namespace TELTATRO.XmlConditionsKit
{
	public class VariableFormatter
	{
		public IVariableSource VariableSource { get; set; }
	}
}
