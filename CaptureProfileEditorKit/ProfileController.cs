/*
 * Opens capture profile files and selects the current profile, and manages the single docked pane
 * named "ProfileEditor" that edits them. Open takes a url with the capro extension, unless it is
 * to be opened as text or xml, and turns it into a ViewOpenProfilesEditorCommand routed back
 * through the editor. OnCommand sends that command and FileSelectProfileCommand to their handlers.
 * The pane is looked up by name, installed with that name, and given a view by NewPaneView only
 * when its name matches, so the name must stay the same in all three places.
 */
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.CaptureEditorApi;

namespace TELTATRO.CaptureProfileEditorKit
{
	public class ProfileController : ResponderController, IResponderController, IPaneLoader
	{
		//---------------------------------------------

		#region Data Members

		private Editor mEditor;

		#endregion

		//---------------------------------------------

		#region Constructors

		public ProfileController (Editor e) : base(e)
		{
			mEditor = e;
		}

		#endregion

		//---------------------------------------------

		#region Public Methods

		public bool Open(IUrl url)
		{
			if (url.HasExtensionIn("capro")
				&& url.OpenAs != "text" && url.OpenAs != "xml")
			{
				ViewOpenProfilesEditorCommand sOpen = new ViewOpenProfilesEditorCommand(url);
				CommandRouter.TryInvoke(mEditor, mEditor, sOpen);
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Returns false for any other command; a FileSelectProfileCommand is always reported as
		/// handled, since its handler returns true on every path.
		/// </summary>
		public new bool OnCommand(CommandContext cc)
		{
			if (cc.Command is ViewOpenProfilesEditorCommand)
				return this.OnViewOpenProfilesEditorCommand(cc);
			else if (cc.Command is FileSelectProfileCommand && this.OnFileSelectProfileCommand(cc))
				return true;
			else
				return false;
		}

		protected bool OnViewOpenProfilesEditorCommand(CommandContext cc)
		{
			// see if a profiles pane is already installed
			Pane sPane = mEditor.PaneDock.FindPane("ProfileEditor");

			// During an update pass the command only reports its state: it is always enabled, and
			// checked while the pane exists.
			if (cc.InUpdate)
			{
				cc.Enabled = true;
				cc.Checked = (sPane != null);
				return true;
			}
			else if (sPane != null)
			{
				// If the pane already exists, a url is handed to the pane's view as a
				// FileOpenProfileCommand; with no url the pane is only brought to the front.
				if (cc.Argument is IUrl)
				{
					// Through the editor's own open command, which asks to save unsaved edits first.
					CommandRouter.TryInvoke(sPane.View as IResponder, null, new FileOpenProfileCommand { DefaultArgument = cc.Argument });
				}

				sPane.BringPaneToFrontAndFocus();
				return true;
			}

			// The view must be loaded before sPane.View is read below to open the url.
			sPane = this.InstallProfileEditorPane(mEditor.PaneDock);
			mEditor.LoadPaneView(sPane);
			sPane.BringPaneToFrontAndFocus();

			if (cc.Argument is IUrl)
			{
				(sPane.View as Editor).Open(cc.Argument as IUrl);
			}

			return true;
		}

		protected bool OnFileSelectProfileCommand(CommandContext cc)
		{
			// The argument is either a url or a DialogItem from the list built below, whose Value
			// holds the url.
			IUrl sUrl = cc.Argument as IUrl;
			if (sUrl == null)
			{
				DialogItem sItem = cc.Argument as DialogItem;
				if (sItem != null)
					sUrl = sItem.Value as IUrl;
			}

			if (cc.InUpdate)
			{
				cc.Enabled = true;
				IUrl sCurrentUrl = CaptureProfileInterchange.GetCurrentProfileUrl();
				if (sCurrentUrl != null)
					cc.Value = sCurrentUrl.GetFileName();

				// AddUnique puts the current profile in the list even when it is not among the
				// user profiles, without listing it twice; each entry is shown by its file name.
				if (cc.LoadNewItems)
				{
					UrlList sProfiles = CaptureProfileInterchange.GetUserProfiles();
					if (sCurrentUrl != null)
						sProfiles.AddUnique(sCurrentUrl.ToUrl());
					DialogItemList sList = new DialogItemList();
					foreach (IUrl sValue in sProfiles)
					{
						string sName = sValue.GetFileName();
						sList.Add(new DialogItem(sValue, sName));
					}
					cc.Items = sList;
				}
				return true;
			}
			else
			{
				// Executing with no url that can be resolved changes nothing but still counts as
				// handled.
				if (sUrl != null)
					CaptureProfileInterchange.SetCurrentProfileUrl(sUrl);
				return true;
			}
		}

		public Pane InstallProfileEditorPane(IPaneDock podDock)
		{
			string sName = "ProfileEditor";

			Pane sPane = new Pane();
			sPane.Name = sName;
			sPane.PaneStyle = PaneStyle.None;
			sPane.Dock = DockStyle.Fill;
			sPane.Width = 200;

			return podDock.InstallPane(sPane);
		}

		#endregion

		//---------------------------------------------

		#region IPaneLoader Members

		public IPaneView NewPaneView(Pane pane)
		{
			if (pane.Name == "ProfileEditor")
				return this.NewProfileEditorPaneView(pane);
			else
				return null;
		}

		#endregion

		//---------------------------------------------

		#region Pane View Methods

		public IPaneView NewProfileEditorPaneView(Pane pane)
		{
			pane.Title = "Profiles";
			// The pane reuses the image of the command that opens it.
			pane.Image = new ViewOpenProfilesEditorCommand().Image;
			IPaneView sPaneView = null;

			if (sPaneView == null)
				sPaneView = new ProfileEditor();

			return sPaneView;
		}

		#endregion
	}
}
