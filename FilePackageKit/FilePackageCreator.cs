using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

using TELTATRO.CoreKit;
using TELTATRO.AppKit;

namespace TELTATRO.FilePackageKit
{
   /// <summary>
   /// Gathers the files under the source file's folder into one package at TargetUrl, first copying
   /// or moving any files listed in CopyFiles and MoveFiles.
   /// </summary>
   public class FilePackageCreator: Controller, IFilePackageCreator
   {
      private StringList mRootFolders = new StringList();
      public StringList RootFolders
      {
         get => mRootFolders;
         set => mRootFolders = value;
      }

      public StringList RootFiles { get; set; } = new StringList();

      internal IUrl       mSourceUrl;
      public IUrl SourceUrl
      {
         get => mSourceUrl;
         set => mSourceUrl = value;
      }

      internal IUrl mTargetUrl;
      public IUrl TargetUrl
      {
         get => mTargetUrl;
         set => mTargetUrl = value;
      }

      internal IUrl mOriginalUrl;
      public IUrl OriginalUrl
      {
         get => mOriginalUrl;
         set => mOriginalUrl = value;
      }

      private Dictionary<IUrl, IUrl>   mCopyFiles = new Dictionary<IUrl, IUrl>();
      private Dictionary<IUrl, IUrl>   mMoveFiles = new Dictionary<IUrl, IUrl>();

      public Dictionary<IUrl, IUrl> CopyFiles => mCopyFiles;
      public Dictionary<IUrl, IUrl> MoveFiles => mMoveFiles;

      // stuff to support commandline use of filepackage
      internal FilePackage    mFilePackage;
      public FilePackage FilePackage
      {
         get => mFilePackage;
         set => mFilePackage = value;
      }

      private bool mIncludeHiddenFiles;
      public bool IncludeHiddenFiles
      {
         get => mIncludeHiddenFiles;
         set => mIncludeHiddenFiles = value;
      }

      private FilePackage      mPackage;
      public FilePackage Package => mPackage;

      private string          mPackageFileType;
      public  string PackageFileType
      {
         get => mPackageFileType;
         set => mPackageFileType = value;
      }

      private string          mPackageExtension;
      public  string PackageExtension
      {
         get => mPackageExtension;
         set => mPackageExtension = value;
      }

      private string mExcludeFilesPattern;
      public  string ExcludeFilesPattern 
      {
         get => mExcludeFilesPattern;
         set => mExcludeFilesPattern = value;
      }

      /// <summary>
      /// The folder holding the source file; all root folders, root files and copy or move paths
      /// are relative to it, and it is null when no source is set.
      /// </summary>
      public IUrl BaseUrl
      {
         get => mSourceUrl == null ? null : mSourceUrl.ToFolder();
      }

#region Constructor

      public FilePackageCreator()
      {
      }

#endregion

      // This executes the dialog that asks for the folder/name to save the package to
      public bool RunDialog(Control refw)
      {
         using(CreatePackageDialog dialog = new CreatePackageDialog())
         {
            dialog.FilePackageCreator = this;   // setting this property causes PreProcessFiles to happen, so need to set this first
            PreProcessFiles(mCopyFiles, true);
            PreProcessFiles(mMoveFiles, false);
            return dialog.Run(refw) != DialogResult.Cancel;
         }
      }

      /// <summary>
      /// Keys and values are both resolved against the source file's folder, so entries are
      /// relative paths.
      /// </summary>
      protected void PreProcessFiles(Dictionary<IUrl, IUrl> files, bool copying)
      {
         foreach (KeyValuePair<IUrl,IUrl> pair in files)
         {
            IUrl baseUrl = SourceUrl.ToFolder();
            IUrl s = new Url(baseUrl, pair.Key);
            IUrl t = new Url(baseUrl, pair.Value);

            // A copy or move happens only when the source exists and the target does not, so an
            // existing target is never overwritten and running this twice does nothing more.
            if (s.DoesFileExist() && !t.DoesFileExist())
            {
               // The target's folder is created first so the copy or move has somewhere to land.
               FileSystem.Shared.CreateDirectory(t.ToFolder());
               if (copying)
               {
                  FileSystem.Shared.CopyFile(s, t);
               }
               else
               {
                  FileSystem.Shared.MoveFile(s, t);
               }
            }
         }
      }

      // This executes a dialog that reports progress of the package creation.  It actually does create a package, a temporary one
      public IUrl CreateTemporaryPackage(Control refw)
      {
         IUrl tempUrl = Url.GenerateTemporary(PackageExtension);
         mTargetUrl = tempUrl;

         // update the temporary package name in an attempt to see if it is usable; if it is usable we
         // can keep it and we'll have the same name, which is helpful for AOP1
         Url namedTempUrl = tempUrl.ToUrl();
         // The temporary name takes the source file's name when no file by that name exists there
         // yet; otherwise the generated temporary name is kept.
         namedTempUrl.SetFileName(mSourceUrl.GetFileName()); //#YB-824
         if (!namedTempUrl.DoesFileExist())
         {
            mTargetUrl = namedTempUrl;
         }

         using(CreatePackageProgressDialog dialog = new CreatePackageProgressDialog())
         {
            dialog.FilePackageCreator = this;
            if (dialog.Run(refw) == DialogResult.Cancel)
            {
               return null;
            }

            return mTargetUrl;
         }
      }

