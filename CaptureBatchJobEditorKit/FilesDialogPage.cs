/*
 * Scans a source folder for images, shows which capture profile each one would get, renders the
 * results into temporary files, then copies the checked results to their targets. The Scan button
 * runs a worker that fills mFiles, and LoadFiles builds one row per file, with the source Url on
 * row.Tag and the target Url on the NewFile cell's Tag. Apply runs ApplyFilesInThread on the
 * dialog's background thread. That method records each rendered temp image, or the exception it
 * hit, on the source Url's Tag. LoadGeneratedFiles then moves a successful result onto the Save
 * cell. Save copies each checked temp image and its property file to the row's target. Every
 * setting is read again from the root dialog's property bag each time it is used.
 */
using System;
using System.Windows.Forms;
using TELTATRO.CoreKit;
using TELTATRO.XmlKit;
using TELTATRO.AppKit;
using TELTATRO.CaptureEditorApi;
using System.Xml;
using TELTATRO.MoviePlayerKit;
using System.Drawing;

namespace TELTATRO.CaptureBatchJobEditorKit
{
	public partial class FilesDialogPage : TELTATRO.AppKit.Dialog
	{
		/// <summary>
		/// Null when the attribute is absent, which selects the mode that re-applies the profile
		/// already recorded in each image's property file.
		/// </summary>
		string ProfileSetting{ get{ return RootDialog.GetStringFromPropertyBag("attribute_Profile", null); }}
		bool ReapplyExistingProfiles{ get{ return this.ProfileSetting == null; }}
		/// <summary>
		/// Skips when a setting is present but is "none" in any letter case, or names a file that
		/// does not exist; an absent setting never skips, because that is the re-apply mode.
		/// </summary>
		bool SkipProfileApplication{ get{ return (!this.ReapplyExistingProfiles && (this.ProfileSetting.Equals("none", StringComparison.InvariantCultureIgnoreCase) || !(new Url(this.ProfileSetting).DoesFileExist()))); }}
		/// <summary>
		/// Non-null only when the setting names a profile file that exists.
		/// </summary>
		IUrl NewProfileToApply{ get{ return !this.SkipProfileApplication && !ReapplyExistingProfiles ? new Url(ProfileSetting) : null; }}
		/// <summary>
		/// An empty or absent folder yields null, so callers fall back to the profile's own output
		/// folder through the ?? operator.
		/// </summary>
		IUrl OutputFolder{ get{ string folder = RootDialog.GetStringFromPropertyBag("attribute_OutputFolder",null); return string.IsNullOrEmpty(folder) ? null : new Url(folder); }}
		IUrl SourceFolder{ get{ return new TELTATRO.CoreKit.Url(RootDialog.GetStringFromPropertyBag("attribute_Folder","")); }}
		string ScanPattern{ 
			get{ 
				string rawList = RootDialog.GetStringFromPropertyBag("attribute_IncludePattern",null);
				// An empty value or the keyword "all-images" becomes a pattern list built from the
				// known image extensions; any other value is passed on unchanged.
				return string.IsNullOrEmpty(rawList) || rawList == "all-images"? TELTATRO.CoreKit.Url.ExtensionListToPatternList(TELTATRO.CoreKit.Url.KnownImageFileExtensions.ToString()) : rawList;
			}
		}
		FileTreeOperation ScanMode{ get{ return RootDialog.GetBoolFromPropertyBag("attribute_Recursive", false) ? FileTreeOperation.Recursive : FileTreeOperation.SingleLevel; }}
		ProfileShapesApplicationMode ApplyMode{ 
			get{ 
				var methodEnumStr = RootDialog.GetStringFromPropertyBag("attribute_ApplyShapesMethod","");
				// The shapes-on-bottom flag is folded into the mode together with the method
				// string.
				var bottomHack = RootDialog.GetBoolFromPropertyBag("attribute_ShapesOnBottom", false);
				return ProfileShapesModeDialogItemList.ToEnum(methodEnumStr, bottomHack);
			}
		}

		/// <summary>
		/// Every temporary image written by GenerateImage. It is emptied, and its files and their
		/// property files deleted, on each Apply, each rescan and on dispose. Its count controls
		/// whether the Save and NewFile columns show and whether Save is enabled.
		/// </summary>
		UrlList mTempFiles = new UrlList();

