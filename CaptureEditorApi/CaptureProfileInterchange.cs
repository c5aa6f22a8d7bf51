using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

using TELTATRO.CoreKit;

namespace TELTATRO.CaptureEditorApi
{
	/// <summary>
	/// Where the user's capture profiles live, which one new captures use, and the sample image
	/// the profile pages preview with.
	/// </summary>
	public static class CaptureProfileInterchange
	{
		#region Constants
		private const string UserProfileName = "Default";
		private const string CurrentProfileValue = "CurrentProfile";
		#endregion

		#region Local Data
		private static string smProfilesFolder = null;
		#endregion

		#region Properties
		/// <summary>
		/// The user's profile folder: Profiles in the program's folder of the user's application
		/// data, unless set.
		/// </summary>
		public static string ProfilesFolder
		{
			get
			{
				return smProfilesFolder ?? Path.Combine(Path.Combine(Path.Combine(
					Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
					GlobalVariables.Company), GlobalVariables.ProgramTitle), "Profiles");
			}
			set { smProfilesFolder = value; }
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// The user's own profile; with install, a default one is written when the file is missing.
		/// </summary>
		public static IUrl GetUserProfile(bool install)
		{
			Url url = new Url(Path.Combine(ProfilesFolder, UserProfileName + ".capro"));
			if (install && !url.DoesFileExist())
			{
				ProfileFile profile = new ProfileFile();
				profile.SourceUrl = url;
				profile.Save();
			}
			return url;
		}

		public static IUrl GetUserProfile()
		{
			return GetUserProfile(false);
		}

		/// <summary>
		/// The profiles in the user's profile folder, as a new list on every call.
		/// </summary>
		public static UrlList GetUserProfiles()
		{
			UrlList list = new UrlList();
			if (Directory.Exists(ProfilesFolder))
			{
				foreach (string path in Directory.GetFiles(ProfilesFolder, "*.capro"))
					list.AddUnique(new Url(path));
			}
			return list;
		}

		/// <summary>
		/// The profile new captures use, or null when none was chosen.
		/// </summary>
		public static IUrl GetCurrentProfileUrl()
		{
			using (ReadOnlyRegistry reg = new ReadOnlyRegistry(Registry.Shared, "Capture"))
			{
				string text = reg.GetString(CurrentProfileValue, null);
				return string.IsNullOrEmpty(text) ? null : new Url(text);
			}
		}

		public static void SetCurrentProfileUrl(IUrl url)
		{
			using (Registry reg = new Registry(Registry.Shared, "Capture"))
			{
				reg.Set(CurrentProfileValue, url.ToString());
			}
		}

		/// <summary>
		/// A small sample picture for previewing image effects.
		/// </summary>
		public static Image GetPreviewImage()
		{
			Bitmap bitmap = new Bitmap(160, 120);
			using (Graphics g = Graphics.FromImage(bitmap))
			using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, 160, 120), Color.SteelBlue, Color.White, 45f))
			{
				g.FillRectangle(brush, 0, 0, 160, 120);
				g.DrawRectangle(Pens.DarkSlateGray, 20, 20, 120, 80);
			}
			return bitmap;
		}
		#endregion
	}
}
