// Stand-in for the capture view controller of TELTATRO.CaptureControllerKit: it handles no command.
using TELTATRO.AppKit;

namespace TELTATRO.CaptureControllerKit
{
	public class CaptureViewController : ResponderController
	{
		public CaptureViewController(Editor e)
			: base(e)
		{
		}
	}
}
