/*
 * Compiles the capture into an HTML page that shows one bitmap with a clickable image map, plus a
 * separate page and bitmap for each shape that carries embedded shapes. Compile1 first fixes every
 * output path with ComputeFilesToGenerate, which also chooses the image format kept in
 * mBitmapExtension. It then renders each popup, and finally the main page, through CompileShapes.
 * Hyperlinks reported while drawing become polygon areas in the map.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using System.Xml;
using System.Drawing;
using TELTATRO.XmlKit;
using TELTATRO.MoviePlayerKit;
using TELTATRO.CssKit;

namespace TELTATRO.CaptureCompilerKit {
  public class HtmlCaptureCompiler : CaptureCompiler {
    public HtmlCaptureCompiler() {
    }

    #region public IUrl BitmapFile --
    public IUrl BitmapFile {
      get { return mBitmapFile; }
      set { mBitmapFile = value; }
    }
    private IUrl mBitmapFile;
    #endregion

    #region public IUrl HtmlFile --
    public IUrl HtmlFile {
      get { return mHtmlFile; }
      set { mHtmlFile = value; }
    }
    private IUrl mHtmlFile;
    #endregion

    #region public override UrlList ComputeFilesToGenerate() --
    /// <summary>
    /// Picks the format from the profile and falls back to png when there is no profile or when the
    /// format is anything other than png, jpg or gif; for example, an export format of "bmp" gives
    /// "png".
    /// </summary>
    public override UrlList ComputeFilesToGenerate() {
      // compute extension
      if (Profile == null) {
        mBitmapExtension = "png";
      } else {
        mBitmapExtension = Profile.ExportFormat;
      }
      if (mBitmapExtension != "png" && mBitmapExtension != "jpg" && mBitmapExtension != "gif") {
        mBitmapExtension = "png";
      }

      mBitmapFile = TargetFolder.AddFile(TargetName, mBitmapExtension);
      mHtmlFile = TargetFolder.AddFile(TargetName, "htm");

      UrlList uls = new UrlList();
      uls.Add(mBitmapFile.ToUrl());
      uls.Add(mHtmlFile.ToUrl());

      // Popups go into a sibling folder named after the target, so TargetName "Intro" gives
      // "Intro_Embedded". Each popup shape gets one bitmap and one page there, named by
      // AquireName.
      foreach (Shape s in Layers.AllNormalShapes) {
        if (s.EmbeddedShapes != null) {
          string name = s.AquireName();
          IUrl folder = TargetFolder.AddFolder(TargetName + "_Embedded");
          IUrl popupImage = folder.AddFile(name, mBitmapExtension);
          IUrl popupHtml = folder.AddFile(name, "htm");
          mEmbeddedBitmapFiles[s] = popupImage;
          mEmbeddedHtmlFiles[s] = popupHtml;
          uls.Add(popupImage.ToUrl());
          uls.Add(popupHtml.ToUrl());
        }
      }

      return uls;
    }

    /// <summary>
    /// Map each popup shape to its output files so that Compile1 can find them later by the same
    /// shape.
    /// </summary>
    Dictionary<Shape, IUrl> mEmbeddedBitmapFiles = new Dictionary<Shape, IUrl>();
    Dictionary<Shape, IUrl> mEmbeddedHtmlFiles = new Dictionary<Shape, IUrl>();
    #endregion

    #region public override void Compile1()
    public override void Compile1() {
      FileSystem.Shared.CreateDirectory(TargetFolder);
      // Must run before the dictionary lookups below and before CompileShapes, which reads the
      // mBitmapExtension value set here.
      ComputeFilesToGenerate();

      // compile popups:
      foreach (Shape s in Layers.AllNormalShapes) {
        if (s.EmbeddedShapes != null) {
          IUrl popupImage = mEmbeddedBitmapFiles[s];
          IUrl popupHtml = mEmbeddedHtmlFiles[s];

          // Links the shape to its popup page, relative to the main page's folder; this is set
          // before the main page is drawn at the end.
          s.AutoHyperlink = popupHtml.ToRelative(mHtmlFile.ToFolder());

          FileSystem.Shared.CreateDirectory(popupImage.ToFolder());
          CompileShapes(s.EmbeddedShapes, popupImage, popupHtml);
        }
      }

      // compile page:
      CompileShapes(Renderer, mBitmapFile, mHtmlFile);
    }
    #endregion

    #region protected void CompileShapes(IDrawContextRenderable renderer, IUrl bitmapFile, IUrl htmlFile)
    protected void CompileShapes(IDrawContextRenderable renderer, IUrl bitmapFile, IUrl htmlFile) {
      // Any previous outputs are removed before they are rewritten.
      FileSystem.Shared.TryDeleteFile(bitmapFile);
      FileSystem.Shared.TryDeleteFile(htmlFile);

      Size size = renderer.DrawingSize;
      XmlDocument doc = XmlDocumentWrapper.CreateEmptyTorbeTraXhtmlTopic(true);
      XmlNode root = doc.DocumentElement;
      XmlNode head = XmlNodeWrapper.LookupChild(root, "head");
      XmlNode title = XmlNodeWrapper.AquireChild(head, "title");
      title.InnerText = Title;

      XmlNode body = XmlNodeWrapper.LookupChild(root, "body");
      CssRulesetItem.SetStyleProperty(body, "padding", "0px");
      CssRulesetItem.SetStyleProperty(body, "margin", "0px");

      XmlNode div = XmlNodeWrapper.AddChild(body, "div");
      XmlNode bitmap = XmlNodeWrapper.AddChild(div, "img");

      // Only the file name is used, which resolves because each bitmap is created in the same
      // folder as its page; usemap points to the map named imagemap below.
      XmlNodeWrapper.SetAttribute(bitmap, "src", bitmapFile.Name);
      XmlNodeWrapper.SetAttribute(bitmap, "usemap", "#imagemap");
      XmlNodeWrapper.SetAttribute(bitmap, "width", size.Width);
      XmlNodeWrapper.SetAttribute(bitmap, "height", size.Height);
      CssRulesetItem.SetStyleProperty(bitmap, "border", "none");

      XmlNode map = XmlNodeWrapper.AddChild(div, "map");
      XmlNodeWrapper.SetAttribute(map, "name", "imagemap");

      using (Bitmap image = new Bitmap(size.Width, size.Height))
      using (Graphics graph = Graphics.FromImage(image)) {
        DrawContext c = new DrawContext(graph);
        c.Printing = true;
        // Each hyperlink drawn becomes a polygon area. Its coordinates are truncated to ints and
        // flattened into one list, so (10.7,20.2),(30,40) gives "10,20,30,40".
        c.OnAddHyperlink += delegate(System.Drawing.PointF[] polygon, IUrl target) {
          XmlNode area = XmlNodeWrapper.AddChild(map, "area");

          XmlNodeWrapper.SetAttribute(area, "href", target.ToString());
          XmlNodeWrapper.SetAttribute(area, "target", target.Target);
          XmlNodeWrapper.SetAttribute(area, "title", target.Title);
          XmlNodeWrapper.SetAttribute(area, "alt", target.OpenAs);
          XmlNodeWrapper.SetAttribute(area, "shape", "polygon");

          StringBuilder sb = new StringBuilder();
          foreach (PointF p in polygon) {
            if (sb.Length != 0) {
              sb.Append(",");
            }
            sb.Append(string.Format("{0},{1}", (int)p.X, (int)p.Y));
          }
          XmlNodeWrapper.SetAttribute(area, "coords", sb.ToString());
        };
        // Drawing fires OnAddHyperlink, so the map is filled during this call, and the document
        // has to be saved after it.
        renderer.DrawInto(c);

        image.Save(bitmapFile.ToFileSystemPath(), ImageShape.GetImageFormat(mBitmapExtension));
        GeneratedFiles.Add(bitmapFile.ToUrl());
      }

      XmlDocumentWrapper.SaveAsXhtml(doc, htmlFile);
      GeneratedFiles.Add(htmlFile.ToUrl());
    }
    #endregion

    private string mBitmapExtension;
  }
}
