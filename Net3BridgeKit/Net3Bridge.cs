/*
 * Converts to and from HD Photo (WMPhoto) using WPF imaging. SaveImage and ConvertToHDPhoto both
 * clear the target, read encoder settings from an optional property bag and write with
 * WmpBitmapEncoder. SaveImage encodes an in-memory GDI+ image through a BMP round trip, while
 * ConvertToHDPhoto encodes straight from a source URI. LoadHDPhotoAsBitmap goes the other way
 * through a BMP stream, and LoadHDPhotoViewer wraps HDPhotoViewer. Convert, LoadViewer and
 * LoadImage dispatch on the hdp or wdp extension and throw NotSupportedException for anything
 * else.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using TELTATRO.CoreKit;
using TELTATRO.AppKit;

namespace TELTATRO.Net3BridgeKit {

/// <summary>
/// Implementation for the .Net 3 Bridge kit.
/// </summary>

public class Net3Bridge:Controller,INet3Bridge
   {
   public Net3Bridge ()
      {
      }

   public void SaveImage (Image image, IUrl target, PropertyBag props)
      {
      // The target folder is created and any existing file deleted, so the FileStream below always
      // writes the target fresh.
      FileSystem.Shared.CreateDirectory (target.ToFolder ());
      if (target.DoesFileExist ()) 
         {
         FileSystem.Shared.DeleteFile (target);
         }

      // Save as a WMPhoto bitmap
      
      int qualityLevel = 10;
      float imageQualityLevel = 0.9f;
      bool lossless = false;
      
      // Parm List
      // QualityLevel (0-100)
      // Quality (0-100).
      // Lossless (yes,no)
      
      if (props != null)
         {
         qualityLevel = props.GetInt ("QualityLevel", qualityLevel);
         lossless = props.GetBoolean ("Lossless", lossless);
         
         // if Quality is set, make sure to use it.
         
         if (props.GetString ("Quality") != null)
            {
            // Quality is read only when it is present, because GetInt's fallback of 100 would
            // otherwise replace the 0.9 default; a Quality of 75 gives an ImageQualityLevel of
            // 0.75.
            imageQualityLevel = props.GetInt ("Quality", 100) / 100.0f;
            }
         }
         
      using (var bitmap = new MemoryStream ())
         {
         // The GDI+ image is saved as BMP into memory and rewound so BitmapFrame.Create can decode
         // it from the start as a WPF frame.
         image.Save (bitmap, ImageFormat.Bmp);
         bitmap.Position = 0;
         
         using (var s = new FileStream (target.ToFileSystemPath (), FileMode.Create))
            {
            var encoder = new WmpBitmapEncoder ();
            encoder.QualityLevel = (byte) qualityLevel;
            encoder.Lossless = lossless;
            encoder.ImageQualityLevel = imageQualityLevel;
            encoder.Frames.Add (BitmapFrame.Create (bitmap));
            encoder.Save (s);
            }   
         }
      }
      
   public void ConvertToHDPhoto (IUrl source, IUrl target, PropertyBag props)
      {
      FileSystem.Shared.CreateDirectory (target.ToFolder ());
      if (target.DoesFileExist ()) 
         {
         FileSystem.Shared.DeleteFile (target);
         }

      // Save as a WMPhoto bitmap
      
      int qualityLevel = 10;
      float imageQualityLevel = 0.9f;
      bool lossless = false;
      
      // Parm List
      // QualityLevel (0-100)
      // Quality (0-100).
      // Lossless (yes,no)
      
      if (props != null)
         {
         qualityLevel = props.GetInt ("QualityLevel", qualityLevel);
         lossless = props.GetBoolean ("Lossless", lossless);
         
         // if Quality is set, make sure to use it.
         
         if (props.GetString ("Quality") != null)
            {
            imageQualityLevel = props.GetInt ("Quality", 100) / 100.0f;
            }
         }
      
      using (var s = new FileStream (target.ToFileSystemPath (), FileMode.Create))
         {
         var encoder = new WmpBitmapEncoder ();
         encoder.QualityLevel = (byte) qualityLevel;
         encoder.Lossless = lossless;
         encoder.ImageQualityLevel = imageQualityLevel;
         // The frame is built from the source URI, so WPF reads the source itself rather than
         // going through FileSystem mapping.
         encoder.Frames.Add (BitmapFrame.Create (source.ToSystemUri ()));
         encoder.Save (s);
         }
      }
   
   public Image LoadHDPhotoAsBitmap (IUrl source)
      {
      using (var stream = FileSystem.Shared.MapFile (source))
         {
         // Only the first frame is used, and PreservePixelFormat keeps the decoded pixel format
         // for the BMP re-encode.
         var decoder = new WmpBitmapDecoder (stream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
         var bmp = decoder.Frames[0];
         
         using (var bitmap = new MemoryStream ())
            {
            // This step converts a BitmapFrame to a BMP image.
            
            var frame = BitmapFrame.Create (bmp);
            var encoder = new BmpBitmapEncoder ();
            encoder.Frames.Add (frame);
            
            // Save the image to a MemoryStream using the BMP encoder
            
            encoder.Save (bitmap);
            bitmap.Position = 0;
            
            // Return the bitmap as a .Net Framework Image, copied, since an image read from a
            // stream needs that stream for as long as it lives
            
            using (var image = Image.FromStream (bitmap))
               return new Bitmap (image);
            }
         }
      }
   
   public Control LoadHDPhotoViewer (IUrl source)
      {
      var viewer = new HDPhotoViewer ();
      // LoadImage sizes the viewer to the image before it is returned.
      viewer.LoadImage (source);
      return viewer;
      }
      
   public void Convert (IUrl source, IUrl target, PropertyBag props)
      {
      // HasExtensionIn takes a semicolon-separated list, and any other target extension falls
      // through to the exception.
      if (target.HasExtensionIn ("hdp;wdp"))
         {
         ConvertToHDPhoto (source, target, props);
         return;
         }
         
      // LocalizedStrings ids 1 to 3 pair each unsupported case with its default English prefix,
      // and the URL is appended unlocalized.
      throw new NotSupportedException (LocalizedStrings.Get (1, "Unsupported .Net 3 Conversion target: ") + target.ToString ());
      }

   public Control LoadViewer (IUrl source)
      {
      if (source.HasExtensionIn ("hdp;wdp"))
         {
         return LoadHDPhotoViewer (source);
         }
      
      throw new NotSupportedException (LocalizedStrings.Get (2, "Unsupported .Net 3 Viewer: ") + source.ToString ());
      }

   public Image LoadImage (IUrl source)
      {
      if (source.HasExtensionIn ("hdp;wdp"))
         {
         return LoadHDPhotoAsBitmap (source);
         }
      
      throw new NotSupportedException (LocalizedStrings.Get (3, "Unsupported .Net 3 Image: ") + source.ToString ());
      }
   }
}
