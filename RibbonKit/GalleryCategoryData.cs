using System.Collections.ObjectModel;

namespace TELTATRO.RibbonKit
{
	/// <summary>
	/// A category of a ribbon gallery and its items.
	/// </summary>
	public class GalleryCategoryData<T> : ControlData
	{
		#region Local Data
		private ObservableCollection<T> mGalleryItemDataCollection = new ObservableCollection<T>();
		#endregion

		#region Properties
		public ObservableCollection<T> GalleryItemDataCollection
		{
			get { return mGalleryItemDataCollection; }
		}
		#endregion
	}
}
