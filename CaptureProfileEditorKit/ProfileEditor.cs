/*
 * Edits capture profile files (.capro) in a properties-dialog editor and adds commands to open,
 * create, copy and delete profiles. Init picks the profile to show first. Open1 records each
 * opened profile and builds mTempShape over the loaded document; most property reads and writes
 * then go through that shape. The Title property is the exception: setting it renames CurrentUrl,
 * and Save then deletes the file at the old location. After such a rename, mProfileListChanged and
 * the lazily loaded OpenedProfiles list make the open-profile dropdown rebuild its items.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using TELTATRO.AppKit;
using TELTATRO.CaptureEditorApi;
using TELTATRO.CoreKit;
using TELTATRO.CaptureEditorKit;
using TELTATRO.XmlConditionsKit;


namespace TELTATRO.CaptureProfileEditorKit
{
	public class ProfileEditor : PropertiesEditor
	{
		/// <summary>
		/// Filled on first use by OpenedProfiles and set back to null when the list must be
		/// reloaded.
		/// </summary>
		private UrlList
		mOpenedProfiles;
		/// <summary>
		/// Built in Open1 over the document's root element; TryGetProperty and SetProperty delegate
		/// to it, so a profile must be open before properties are used.
		/// </summary>
		private	FileEditorImageShape
		mTempShape;
		/// <summary>
		/// Set by Save after a rename and cleared by the open-profile command's update pass, which
		/// then rebuilds its item list.
		/// </summary>
		private	bool
		mProfileListChanged;

		public ProfileEditor ()
		{
			HelpSystemCSHID	= "Profiles_Editor";
		}


		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
		}


		public				override void				Init ()
		{
			base.Init ();
			TryInstallUserProfile ();
			// A profile is chosen only when no start-up URL was given: the current profile if its
			// file exists, otherwise the user profile.
			if (StartUpUrl==null)
			{
				IUrl	current;
				current	= GetCurrentProfile ();
				if (current==null || !current.DoesFileExist ())
				{
					current	= GetUserProfile ();
				}
				StartUpUrl	= current;
			}

		}


		protected	override	void				InitEmbeddedCapabilities ()
		{
			base.InitEmbeddedCapabilities ();
		}


		protected override void InitOpenFileDialog (OpenFileDialog dlg)
		{
			dlg.Filter			 = "";
			dlg.Filter			+= "Capture Profile files (*.capro)|*.capro";
			dlg.Filter			+= "|All files (*.*)|*.*";
			dlg.FilterIndex		 = 1;
			dlg.RestoreDirectory = true;
		}


		protected					override void				Open1 (IUrl url)
		{
			// The profile goes into the recent-file list here only when CanOpenFiles is false.
			if (!CanOpenFiles)
			{
				AddRecentFile (url);
			}
			OpenedProfiles.AddUnique (url.ToUrl ());
			base.Open1 (url);
			// The shape is rebuilt after base.Open1 has loaded mDocument, so property access
			// targets the newly opened profile.
			mTempShape	= new FileEditorImageShape ((XmlNode)mDocument.DocumentElement);
		}


		protected override void LoadPropertyPages ()
		{
			StartupPage				= "Basic";
			BasicOutputConfigDialogPage
									dlg1;
			dlg1					= new BasicOutputConfigDialogPage ();
			dlg1.HelpSystemCSHID	= "New_Profile_Dialog";
			dlg1.TitleLabelText		= "Profile Name";
			dlg1.Description.Text	= "Enter a file name to be applied to images saved using this profile. The first image will be saved with that name. Subsequent images will also be saved with that name, along with a unique number (e.g., filename1, filename2, filename3). You can add {n} to the file name to specify exactly where the auto-number should be inserted (e.g., if you enter \"{n}filename,\" the images will be saved as 1filename, 2filename, 3filename, and so on).";
			PropertiesDialog.AddPage (dlg1, "Basic");

			ImageDialogPage
									dlg2;
			dlg2					= new ImageDialogPage ();
			dlg2.SourceImage		= CaptureProfileInterchange.GetPreviewImage ();
			PropertiesDialog.AddPage (dlg2);

			PropertiesDialog.AddPage (new EdgeEffectsDialogPage ());
			PropertiesDialog.AddPage (new ProfileShapesDialogPage ());
			PropertiesDialog.AddPage (new DrawingDialogPage ());
			PropertiesDialog.AddPage (new ShadowDialogPage ());
			PropertiesDialog.AddPage (new ImageFormatProfileDialogPage (false), "Format");
			PropertiesDialog.AddPage (new ImageFormatProfileDialogPage (true), null, "Flare Print");
			PropertiesDialog.AddPage (new VariablesDialogPage ());
			PropertiesDialog.AddPage (new ConditionsDialogPage ());
			PropertiesDialog.AddPage (new ConditionalExpressionDialogPage ("File"));
			PropertiesDialog.TabSheet.TabWidth	= 100;
		}



		protected override void InitSaveFileDialog (SaveFileDialog dlg)
		{
			dlg.Filter			 = "";
			Dialog.AddFilterExtensionList (dlg, "Capture Profile files", "capro");
			Dialog.AddFilterAll (dlg);
			dlg.FilterIndex		 = 1;
			dlg.RestoreDirectory = true;
		}


		public override bool Save ()
		{
			bool	result;
			result	= base.Save ();
			// A changed Title makes CurrentUrl differ from CurrentOriginalUrl; after a successful
			// save the old file is deleted, so the rename acts as a move. For example, renaming
			// Web to Print saves Print.capro, deletes Web.capro, and flags the dropdown for
			// rebuild.
			if (result && !Equals (CurrentOriginalUrl, CurrentUrl))
			{
				FileSystem.Shared.DeleteFile (CurrentOriginalUrl);
				CurrentOriginalUrl	= CurrentUrl;
				mProfileListChanged	= true;
			}
			return result;
		}


		protected override void BuildDebugMenuItems (ToolStripMenuItem menu)
		{
			base.BuildDebugMenuItems (menu);
			Command.AddSeparatorTo (menu);
		}


		protected override void BuildViewMenuItems (ToolStripMenuItem menu)
		{
			base.BuildViewMenuItems (menu);
			Command.AddSeparatorTo (menu);
		}

		#region IPropertyTarget Members

		public override	object	TryGetProperty (PropertyPath path, object defValue)
		{
			// The Title is not read from the document; it is the current file name without its
			// extension.
			if ((path.TryGetAt (0)=="attribute") &&
				(path.TryGetAt (1)=="Title")
			   )
			{
				return CurrentUrl.NameWithoutExtension;
			}
			else
			{
				return mTempShape.TryGetProperty (path, defValue);
			}
		}


		public override	void	SetProperty (PropertyPath path, object value)
		{
			if ((path.TryGetAt (0)=="attribute") &&
				(path.TryGetAt (1)=="Title")
			   )
			{
				string	title;
				title	= value as string;
				// Only the file name changes; the folder and extension are kept, and nothing is
				// written until Save.
				if (title!=CurrentUrl.NameWithoutExtension)
				{
					CurrentUrl	= new Url (CurrentUrl.ToFolder (), title, CurrentUrl.Extension);
				}
			}
			else
			{
				mTempShape.SetProperty (path, value);
			}
			// The value is pushed back into the dialog control on both branches.
			PropertiesDialog.SetControl (path, value);
		}

		#endregion

		#region Command Handling

		public override bool OnCommand (CommandContext cc)
		{
			if (cc.Command is FileOpenProfileCommand)
			{
				return OnFileOpenProfileCommand (cc);
			}
			else if (cc.Command is FileNewProfileCommand)
			{
				return OnFileNewProfileCommand (cc);
			}
			else if (cc.Command is FileNewFromExistingProfileCommand)
			{
				return OnFileNewFromExistingProfileCommand (cc);
			}
			else if (cc.Command is FileDeleteProfileCommand)
			{
				return OnFileDeleteProfileCommand (cc);
			}

			return base.OnCommand (cc);
		}


		protected bool OnFileOpenProfileCommand (CommandContext cc)
		{
			IUrl	url;
			url		= (IUrl)cc.Argument;

			// The update pass enables the command and shows the current file name. It rebuilds the
			// dropdown only when new items are requested or after a rename.
			if (cc.InUpdate)
			{
				cc.Enabled	= true;
				if (CurrentOriginalUrl!=null)
				{
					cc.Value	= CurrentOriginalUrl.GetFileName ();
				}
				if (cc.LoadNewItems || mProfileListChanged)
				{
					if (mProfileListChanged)
					{
						// Dropping the cached list makes OpenedProfiles reload it from
						// CaptureProfileInterchange.GetUserProfiles.
						mProfileListChanged	= false;
						mOpenedProfiles		= null;
					}
					UrlList			urls;
					urls			= CollectProfiles ();
					if (CurrentOriginalUrl!=null)
					{
						// The open profile is listed even when CollectProfiles did not return it.
						urls.AddUnique (CurrentOriginalUrl.ToUrl ());
					}
					DialogItemList	items;
					items			= new DialogItemList ();
					string			name;
					foreach (IUrl u in urls)
					{
						name	= u.GetFileName ();
						items.Add (new DialogItem (u, name));
					}
					cc.Items		= items;
				}
			}
			else if (!Equals (url, CurrentOriginalUrl))
			{
				// Cancel aborts, and so does Yes followed by a failed save. No goes on to open
				// without saving.
				DialogResult	dlgresult;
				dlgresult		= SaveBeforeOpen ();
				if (dlgresult==DialogResult.Cancel)
				{
					cc.Aborted	= true;
					return true;
				}
				else if ((dlgresult==DialogResult.Yes) && !Save ())
				{
					cc.Aborted	= true;
					return true;
				}
				// A null argument opens nothing once the save prompt is answered.
				if (url!=null)
				{
					Open (url);
				}
			}

			return true;
		}


		protected bool OnFileNewProfileCommand (CommandContext cc)
		{
			return HandleNewProfileCommand (cc);
		}


		protected bool OnFileNewFromExistingProfileCommand (CommandContext cc)
		{
			return HandleNewProfileCommand (cc);
		}


		/// <summary>
		/// Both new-profile commands share this path; the only difference is that the from-existing
		/// command copies the open document's settings into the new file.
		/// </summary>
		protected bool HandleNewProfileCommand (CommandContext cc)
		{
			IUrl	url;
			url		= (IUrl)cc.Argument;

			if (cc.InUpdate)
			{
				cc.Enabled	= true;
				return true;
			}

			DialogResult	dlgresult;
			dlgresult		= SaveBeforeOpen ();
			if (dlgresult==DialogResult.Cancel)
			{
				cc.Aborted	= true;
				return true;
			}
			else if ((dlgresult==DialogResult.Yes) && !Save ())
			{
				cc.Aborted	= true;
				return true;
			}
		
			using (NewProfileDialog dlg=new NewProfileDialog())
			{
				DialogResult	dlgr;
				// Cancelling here aborts after any save the user already accepted above.
				dlgr	= dlg.Run (this);
				if (dlgr==DialogResult.Cancel)
				{
					cc.Aborted	= true;
					return true;
				}
				IUrl		dlgurl;
				dlgurl		= dlg.EnteredUrl;
				ProfileFile	profilefile;
				profilefile				= new ProfileFile ();
				profilefile.SourceUrl	= dlgurl;
				if (cc.Command is FileNewFromExistingProfileCommand)
				{
					ProfileFile	old;
					old		= new ProfileFile ();
					// The open document is loaded into a separate ProfileFile and applied to the
					// new one before that file is saved and then opened.
					old.Load (Document);
					old.ApplyTo (profilefile);
				}
				profilefile.Save ();
				Open (dlgurl);
			}
			return true;
		}


		protected bool OnFileDeleteProfileCommand (CommandContext cc)
		{
			IUrl	url;
			url		= (IUrl)cc.Argument;

			if (cc.InUpdate)
			{
				// Disabled when no profile is open or the open profile is the user profile, so the
				// user profile cannot be deleted from here.
				cc.Enabled	= (CurrentOriginalUrl!=null) && !CurrentOriginalUrl.Equals (GetUserProfile ());
				return true;
			}

			bool	confirmed;
			UA.Format ("Are you sure you want to send {0} to the Recycle Bin?", CurrentOriginalUrl.ToFileSystemPath ());
			confirmed	= UA.ConfirmYesNo ();
			if (!confirmed)
			{
				cc.Aborted	= true;
				return true;
			}

			bool	deleted;
			// The editor switches to the user profile only when recycling succeeds; otherwise the
			// current profile stays open.
			deleted		= UA.TryRecycleFile (CurrentOriginalUrl);
			if (deleted)
			{
				Open (GetUserProfile ());
			}

			return true;
		}


		protected override void BuildStandardToolStripItems (ToolStrip strip)
		{
			Command.AddSeparatorTo (strip);
			(new FileOpenProfileCommand ()).AddTo (this, strip);
			(new FileNewProfileCommand ()).AddTo (this, strip);
			(new FileNewFromExistingProfileCommand ()).AddTo (this, strip);
			(new FileDeleteProfileCommand ()).AddTo (this, strip);
		}

		#endregion

		public	override	string			RegistryRoot
		{
			get	{	return "ProfileEditor";	}
		}


		public	override	string			TypeLabel
		{
			get	{	return "Profiles";	}
		}
		
		#region Profile Stuff

		private UrlList	OpenedProfiles
		{
			get
			{
				// Loaded on first access and reloaded after the field is cleared.
				if (mOpenedProfiles==null)
				{
					mOpenedProfiles	= CaptureProfileInterchange.GetUserProfiles ();
				}
				return mOpenedProfiles;
			}
		}


		public	override	string			ComputeTitle ()
		{
			string	title;
			title	= TypeLabel;
			// A nonzero Modified count adds an asterisk, giving "Profiles*".
			if (Modified!=0)
			{
				title	+= "*";
			}
			return title;
		}


		protected override bool HasDynamicTitle ()
		{
			return true;
		}


		public			void				TryInstallUserProfile ()
		{
			IUrl	url;
			url		= CaptureProfileInterchange.GetUserProfile (true);
			bool	copied	= url.DoesFileExist ();
		}


		protected UrlList CollectProfiles ()
		{
			IUrl	user;
			// The user profile is always included, even when it is not among the opened profiles.
			user	= GetUserProfile ();
			
			UrlList	list;
			list	= new UrlList ();
			list.AddUnique (user.ToUrl ());
			// Opened profiles whose files no longer exist are skipped, and AddUnique prevents
			// duplicates.
			foreach (Url u in OpenedProfiles)
			{
				if (u.DoesFileExist ())
				{
					list.AddUnique (u);
				}
			}
			// Sorting runs after all entries are added, so the user profile is not necessarily
			// first.
			list.Sort ();
			return list;
		}


		protected IUrl	GetUserProfile ()
		{
			return CaptureProfileInterchange.GetUserProfile ();
		}


		protected IUrl	GetCurrentProfile ()
		{
			return CaptureProfileInterchange.GetCurrentProfileUrl ();
		}

		#endregion
	}
}
