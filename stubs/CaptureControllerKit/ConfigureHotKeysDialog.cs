// Stand-in for the hot-keys options page of TELTATRO.CaptureControllerKit: it says that hot keys
// cannot be registered on this system.
using System.Drawing;
using System.Windows.Forms;
using TELTATRO.AppKit;

namespace TELTATRO.CaptureControllerKit
{
	public class ConfigureHotKeysDialog : Dialog
	{
		public ConfigureHotKeysDialog()
		{
			Label label = new Label();
			label.Name = "mHotKeysLabel";
			label.Text = "Global hot keys cannot be registered on this system.";
			label.Location = new Point(12, 12);
			label.AutoSize = true;
			Controls.Add(label);
		}

		public CaptureController Controller { get; set; }
	}
}
