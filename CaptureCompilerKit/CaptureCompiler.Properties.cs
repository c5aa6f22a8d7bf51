/*
 * Holds the settings and inputs a capture compiler works from, as plain get/set properties over
 * private fields. Callers set the target folder, name, title, profile and helpers before
 * compiling. Compile(IUrl) fills Renderer and Layers from the loaded file, and may also fill
 * VariableFormatter and TargetName. Subclasses read these while writing output and record each
 * written file in GeneratedFiles.
 */
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.MoviePlayerKit;
using TELTATRO.XmlKit;
using TELTATRO.XmlConditionsKit;
using TELTATRO.CssKit;
using TELTATRO.CaptureEditorApi;

namespace TELTATRO.CaptureCompilerKit {
  public partial class CaptureCompiler {
    #region public UrlList GeneratedFiles --
    /// <summary>
    /// Starts empty and is only ever appended to in the shown code: the HTML compiler adds each
    /// bitmap and page right after writing it.
    /// </summary>
    public UrlList GeneratedFiles {
      get { return mGeneratedFiles; }
    }
    private UrlList mGeneratedFiles = new UrlList();
    #endregion

    #region public string Medium --
    public string Medium {
      get { return mMedium; }
      set { mMedium = value; }
    }
    private string mMedium;
    #endregion

    #region public ConditionApplyer ConditionApplyer --
    public ConditionApplyer ConditionApplyer {
      get { return mConditionApplyer; }
      set { mConditionApplyer = value; }
    }
    private ConditionApplyer mConditionApplyer;
    #endregion

    #region public VariableFormatter VariableFormatter --
    public VariableFormatter VariableFormatter {
      get { return mVariableFormatter; }
      set { mVariableFormatter = value; }
    }
    private VariableFormatter mVariableFormatter;
    #endregion

    #region public IVariableSource VariableSource --
    public IVariableSource VariableSource {
      get { return mVariableSource; }
      set { mVariableSource = value; }
    }
    private IVariableSource mVariableSource;
    #endregion

    #region public LayerCollection Layers --
    public LayerCollection Layers {
      get { return mLayers; }
      set { mLayers = value; }
    }
    private LayerCollection mLayers;
    #endregion

    #region public IDrawContextRenderable Renderer --
    public IDrawContextRenderable Renderer {
      get { return mRenderer; }
      set { mRenderer = value; }
    }
    private IDrawContextRenderable mRenderer;
    #endregion

    #region public ProfileFile Profile --
    /// <summary>
    /// May stay null, in which case the HTML compiler writes PNG images.
    /// </summary>
    public ProfileFile Profile {
      get { return mProfile; }
      set { mProfile = value; }
    }
    private ProfileFile mProfile;
    #endregion

    #region public string Title --
    public string Title {
      get { return mTitle; }
      set { mTitle = value; }
    }
    private string mTitle;
    #endregion

    #region public string TargetName --
    /// <summary>
    /// Base name for output files; if it is null, Compile(IUrl) takes it from the source file name.
    /// </summary>
    public string TargetName {
      get { return mTargetName; }
      set { mTargetName = value; }
    }
    private string mTargetName;
    #endregion

    #region public IUrl TargetFolder --
    /// <summary>
    /// Must be set before compiling, because the HTML compiler creates this folder and places all
    /// of its output under it.
    /// </summary>
    public IUrl TargetFolder {
      get { return mTargetFolder; }
      set { mTargetFolder = value; }
    }
    private IUrl mTargetFolder;
    #endregion
  }
}
