/*
 * Ribbon control data holding a gallery's categories of items of type T in an observable
 * collection.
 */
using System.Collections.ObjectModel;

namespace TELTATRO.RibbonKit
{
	/// <summary>
	/// A ribbon gallery: its categories of items.
	/// </summary>
	public class GalleryData<T> : ControlData
	{
		#region Local Data
		/// <summary>
		/// Created with the object and never replaced, so listeners to the collection stay
		/// attached; callers change it through the getter.
		/// </summary>
		private ObservableCollection<GalleryCategoryData<T>> mCategoryDataCollection = new ObservableCollection<GalleryCategoryData<T>>();
		#endregion

		#region Properties
		public ObservableCollection<GalleryCategoryData<T>> CategoryDataCollection
		{
			get { return mCategoryDataCollection; }
		}
		#endregion
	}
}
