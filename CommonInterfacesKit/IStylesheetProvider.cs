using System.Windows.Forms;

using TELTATRO.CoreKit;

namespace TELTATRO.CommonInterfacesKit
{
	/// <summary>
	/// Offers the stylesheets a document can link to; the caller of the stylesheet links dialog
	/// hands one in.
	/// </summary>
	public interface IStylesheetProvider
	{
		/// <summary>
		/// Adds the stylesheets that are not table stylesheets to the list.
		/// </summary>
		void CollectNonTableStylesheets(UrlList list);

		/// <summary>
		/// Lets the user make a new stylesheet; null when none was made.
		/// </summary>
		IUrl RunAddStylesheetDialog(IWin32Window owner);
	}
}
