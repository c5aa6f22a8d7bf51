// Stand-in for the shape engine of TELTATRO.MoviePlayerKit: a view that shows shapes.
namespace TELTATRO.MoviePlayerKit
{
	public interface IShapeView
	{
	}
}
