// Stand-in for the help viewer (TELTATRO.HelpViewerKit): no help file ships, so it only keeps the
// location it was given.
using TELTATRO.CoreKit;

namespace TELTATRO.HelpViewerKit
{
	public class HelpSystem
	{
		#region Properties
		public IUrl Url { get; private set; }
		#endregion

		#region Public Functions
		public void Load(IUrl url)
		{
			Url = url;
		}

		/// <summary>
		/// The feedback settings of the help; there are none.
		/// </summary>
		public object GetFeedbackSettings()
		{
			return null;
		}
		#endregion
	}
}