		public FilesDialogPage()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				ClearTempFiles();
			base.Dispose( disposing );
		}

		void ClearTempFiles()
		{
			foreach( IUrl url in mTempFiles )
			{
				// The property file that sits beside each temp image is deleted as well.
				FileSystem.Shared.TryDeleteFile(url);
				IUrl props = FileSystem.Shared.GetFilePropertyFile(url);
				FileSystem.Shared.TryDeleteFile(props);
			}
			mTempFiles.Clear();
		}

		protected override void OnAcceptInput(EventArgs e)
		{
			base.OnAcceptInput (e);
		}

		protected override bool OnControlClicked( Control c )
		{
			if( c == mScan )
			{
				IUrl folder = SourceFolder;
				// A missing folder is only reported; no scan is started.
				if(!folder.DoesDirectoryExist())
				{
					UA.Format("The source folder {0} does not exist", folder.ToUIString());
					UA.ReportException();
				}
				else
				{
					CustomBackgroundWorker worker = new CustomBackgroundWorker(this.ExecContext);
					worker.DoWork += (object s, System.ComponentModel.DoWorkEventArgs e)=>
					{
						FileSystem fileSys = new FileSystem();
						fileSys.ExecContext = this.ExecContext;
						// mFiles is replaced only here; LoadFiles and ApplyFilesInThread both read
						// it.
						this.mFiles = fileSys.CollectFiles(folder, ScanPattern, this.ScanMode);
					};
					worker.RunWorkerCompleted += (object u, System.ComponentModel.RunWorkerCompletedEventArgs e)=>{LoadFiles();};
					StartItemWorker(mTable, worker, true, "Scanning for files...");
				}
				return true;
			}
			else if( c == mApply )
			{
				// Apply uses the dialog's background thread instead of an item worker, so
				// OnDoBackgroundThreadTask does the work and the finished or aborted handlers stop
				// the progress display.
				mStopWorkers.Visible = true;
				StartItemProgress(mTable, "Applying selected profile on the files...");
				StartBackgroundThread();
				return true;
			}
			else if( c == mSave ){
				CustomBackgroundWorker worker = new CustomBackgroundWorker(this.ExecContext);
				// No completion handler is attached, so the table is not reloaded after saving.
				worker.DoWork += (object s, System.ComponentModel.DoWorkEventArgs e)=>{ this.SaveFilesInThread(); };
				StartItemWorker(mTable, worker, true, "Saving files...");
				return true;
			}
			else
				return base.OnControlClicked( c );
		}

		protected override void OnDialogActivated( EventArgs e )
		{
			base.OnDialogActivated( e );
		}

		protected override void OnDialogInit( EventArgs e )
		{
			base.OnDialogInit( e );

			mTable.AllowUserToDeleteRows = false;
			mTable.AllowUserToResizeColumns = false;
			mTable.AllowUserToAddRows = false;
			mTable.AllowUserToResizeRows = false;
			mTable.MultiSelect = true;
			mTable.RowHeadersVisible = false;
			mTable.BackgroundColor=Color.White;
			// Matching the grid colour to the background hides the grid lines.
			mTable.GridColor = mTable.BackgroundColor;
			mTable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			mTable.AddStandardTextColumn("CurrentFile","Image",true);
			mTable.AddStandardTextColumn("CurrentProfile","Current Profile",true).Width=150;
			mTable.AddStandardTextColumn("NewProfile","Profile to Apply",true).Width=150;
			mTable.AddStandardTextColumn("NewFile","New Image",true);
			mTable.AddStandardCheckboxColumn("Save","Save",false);
			mTable.AddFillerColumn();

			WrapInVerticalSplitter(mSourceGroup, mAppliedGroup);
			WrapInHorizontalSplitter(mTable, mBottom);

			mSourceView = new ImageViewerKit.ImagePaneView();
			mSourceView.Dock = DockStyle.Fill;
			mSourceGroup.Controls.Add(mSourceView);

			mAppliedView = new ImageViewerKit.ImagePaneView();
			mAppliedView.Dock = DockStyle.Fill;
			mAppliedGroup.Controls.Add(mAppliedView);
		}

		protected override void OnDialogVisible( EventArgs e )
		{
			base.OnDialogVisible( e );
		}

