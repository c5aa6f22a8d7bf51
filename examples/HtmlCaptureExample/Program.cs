using System;
using System.IO;
using TELTATRO.CaptureCompilerKit;
using TELTATRO.CaptureEditorApi;
using TELTATRO.CoreKit;

namespace TELTATRO.Examples
{
	/// <summary>
	/// Compiles a capture (its image, with the shapes of its properties file CAPTURE.props) into an
	/// HTML page in the target folder: the image, and an image map with an area for each shape that
	/// has a hyperlink; each shape that holds shapes gets a popup page of its own. A profile given
	/// (.capro) chooses the image format by its ExportFormat. Prints the files written.
	///
	/// Usage: mono HtmlCaptureExample.exe CAPTURE [TARGET-FOLDER [PROFILE.capro]]
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 1 || args.Length > 3)
			{
				Console.Error.WriteLine("usage: HtmlCaptureExample.exe CAPTURE [TARGET-FOLDER [PROFILE.capro]]");
				return 2;
			}
			HtmlCaptureCompiler compiler = new HtmlCaptureCompiler();
			compiler.Title = Path.GetFileNameWithoutExtension(args[0]);
			if (args.Length > 1)
				compiler.TargetFolder = new Url(Path.GetFullPath(args[1]));
			if (args.Length > 2)
			{
				ProfileFile profile = new ProfileFile();
				profile.Load(new Url(Path.GetFullPath(args[2])));
				compiler.Profile = profile;
			}
			try
			{
				compiler.Compile(new Url(Path.GetFullPath(args[0])));
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("The compiler stopped: {0}: {1}", e.GetType().Name, e.Message);
				return 1;
			}
			foreach (Url url in compiler.GeneratedFiles)
				Console.WriteLine(url.ToFileSystemPath());
			return 0;
		}
	}
}
