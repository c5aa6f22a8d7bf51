using System;
using System.IO;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CommonDialogsKit;
using TELTATRO.CommonInterfacesKit;
using TELTATRO.CoreKit;

namespace TELTATRO.Examples
{
	/// <summary>
	/// Plays the part of a document editor that manages its links: it shows the stylesheet links
	/// dialog and then the page layout links dialog, each with a provider that offers the .css (and
	/// .pagelayout) files of a folder, and prints each link list after OK. Add... in a dialog makes
	/// a new empty file in the folder; Open File asks the editor (this program) to open the file,
	/// which prints its path.
	///
	/// Usage: mono LinkDialogsExample.exe FOLDER   (under X)
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			if (args.Length != 1 || !Directory.Exists(args[0]))
			{
				Console.Error.WriteLine("usage: LinkDialogsExample.exe FOLDER");
				return 2;
			}
			FolderProvider provider = new FolderProvider(Path.GetFullPath(args[0]));
			using (Host host = new Host())
			{
				using (ManageStylesheetLinksDialog d = new ManageStylesheetLinksDialog())
				{
					d.StylesheetProvider = provider;
					Print("Stylesheet links", d.Run(host), d.LinkList);
				}
				using (ManagePageLayoutLinksDialog d = new ManagePageLayoutLinksDialog())
				{
					d.PageLayoutProvider = provider;
					Print("Page layout links", d.Run(host), d.LinkList);
				}
			}
			return 0;
		}

		private static void Print(string title, DialogResult result, UrlList links)
		{
			Console.WriteLine("{0} ({1}):", title, result);
			foreach (Url url in links)
				Console.WriteLine("  " + url.ToFileSystemPath());
		}

		/// <summary>
		/// The editor that runs the dialogs; it opens files by printing their paths.
		/// </summary>
		private class Host : Form, IResponder
		{
			public bool OnCommand(CommandContext cc)
			{
				if (!(cc.Command is FileOpenThisFileCommand))
					return false;
				if (!cc.InUpdate)
					Console.WriteLine("Open file: " + ((IUrl)cc.Argument).ToFileSystemPath());
				return true;
			}
		}

		/// <summary>
		/// The stylesheets (*.css) and page layouts (*.pagelayout) of a folder.
		/// </summary>
		private class FolderProvider : IStylesheetProvider, IPageLayoutProvider
		{
			private readonly string mFolder;

			public FolderProvider(string folder)
			{
				mFolder = folder;
			}

			public void CollectNonTableStylesheets(UrlList list)
			{
				Collect(list, "*.css");
			}

			public void CollectPageLayouts(UrlList list)
			{
				Collect(list, "*.pagelayout");
			}

			public IUrl RunAddStylesheetDialog(IWin32Window owner)
			{
				return AddNew("css");
			}

			public IUrl RunAddPageLayoutDialog(IWin32Window owner)
			{
				return AddNew("pagelayout");
			}

			private void Collect(UrlList list, string pattern)
			{
				string[] files = Directory.GetFiles(mFolder, pattern);
				Array.Sort(files, StringComparer.Ordinal);
				foreach (string file in files)
					list.Add(new Url(file));
			}

			/// <summary>
			/// A new empty file "newN.extension" in the folder.
			/// </summary>
			private IUrl AddNew(string extension)
			{
				int n = 1;
				while (File.Exists(Path.Combine(mFolder, "new" + n + "." + extension)))
					n++;
				string path = Path.Combine(mFolder, "new" + n + "." + extension);
				File.WriteAllText(path, "");
				Console.WriteLine("New file: " + path);
				return new Url(path);
			}
		}
	}
}