		protected override void OnSelectedIndexChanged(Control c)
		{
			base.OnSelectedIndexChanged (c);
			// The preview only follows a single selected row. The applied view only opens once
			// LoadGeneratedFiles has put a temp image on the Save cell.
			if(c==mTable)
			if(mTable.SelectedRows.Count==1)
			{
				var row = mTable.SelectedRows[0];
				IUrl src = row.Tag as IUrl;
				mSourceView.Open(src);

				IUrl saveFile = row.Cells["Save"].Tag as IUrl;
				if(saveFile != null)
					mAppliedView.Open(saveFile);
			}
		}

		protected override void OnUpdateUI(Control c)
		{
			base.OnUpdateUI (c);
			// Both columns stay hidden until an Apply has produced at least one temp file.
			mTable.Columns["Save"].Visible = mTempFiles.Count>0;
			mTable.Columns["NewFile"].Visible = mTempFiles.Count>0;
			
			IUrl srcFolder = SourceFolder;
			// All three buttons are disabled while any item worker runs, which keeps a scan, apply
			// or save from overlapping another item worker.
			mScan.Enabled = (srcFolder != null) && !srcFolder.IsEmpty && srcFolder.DoesDirectoryExist() && ItemWorkers.Count==0;
			mApply.Enabled = (mTable.Rows.Count>0) && ItemWorkers.Count==0;
			mSave.Enabled = (mTable.CountCheckedRows("Save")>0) && ItemWorkers.Count==0 && mTempFiles.Count>0;
			mStopWorkers.Visible = BackgroundThread != null || ItemWorkers.Count>0;
		}

		protected override void OnDoBackgroundThreadTask(EventArgs e)
		{
			base.OnDoBackgroundThreadTask (e);
			// Works on the file list from the last scan.
			ApplyFilesInThread(mFiles);
		}

		protected override void OnBackgroundThreadAborted(EventArgs e)
		{
			base.OnBackgroundThreadAborted (e);
			StopItemProgress(mTable);
		}

		protected override void OnBackgroundThreadFinished(EventArgs e)
		{
			base.OnBackgroundThreadFinished (e);
			StopItemProgress(mTable);
			LoadGeneratedFiles();
		}

		/// <summary>
		/// The output extension starts as the source's extension, and a profile may map it to its
		/// export format. ApplyTo changes the overlay node in place, so the property file written
		/// below already contains the applied shapes. The destination is added to mTempFiles before
		/// anything is written, so later cleanup also removes partial output.
		/// </summary>
		void GenerateImage(XmlNode imageOverlay, Url refurl, CaptureEditorApi.ProfileFile profile)
		{
			string outputEx = refurl.Extension;
			if(profile != null)
			{
				outputEx = profile.GetExportFormat(outputEx);
				profile.ApplyTo(imageOverlay, new ProfileApplicationSettings{ShapesMode=ApplyMode});
			}
			Url dest = Url.GenerateTemporary(outputEx);
			mTempFiles.Add(dest);

			XmlDocumentWrapper.Save(imageOverlay.OwnerDocument, FileSystem.Shared.GetFilePropertyFile(dest));
			// The OriginalImage child holds the source image as base64, as built in
			// ApplyFilesInThread.
			using(var origImg = new ImageShape(imageOverlay.AquireChild("OriginalImage")))
			{
				origImg.IsBackground = true;
				origImg.Init();
				using(var renderer = new BitmapPainter(null, refurl, dest, origImg))
				using(Bitmap b = renderer.CreateBitmap())
				{
					origImg.SaveBitmap(b, dest, null);
					// Setting the Tag marks success; LoadGeneratedFiles reads it from the source
					// Url.
					refurl.Tag = dest;
				}
			}
		}

