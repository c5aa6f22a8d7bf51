/*
 * Marks grid-view editor changes as their own Change subtype, adding no behavior.
 */
namespace TELTATRO.GridViewEditorKit
{
	using TELTATRO.AppKit;

	public class GridViewEditorChange : Change
	{
		public GridViewEditorChange ()
		{
		}
	}
}
