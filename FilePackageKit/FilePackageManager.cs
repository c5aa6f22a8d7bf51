/*
 * Tracks open packages through one shared instance with two tables keyed by path-only URLs: file
 * packages in mPackages and memory packages in mMemoryPackages. The create and open methods get an
 * instance from AllocPackage, initialise it, register it, mark it Global and raise its open count.
 * Reopening a file package that is already registered only raises the count and returns the same
 * object. ClosePackage lowers the count and, once it reaches zero, removes the entry and disposes
 * the package, so each successful open needs a matching close.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using TELTATRO.CoreKit;

namespace TELTATRO.FilePackageKit
{
  /// <summary>
  /// Manager for file packages, which are projects.  Controls things like
  /// open counts.  Returns Package objects if you want to access more of a project
  /// than the FileInfo gives you.
  /// </summary>
  /// <do_not_obfuscate />

  public sealed class FilePackageManager: IFilePackageManager
  {
    #region Shared

    internal static FilePackageManager Shared
    {
      get
      {
        return smShared;
      }
    }

    /// <do_not_obfuscate />

    public static IFilePackageManager GetShared()
    {
      return smShared;
    }

    /// <summary>
    /// A single instance created when the type is initialised; both Shared and GetShared return it.
    /// </summary>
    private readonly static FilePackageManager smShared = new FilePackageManager();
    private readonly Dictionary<IUrl, FilePackage> mPackages = new Dictionary<IUrl, FilePackage>();
    private readonly Dictionary<IUrl, FilePackage> mMemoryPackages = new Dictionary<IUrl, FilePackage>();
    #endregion

    #region Methods

    /// <do_not_obfuscate />

    public IFilePackage CreatePackage (IUrl package)
    {
      package = package.ToPathOnly();
      FilePackage p = AllocPackage(package);
      p.Create(package);
      mPackages[package] = p;
      p.Global = true;
      p.OpenCount += 1;
      return p;
    }

    /// <do_not_obfuscate />

    public FilePackage AllocPackage (IUrl package)
    {
      package = package.ToPathOnly();
      FilePackage p = null;
      // For an epub or epubt path, EpubPackage is loaded by reflection through its parameterless
      // constructor when the assembly file exists; otherwise, and for every other extension, a
      // plain FilePackage is used. For example "book.txt" always gets FilePackage.
      if (package.HasExtensionIn("epub;epubt"))
      {
        IUrl assemblyUrl = new Url("app:TELTATRO.EpubKit.dll");
        if (assemblyUrl.DoesFileExist())
        {
          String typeName = "TELTATRO.EpubKit.EpubPackage";

          p = (FilePackage)Assembly.LoadFrom(assemblyUrl.ToFileSystemPath()).GetType(typeName).GetConstructor(new Type[] { }).Invoke(new object[] { });
        }
      }

      if (p == null)
      {
        p = new FilePackage();
      }

      return p;
    }

    /// <do_not_obfuscate />

    public IFilePackage CreateMemoryPackage (IUrl package)
    {
      package = package.ToPathOnly();
      FilePackage p = AllocPackage(package);
      p.CreateMemory(package);
      // The key is p.SourceUrl as set by CreateMemory, not the path passed in; on a repeat the new
      // package is disposed before throwing.
      if (mMemoryPackages.ContainsKey(p.SourceUrl))
      {
        p.Dispose();
        throw new Exception(String.Format(S.Get(1, "Memory Package already open: {0}"), p.SourceUrl.ToString()));
      }

      mMemoryPackages[p.SourceUrl] = p;
      p.Global = true;
      p.OpenCount += 1;
      return p;
    }

    /// <do_not_obfuscate />

    public void OpenMemoryPackage (IFilePackage p)
    {
      // The cast admits only FilePackage instances; unlike CreateMemoryPackage, a repeat here
      // throws without disposing p.
      FilePackage pk = (FilePackage)p;
      if (mMemoryPackages.ContainsKey(pk.SourceUrl))
      {
        throw new Exception(String.Format(S.Get(1, "Memory Package already open: {0}"), pk.SourceUrl.ToString()));
      }

      mMemoryPackages[pk.SourceUrl] = pk;
      pk.Global = true;
      pk.OpenCount += 1;
    }

    /// <do_not_obfuscate />

    public IFilePackage OpenPackage (IUrl package)
    {
      package = package.ToPathOnly();
      // A read-only location opens with read access shared for reading; otherwise it opens
      // read-write with FileShare.None.
      if (FileSystem.Shared.IsReadOnly(package))
      {
        return OpenPackage(package, FileAccess.Read, FileShare.Read);
      }

      return OpenPackage(package, FileAccess.ReadWrite, FileShare.None);
    }

    /// <do_not_obfuscate />

    public IFilePackage OpenPackage (IUrl package, FileAccess access, FileShare share)
    {
      package = package.ToPathOnly();
      FilePackage p;
      // A registered package is returned with its count raised, and the access and share arguments
      // are ignored.
      if (mPackages.TryGetValue(package, out p))
      {
        p.OpenCount += 1;
        return p;
      }

      p = AllocPackage(package);
      p.Load(package, access, share);
      mPackages[package] = p;
      p.Global = true;
      p.OpenCount += 1;
      return p;
    }

    /// <do_not_obfuscate />

    public IFilePackage GetPackage (IUrl package)
    {
      package = package.ToPathOnly();
      FilePackage p;
      if (mPackages.TryGetValue(package, out p))
      {
        return p;
      }

      // Looks only in the file table and leaves the open count unchanged, so memory packages are
      // not found here.
      return null;
    }

    /// <do_not_obfuscate />

    public void ClosePackage (FilePackage package)
    {
      package.OpenCount -= 1;
      // A package opened twice has count 2: the first close leaves 1 and returns; the second
      // reaches 0 and removes and disposes it.
      if (package.OpenCount > 0)
      {
        return;
      }

      package.Global = false;
      // The same SourceUrl could be a key in both tables, so the memory entry is taken only when
      // it holds this package.
      if (mMemoryPackages.ContainsKey(package.SourceUrl) && mMemoryPackages[package.SourceUrl] == package)
      {
        mMemoryPackages.Remove(package.SourceUrl);
      }
      else if (mPackages.ContainsKey(package.SourceUrl))
      {
        mPackages.Remove(package.SourceUrl);
      }
      else
      {
        // Reached when neither table holds the package; its count has already been lowered and it
        // is not disposed.
        throw new Exception(S.Get(44, "Close Package: Missing Package"));
      }

      package.Dispose();
    }

    /// <do_not_obfuscate />

    public void ClosePackage (IUrl package)
    {
      package = package.ToPathOnly();
      FilePackage p;
      // The file table is searched first, then the memory table.
      if (!mPackages.TryGetValue(package, out p) && !mMemoryPackages.TryGetValue(package, out p))
      {

        throw new ArgumentException(S.Get(3, "Package not open: ") + package.ToFileSystemPath());
      }

      ClosePackage(p);
    }
    #endregion
  }
}