		void ApplyFilesInThread( CoreKit.UrlList urls )
		{
			// Earlier results are deleted first, so the temp list only ever holds this run's
			// output.
			ClearTempFiles();
			CaptureEditorApi.ProfileFile newProfile = null;
			if(NewProfileToApply != null)
			{
				newProfile = new CaptureEditorApi.ProfileFile();
				newProfile.Load(NewProfileToApply);
			}

			int total = urls.Count;
			int counter = 0;
			foreach( Url url in urls )
			{
				// Checking once per file lets STOP abort between files but not in the middle of
				// one.
				ExecContext.ThrowOnAborted();
				// Reports half-steps. With 5 files the first reports 1 of 10 and the last 9 of 10.
				ExecContext.SetProgress(counter++*2+1, total*2);

				try{
					IUrl propsFile = FileSystem.Shared.GetFilePropertyFile(url);
					XmlDocument doc = new XmlDocument();
					// Without a property file, a new document is built that embeds the image
					// bytes, and it is rendered with the new profile, or with none when newProfile
					// is null. A missing image throws, and the exception lands on the Url's Tag.
					if(!propsFile.DoesFileExist())
					{
						if(url.DoesFileExist())
						{
							doc.InnerXml = "<fileProperties/>";
							XmlNode imgSettings = doc.DocumentElement.AquireChild("ImageOverlay");
							var originalImg = imgSettings.AquireChild("OriginalImage");
							byte[] data = FileSystem.Shared.ReadBytesFromDisk(url);
							string base64 = System.Convert.ToBase64String(data);
							originalImg.InnerText = base64;
							GenerateImage(imgSettings, url, newProfile);
						}
						else
							throw new Exception("Profile application can only be performed if (1) a props file exists, or (2) both an image file and a profile file are specified.");
						continue;
					}
					XmlDocumentWrapper.Load(doc, propsFile);
					XmlNode fileNode = doc.DocumentElement.LookupChild("ImageOverlay");
					if(fileNode == null)
						throw new Exception(string.Format("{0}: Image properties file is corrupt.", url.ToFileSystemPath()));

					// Order matters: the skip setting wins, then re-apply mode, which loads the
					// profile named in the file's Profile attribute if that file exists and
					// otherwise renders without a profile, then the newly chosen profile.
					if(this.SkipProfileApplication)
						GenerateImage(fileNode, url, null);
					else if(this.ReapplyExistingProfiles)
					{
						string profile = fileNode.GetAttributeString("Profile", null);
						Url profileUrl = new Url(profile);
						if(profileUrl.DoesFileExist())
						{
							CaptureEditorApi.ProfileFile existing = new CaptureEditorApi.ProfileFile();
							existing.Load(profileUrl);
							GenerateImage(fileNode, url, existing);
						}
						else
							GenerateImage(fileNode, url, null);
					}
					else
						GenerateImage(fileNode, url, newProfile);
				}
				catch(Exception e)
				{
					// Kept on the Url's Tag, where LoadGeneratedFiles shows it in the row.
					url.Tag = e;
				}
			}
		}

