using System.Drawing;
using System.Windows.Forms;
using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// What the .NET 3 (WPF) bridge does for the program: HD Photo images.
	/// </summary>
	public interface INet3Bridge
	{
		void SaveImage(Image image, IUrl target, PropertyBag props);
		void Convert(IUrl source, IUrl target, PropertyBag props);
		Control LoadViewer(IUrl source);
		Image LoadImage(IUrl source);
	}
}
