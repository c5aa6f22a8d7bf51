/*
 * A WinForms user control that shows an HD Photo by hosting a WPF Image inside an ElementHost.
 * LoadImage decodes a file mapped through the shared file system, then sizes the image, the host
 * and the control to the bitmap.
 */
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Media.Imaging;
using TELTATRO.CoreKit;

namespace TELTATRO.Net3BridgeKit {

/// <summary>
/// A .NET Windows view control for displaying HDP/WDP images.
/// </summary>

public class HDPhotoViewer:System.Windows.Forms.UserControl
   {
   ElementHost mElementHost;

   public HDPhotoViewer ()
      {
      mElementHost = new ElementHost ();
      Controls.Add (mElementHost);
      }

   /// <summary>
   /// Load an HDP/WDP image.
   /// </summary>

   public void LoadImage (IUrl url)
      {
      using (var s = FileSystem.Shared.MapFile (url))
         {
         BitmapImage bmImage = new BitmapImage ();	
         bmImage.BeginInit ();	
         bmImage.StreamSource = s;	
         // OnLoad decodes the whole image during EndInit, so the bitmap stays usable after the
         // using block disposes the mapped stream.
         bmImage.CacheOption = BitmapCacheOption.OnLoad;	
         bmImage.EndInit ();
   
         System.Windows.Controls.Image image = new System.Windows.Controls.Image ();
         image.Source = bmImage;
         image.Width = bmImage.Width;
         image.Height = bmImage.Height;
         
         mElementHost.Child = image;
         // Bitmap sizes are device-independent doubles, and these casts truncate them to whole
         // host pixels.
         mElementHost.Width = (int)bmImage.Width;
         mElementHost.Height = (int)bmImage.Height;
         
         Size = mElementHost.Size;
         }
      }
   }
}