		void SaveFilesInThread()
		{
			// These two flags last for the whole save. Once the user ticks "Do this for all
			// conflicts", askForOverwrite goes false and the last answer is reused for every later
			// conflict.
			bool overwriteExistingFiles = false;
			bool askForOverwrite = true;

			int total = mTable.Rows.Count;
			int counter = 0;
			foreach(DataGridViewRow row in mTable.Rows)
			{
				MethodInvoker invoker = null; 
				ExecContext.ThrowOnAborted();
				// Same half-step progress scheme as ApplyFilesInThread, counted over all rows,
				// including unchecked ones.
				ExecContext.SetProgress(counter++*2+1, total*2);

				DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)row.Cells["Save"];
				if(Value.GetBooleanValue(cell.Value))
				{
					// The Save cell's Tag is the temp image from LoadGeneratedFiles and the
					// NewFile cell's Tag is the target from LoadFiles; a row lacking either is
					// passed over.
					IUrl tempFile = row.Cells["Save"].Tag as CoreKit.IUrl;
					if (tempFile != null)
					{
						if (tempFile.DoesFileExist())
						{
							IUrl newFile = row.Cells["NewFile"].Tag as IUrl;
							if (newFile != null)
							{
								// newFileProps is the temp property file to copy from;
								// newFilePropsName is where it goes.
								IUrl newFileProps = FileSystem.Shared.GetFilePropertyFile(tempFile);
								IUrl newFilePropsName = FileSystem.Shared.GetFilePropertyFile(newFile);
								
								IUrl conflict = null;
								// The target image is checked first, so the prompt names it even
								// when its property file also exists.
								if(newFile.DoesFileExist())
									conflict = newFile;
								else if(newFilePropsName.DoesFileExist())
									conflict =newFilePropsName;

								if(conflict != null)
								{
									if(askForOverwrite)
									{
										if(invoker == null)
											invoker = ()=>
											{
												using(var dialog = new CheckBoxYesNoDialog())
												{
													dialog.Caption = "Overwrite existing file?";
													dialog.CheckBoxText = "Do this for all conflicts.";
													dialog.Message = string.Format("The following target file already exists. Overwrite existing file?\n\n{0}", conflict.ToFileSystemPath());
													DialogResult result = dialog.Run(this);
													overwriteExistingFiles = result == DialogResult.Yes;
													askForOverwrite = !dialog.CheckBoxChecked;
												}
											};
										// The prompt must run on the UI thread, so it is posted
										// there and this worker blocks until it closes. Only after
										// that are the flags it set read.
										var wait = this.BeginInvoke(invoker);
										wait.AsyncWaitHandle.WaitOne();
									}
									if(!overwriteExistingFiles)
										continue;
								}

								// The old target is removed and its folder created if needed
								// before copying; the property file goes through the same steps.
								FileSystem.Shared.TryDeleteFile(newFile);
								if(!newFile.ToFolder().DoesDirectoryExist())
									FileSystem.Shared.CreateDirectory(newFile.ToFolder());
								FileSystem.Shared.CopyFile(tempFile, newFile);
								FileSystem.Shared.TryDeleteFile(newFilePropsName);
								if(!newFilePropsName.ToFolder().DoesDirectoryExist())
									FileSystem.Shared.CreateDirectory(newFilePropsName.ToFolder());
								FileSystem.Shared.CopyFile(newFileProps, newFilePropsName);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Rebuilds every row from mFiles. Temp files are cleared because earlier results no longer
		/// match the new rows.
		/// </summary>
		void LoadFiles()
		{
			string noneStr = "(none)";
			mTable.BeginLoad();
			ClearTempFiles();
			mTable.Rows.Clear();
			CaptureEditorApi.ProfileFile newProfile = null;
			if(NewProfileToApply != null)
			{
				newProfile = new CaptureEditorApi.ProfileFile();
				newProfile.Load(NewProfileToApply);
			}
			foreach( Url url in mFiles )
			{
				DataGridViewRow row = AddRow(mTable);
				try{
					row.Tag = url;

					IUrl propsFile = FileSystem.Shared.GetFilePropertyFile(url);

					row.Cells["CurrentFile"].Value = url.ToRelative(SourceFolder).ToString();
					// A file without properties shows "(none)" as its current profile. When a new
					// profile is set, the target is built from the output folder (or the profile's
					// own folder), the file name without extension relative to the source folder,
					// and the profile's export format.
					if(!propsFile.DoesFileExist())
					{
						row.Cells["CurrentProfile"].Value = noneStr;
						if(newProfile != null)
						{
							row.Cells["NewProfile"].Value = NewProfileToApply.NameWithoutExtension;
							IUrl folder = OutputFolder ?? newProfile.GetOutputFolder(url);
							Url newFile = new Url(folder, url.ToRelative(SourceFolder).NameWithoutExtension, newProfile.GetExportFormat(url.Extension));
							row.Cells["NewFile"].Value = newFile.ToFileSystemPath();
							row.Cells["NewFile"].Tag = newFile;
						}
						else
							row.Cells["NewProfile"].Value = noneStr;
						continue;
					}
					
					// When skipping, the file's own path is its target and no profile names are
					// shown.
					if(this.SkipProfileApplication)
					{
						row.Cells["CurrentProfile"].Value = string.Empty;
						row.Cells["NewProfile"].Value = string.Empty;
						row.Cells["NewFile"].Value = url.ToFileSystemPath();
						row.Cells["NewFile"].Tag = url;
						continue;
					}

					XmlDocument doc = new XmlDocument();
					XmlDocumentWrapper.Load(doc, propsFile);
					XmlNode fileNode = doc.DocumentElement.LookupChild("ImageOverlay");
					string oldfile = fileNode==null ? null : fileNode.GetAttributeString("Profile", null);

					Url oldProfile = new Url(oldfile);
					// A referenced profile file that does not exist is marked "(missing)", and no
					// reference at all shows "(none)". Re-apply mode then has no profile, so no
					// target is set for that row.
					if(!oldProfile.DoesFileExist())
					{
						if(!string.IsNullOrEmpty(oldfile))
							row.Cells["CurrentProfile"].Value = oldProfile.NameWithoutExtension + " (missing)";
						else
							row.Cells["CurrentProfile"].Value = noneStr;

						if(this.ReapplyExistingProfiles)
							row.Cells["NewProfile"].Value = noneStr;
						else if(NewProfileToApply != null)
						{
							row.Cells["NewProfile"].Value = NewProfileToApply.NameWithoutExtension;
							IUrl folder = OutputFolder ?? newProfile.GetOutputFolder(url);
							Url newFile = new Url(folder, url.ToRelative(SourceFolder).NameWithoutExtension, newProfile.GetExportFormat(url.Extension));
							row.Cells["NewFile"].Value = newFile.ToFileSystemPath();
							row.Cells["NewFile"].Tag = newFile;
						}

						continue;
					}
					
					IUrl applyProfile = this.NewProfileToApply;
					string hash = fileNode.GetAttributeString("ProfileHash", null);
					string currentSuffix = "";
					string newSuffix = "";
					
					// In re-apply mode the file's old profile is loaded into newProfile, so the
					// target, export format and hash below come from it. Later rows overwrite it
					// in turn.
					if(this.ReapplyExistingProfiles)
					{
						if(newProfile == null)
							newProfile = new CaptureEditorApi.ProfileFile();
						applyProfile = oldProfile;
						newProfile.Load(applyProfile);
					}

					IUrl targetFolder = OutputFolder ?? newProfile.GetOutputFolder(url);
					Url targetFile = new Url(targetFolder, url.ToRelative(SourceFolder).NameWithoutExtension, newProfile.GetExportFormat(url.Extension));
					row.Cells["NewFile"].Value = targetFile.ToFileSystemPath();
					row.Cells["NewFile"].Tag = targetFile;

					// When the profile to apply is the same file as the old one, the stored
					// ProfileHash is compared with the profile's current hash. A difference marks
					// the row stale/updated; a match marks it "(same)" in green. Different
					// profiles get no suffix.
					if(applyProfile.EqualsPlainNoCase(oldProfile))
						if(hash != newProfile.ComputeHash())
						{
							currentSuffix = " (stale)";
							newSuffix = " (updated)";
						}
						else
						{
							currentSuffix = newSuffix = " (same)";
							row.DefaultCellStyle.BackColor = Color.LightGreen;
						}


					row.Cells["CurrentProfile"].Value = oldProfile.NameWithoutExtension + currentSuffix;
					row.Cells["NewProfile"].Value = applyProfile.NameWithoutExtension + newSuffix;
				}
				catch(Exception e)
				{
					// The row stays in the table with the error shown in place of the profile.
					row.Cells["NewProfile"].Value = "Load exception: " + e.Message;
				}
			}
			if(mTable.RowCount<=0)
				mTable.SetEmptyNote("(there are no images in this folder)");
			else
				mTable.ResetEmptyNote();
			mTable.EndLoad();
		}

		/// <summary>
		/// Reads what ApplyFilesInThread left on each source Url's Tag. An existing temp image
		/// checks the Save box and is kept on that cell's Tag; anything else leaves it unchecked,
		/// and an exception replaces the NewProfile text.
		/// </summary>
		void LoadGeneratedFiles()
		{
			mTable.BeginLoad();
			
			foreach(DataGridViewRow row in mTable.Rows)
			{
				IUrl srcFile = row.Tag as Url;
				IUrl saveFile = srcFile.Tag as Url;
				
				if(saveFile != null && saveFile.DoesFileExist())
				{
					row.Cells["Save"].Value = true;
					row.Cells["Save"].Tag=saveFile;
				}
				else
					row.Cells["Save"].Value=false;
				if(srcFile.Tag is Exception)
					row.Cells["NewProfile"].Value = "Apply exception: " + ((Exception)srcFile.Tag).Message;
			}

			mTable.EndLoad();
		}

		protected override void LoadFromPropertyBag( PropertyBag bag )
		{
			base.LoadFromPropertyBag (bag);

		}

		protected override void OnSetPath(PropertyPath path, object val)
		{
			base.OnSetPath (path, val);
		}

		/// <summary>
		/// The page stores nothing extra, because its settings are always read from the root
		/// dialog's property bag.
		/// </summary>
		public override void SaveToPropertyBag( PropertyBag bag )
		{
			base.SaveToPropertyBag( bag );
		}
	}
}
