/*
 * Base for compilers that turn a loaded capture drawing into output files. Compile(IUrl) prepares
 * the renderer and layers from a source file, then hands off through Compile() to the subclass's
 * Compile1().
 */
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.MoviePlayerKit;
using TELTATRO.XmlKit;
using TELTATRO.XmlConditionsKit;
using TELTATRO.CssKit;
using TELTATRO.CaptureEditorApi;

namespace TELTATRO.CaptureCompilerKit {
  public abstract partial class CaptureCompiler : Controller {
    public CaptureCompiler() {
    }

    #region public void Compile() --
    public void Compile() {
      Compile1();
    }
    #endregion

    #region public void Compile(IUrl url) --
    /// <summary>
    /// A formatter is created only when none is set but a variable source is. The condition applyer
    /// and formatter are given to the renderer before Load runs.
    /// </summary>
    public void Compile(IUrl url) {
      if (mVariableFormatter == null && mVariableSource != null) {
        mVariableFormatter = new VariableFormatter();
        mVariableFormatter.VariableSource = mVariableSource;
      }
      if (TargetName == null) {
        TargetName = url.NameWithoutExtension;
      }
      TorbeTraDrawRenderer r = new TorbeTraDrawRenderer();
      r.ForPrint = true;
      r.ConditionApplyer = mConditionApplyer;
      r.VariableFormatter = mVariableFormatter;
      r.Load(url);
      mRenderer = r;
      mLayers = r.Layers;
      Compile();
    }
    #endregion

    #region public abstract void Compile1() --
    public abstract void Compile1();
    #endregion

    #region public abstract UrlList ComputeFilesToGenerate() --
    public abstract UrlList ComputeFilesToGenerate();
    #endregion
  }
}
