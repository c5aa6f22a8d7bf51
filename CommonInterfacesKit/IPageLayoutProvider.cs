using System.Windows.Forms;

using TELTATRO.CoreKit;

namespace TELTATRO.CommonInterfacesKit
{
	/// <summary>
	/// Offers the page layouts a document can link to; the caller of the page layout links dialog
	/// hands one in.
	/// </summary>
	public interface IPageLayoutProvider
	{
		/// <summary>
		/// Adds the page layouts to the list.
		/// </summary>
		void CollectPageLayouts(UrlList list);

		/// <summary>
		/// Lets the user make a new page layout; null when none was made.
		/// </summary>
		IUrl RunAddPageLayoutDialog(IWin32Window owner);
	}
}
