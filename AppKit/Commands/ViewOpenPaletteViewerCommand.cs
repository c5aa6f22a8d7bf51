using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// The "Palette Viewer" command; a url argument is the palette to open in it.
	/// </summary>
	[ViewCommandGroup]
	public class ViewOpenPaletteViewerCommand : Command
	{
		public override string MenuTitle
		{
			get { return "Palette &Viewer"; }
		}

		public ViewOpenPaletteViewerCommand()
		{
		}

		public ViewOpenPaletteViewerCommand(IUrl url)
			: base(url)
		{
		}
	}
}
