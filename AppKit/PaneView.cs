using System.Windows.Forms;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// A control that fills a pane and takes the commands sent to it.
	/// </summary>
	public class PaneView : UserControl, IPaneView
	{
		#region Local Data
		private Pane mPane = null;
		#endregion

		#region Properties
		public Pane Pane
		{
			get { return mPane; }
			set { mPane = value; }
		}
		#endregion

		#region Public Functions
		public virtual bool OnCommand(CommandContext cc)
		{
			return false;
		}

		public virtual bool PerformClose()
		{
			return true;
		}

		public virtual void SelectPrimary()
		{
		}
		#endregion
	}
}
