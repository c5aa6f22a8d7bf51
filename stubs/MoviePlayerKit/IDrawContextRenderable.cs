// Stand-in for the shape engine of TELTATRO.MoviePlayerKit: something that draws itself into a
// DrawContext.
namespace TELTATRO.MoviePlayerKit
{
	public interface IDrawContextRenderable
	{
	}
}
