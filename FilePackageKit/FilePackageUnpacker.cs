/*
 * Unpacks a package archive into a target folder and then applies copy and move maps. RunDialog
 * shows UnpackDialog with this instance attached and, when it is not cancelled, copies and then
 * moves the files listed in CopyFiles and MoveFiles, and can open the resulting file. Run loads
 * the archive at SourceUrl read-only, unpacks it to TargetUrl while reporting two progress steps
 * through ExecContext, and closes it. Both maps hold source and target paths that are resolved
 * against TargetUrl.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using System.Collections.Generic;

namespace TELTATRO.FilePackageKit
{
  /// <summary>
  /// Creates a project from a project archive.  See comments on <see
  /// cref="FileArchiveCreator"/>.  The archive contains a TorbeTraFilePackage.xml
  /// file that this class reads to determine how the project should be set up.
  /// This can be new files that are copied and moved.  The package created by
  /// this class should correspond to the project archiving process.
  /// </summary>
  /// <do_not_obfuscate />

  public class FilePackageUnpacker: Controller, IFilePackageUnpacker
  {
    #region Global State

    /// <summary>
    /// Default pattern for project files; it is only stored and exposed through ProjectPattern.
    /// </summary>
    private String mProjectPattern = "*.flprj";

    /// <summary>
    /// See <see cref="Controller.Controller()"/>.
    /// </summary>

    public FilePackageUnpacker ()
    {}

    #endregion

    #region IFileUnpacker Methods

    /// <do_not_obfuscate />

    public bool RunDialog(Editor e)
    {
      using (UnpackDialog d = new UnpackDialog())
      {
        d.FilePackageUnpacker = this;
        if (d.Run(e) == DialogResult.Cancel)
        {
          return false;
        }

        // Copies run before moves, so a source listed in both maps is copied first and then moved;
        // the other order would leave the copy with no source.
        PostProcessFiles(mCopyFiles, true);
        PostProcessFiles(mMoveFiles, false);

        if (d.OpenProject)
        {
          IUrl url = d.ResultFile;
          e.RootEditor.OpenContainedEditor(url, true);
        }

      }

      return true;
    }
    #endregion

    #region Post Processing

    /// <do_not_obfuscate />

    protected void PostProcessFiles (Dictionary<IUrl, IUrl> files, bool copying)
    {
      // An entry is skipped when its source is missing or its target already exists, so no
      // existing file is overwritten; the target's folder is created before the copy or move.
      IUrl folder = TargetUrl;
      foreach (KeyValuePair<IUrl, IUrl> kv in files)
      {
        IUrl sourceFile = new Url(folder, kv.Key);
        IUrl targetFile = new Url(folder, kv.Value);
        if (sourceFile.DoesFileExist() && !targetFile.DoesFileExist())
        {
          FileSystem.Shared.CreateDirectory(targetFile.ToFolder());
          if (copying)
          {
            FileSystem.Shared.CopyFile(sourceFile, targetFile);
          }
          else
          {
            FileSystem.Shared.MoveFile(sourceFile, targetFile);
          }
        }
      }
    }
    #endregion

    #region Execution

    /// <do_not_obfuscate />

    public void Run ()
    {
      mPackage = new FilePackage();
      mPackage.ExecContext = ExecContext;
      // Progress runs from 0 to 2: one step after the load and one after the unpack.
      ExecContext.SetProgress(0, 2);
      ExecContext.LogStandard(S.Get(4, "Opening package..."));
      mPackage.LoadReadOnly(mSourceUrl);
      ExecContext.IncProgress(1);
      try
      {
        mPackage.Unpack(mTargetUrl);
      }
      catch
      {
        // The archive is released when unpacking fails too.
        mPackage.Close();
        throw;
      }
      ExecContext.IncProgress(1);
      // Closed on the success path as well; the catch above closes it on failure before
      // rethrowing.
      mPackage.Close();
      ExecContext.LogStandard(S.Get(5, "Done"));
    }
    #endregion

    #region Global Accessors

    /// <do_not_obfuscate />

    public IUrl BaseUrl
    {
      get
      {
        if (mSourceUrl == null)
        {
          return null;
        }

        return mSourceUrl.ToFolder();
      }
    }

    /// <do_not_obfuscate />

    public FilePackage FilePackage
    {
      get
      {
        // Only this property reads or writes mFilePackage; Package is the instance Run creates.
        return mFilePackage;
      }
      set
      {
        mFilePackage = value;
      }
    }

    /// <do_not_obfuscate />

    public FilePackage Package
    {
      get
      {
        // Null before Run, and after Run it refers to a package that has already been closed.
        return mPackage;
      }
    }

    /// <do_not_obfuscate />

    public IUrl SourceUrl
    {
      get
      {
        return mSourceUrl;
      }
      set
      {
        mSourceUrl = value;
      }
    }

    /// <do_not_obfuscate />

    public IUrl TargetUrl
    {
      get
      {
        return mTargetUrl;
      }
      set
      {
        mTargetUrl = value;
      }
    }

    /// <do_not_obfuscate />

    public String ProjectPattern
    {
      get
      {
        return mProjectPattern;
      }
      set
      {
        mProjectPattern = value;
      }
    }

    /// <do_not_obfuscate />

    public Dictionary<IUrl, IUrl> CopyFiles
    {
      get
      {
        // The live dictionaries are returned; RunDialog processes them but never clears them, so
        // entries are processed again on a later run.
        return mCopyFiles;
      }
    }

    /// <do_not_obfuscate />

    public Dictionary<IUrl, IUrl> MoveFiles
    {
      get
      {
        return mMoveFiles;
      }
    }

    internal IUrl    mSourceUrl;
    internal IUrl    mTargetUrl;
    internal FilePackage mFilePackage;
    private FilePackage mPackage;
    private readonly Dictionary<IUrl, IUrl> mCopyFiles = new Dictionary<IUrl, IUrl>();
    private readonly Dictionary<IUrl, IUrl> mMoveFiles = new Dictionary<IUrl, IUrl>();
    #endregion
  }
}
