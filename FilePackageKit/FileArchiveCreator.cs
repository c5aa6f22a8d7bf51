using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.FilePackageKit
{
  /// <summary>
  /// Creates a file archive from a project at the given path, showing a
  /// progress dialog.  This file archive can later be extracted by the
  /// FilePackageUnpacker class.
  /// </summary>
  /// <do_not_obfuscate />

  public class FileArchiveCreator: Controller, IFileArchiveCreator
  {
    /// <summary>
    /// See <see cref="Controller.Controller()"/>.
    /// </summary>

    public FileArchiveCreator ()
    {}

    /// <summary>
    /// Create a file archive based on the given package.  Url specifies the name
    /// of the archive.  Shows a progress dialog (so don't run this in batch mode).
    /// </summary>

    public bool RunDialog (
      Editor e,
      IUrl url)
    {
      using (SaveToFileArchiveProgressDialog d = new SaveToFileArchiveProgressDialog())
      {
        d.Editor = e;
        d.Package = url;

        // Any dialog result other than Cancel counts as success, so only an explicit cancel makes
        // this return false.
        return d.Run(e) != DialogResult.Cancel;
      }
    }
  }
}