      // this version is called by build configurations, which specify explictly where to create the package
      // It executes the dialog that reports progress of the package creation.  
      public bool CreatePackage(IUrl targetUrl, Control refw)
      {
         mTargetUrl = targetUrl;

         // The background dialog is shown only when there is something to copy or move.
         if ((mCopyFiles != null && mCopyFiles.Count > 0) || (mMoveFiles != null && mMoveFiles.Count > 0))
         {
            using(ThreadProgressDialog dialog = new ThreadProgressDialog())
            {
               dialog.InitLocalizedStrings();
               dialog.Text = S.Get(49, "Processing Files...");
               dialog.DelayVisibility = true;
               dialog.BackgroundJob += (object sender, EventArgs e) =>
                                         {
                                           PreProcessFiles(mCopyFiles, true);
                                           PreProcessFiles(mMoveFiles, false);
                                         };

               // Anything other than OK, including a failed background job, stops before the
               // package is built.
               if (dialog.Run(refw) != DialogResult.OK)
               {
                  return false;
               }
            }
         }

         using(CreatePackageProgressDialog dialog = new CreatePackageProgressDialog())
         {
            dialog.FilePackageCreator = this;
            return dialog.Run(refw) != DialogResult.Cancel;
         }
      }

      // this version is called by commandline, which does not have a UI
      // It creates the package in targetUrl
      public bool CreatePackage(IUrl targetUrl, ExecContext exec)
      {
         mTargetUrl = targetUrl;

         if ((mCopyFiles != null && mCopyFiles.Count > 0) || (mMoveFiles != null && mMoveFiles.Count > 0))
         {
            PreProcessFiles(mCopyFiles, true);
            PreProcessFiles(mMoveFiles, false);
         }

         // Any exception from Run, including an abort, is stored on the exec context and reported
         // as false rather than thrown; the unfinished package is closed and its file removed.
         try
         {
            ExecContext = exec;
            this.Run();
            return true; //Success - No exceptions or aborting in during Run().
         }
         catch (Exception e)
         {
            if (mPackage != null)
            {
               mPackage.Close();
               FileSystem.Shared.TryDeleteFile(mTargetUrl);
            }
            if (ExecContext != null)
            {
                ExecContext.LastException = e;
            }
            return false;
         }
      }

#region ExecContext Handling
      public void Run()
      {
         mPackage = new FilePackage();

         // we need to do this prior to creating the package so we can tell whether the
         // PackageManager handling the package will be able to see it later
         mPackage.ReferenceFolder = BaseUrl;
         mPackage.Create(mTargetUrl);

         UrlList rootFolders = new UrlList();

         FileSystem fs = new FileSystem();
         // Both exclusion filters apply to every folder and file collected below.
         fs.SetExcludeFilter("*.scc");
         fs.SetExcludeFilter2(mExcludeFilesPattern);
         fs.ExecContext = this.ExecContext;

         // With no root folders named, every immediate subfolder of the base folder is packaged.
         if (mRootFolders.Count == 0)
         {
            rootFolders = fs.CollectFolders(BaseUrl, "*", FileTreeOperation.NoRecurse);

            // ARP packages have files in the root folder.  For Studio and StudioPx data
            // we don't want the project file to go in the package.
            if (PackageExtension == "arp")
            {
               // The base folder is collected recursively, so it stands alone: its subfolders'
               // files would otherwise go in twice.
               rootFolders.Clear();
               rootFolders.Add(BaseUrl);
            }
         }
         else
         {
            foreach(string rootFolder in mRootFolders)
            {
               // Named root folders are resolved relative to BaseUrl, the folder holding the
               // source file.
               rootFolders.Add(BaseUrl.AddFolder(rootFolder).ToUrl());
            }
         }

         // Total steps: one per root folder, one per root file, plus one for closing the package,
         // matching the IncProgress calls below.
         ExecContext.SetProgress(0, rootFolders.Count+1+RootFiles.Count);

         int index = 0;
         foreach(Url rootUrl in rootFolders)
         {
            // Checked once per root folder, so an abort takes effect only between folders, never
            // partway through one folder's files.
            ExecContext.ThrowOnAborted();

            ExecContext.LogStandard(S.Get(45, "Collecting files in {0}..."), rootUrl.Name);
            UrlList urls = fs.CollectFiles(rootUrl, "*", FileTreeOperation.RecurseNormalSearch, HiddenAttributeOperation.Reset);

            // Only the first root folder's pass adds the source file itself, so it goes into the
            // package once; ARP packages skip it because the base folder is already among the
            // roots.
            if (index == 0 && PackageExtension != "arp")
            {
               urls.Add(SourceUrl.ToUrl());
            }
            index++;

            ExecContext.SetProgress2(0, urls.Count);
            foreach(Url url in urls)
            {
               if (mIncludeHiddenFiles || !fs.IsHidden(url))
               {
                  ExecContext.LogStandard(S.Get(46, "Packaging {0}..."), url.Name);
                  mPackage.AddFile(url);
                  // Hidden files that are skipped do not advance the inner progress, so it can
                  // stop short of urls.Count.
                  ExecContext.IncProgress2(1);
               }
            }
            
            ExecContext.IncProgress(1);
         }

         // Without root folders the source file is added here.
         if (index == 0 && PackageExtension != "arp")
         {
            mPackage.AddFile(SourceUrl);
         }

         // Root files that do not exist are skipped silently, but each still advances progress so
         // the total stays consistent.
         foreach(string file in this.RootFiles)
         {
            IUrl url = BaseUrl.AddFile(file);
            if (fs.DoesFileExist(url))
            {
               if (mIncludeHiddenFiles || !fs.IsHidden(url, false))
               {
                  ExecContext.LogStandard(S.Get(46, "Packaging {0}..."), url.Name);
                  mPackage.AddFile(url);
               }
            }

            ExecContext.IncProgress(1);
         }

         ExecContext.LogStandard(S.Get(47, "Closing package {0}..."), mTargetUrl.Name);
         mPackage.Close();
         ExecContext.IncProgress(1);
      }

#endregion
   }
}
