using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace TELTATRO.Examples
{
	/// <summary>
	/// Plays the installer host's part when a program is uninstalled, as InstallUtil /u or an MSI
	/// "Installer class" custom action does: it loads the program's assembly, creates each public
	/// Installer marked [RunInstaller(true)], gives it an install context with a log file and calls
	/// Uninstall on it. The installers' trace lines are shown on the console.
	///
	/// Usage: mono UninstallExample.exe PATH/Capture.exe
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("usage: UninstallExample.exe PATH/Capture.exe");
				return 2;
			}
			string path = Path.GetFullPath(args[0]);
			Assembly assembly = Assembly.LoadFrom(path);
			string logFile = Path.ChangeExtension(path, ".UninstallLog");
			Trace.Listeners.Add(new ConsoleTraceListener());
			int count = 0;
			Type[] types;
			try
			{
				types = assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				// Types this runtime cannot load (under Mono: the WPF ribbon) are left out.
				types = e.Types;
			}
			foreach (Type type in types)
			{
				if (type == null || !type.IsPublic)
					continue;
				RunInstallerAttribute run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
				if (run == null || !run.RunInstaller || type.IsAbstract || !typeof(Installer).IsAssignableFrom(type))
					continue;
				Installer installer = (Installer)Activator.CreateInstance(type);
				installer.Context = new InstallContext(logFile, new string[] { "/assemblypath=" + path });
				Console.WriteLine("Uninstalling with {0}", type.FullName);
				installer.Uninstall(new Hashtable());
				count++;
			}
			Console.WriteLine("{0} installer(s) run", count);
			return count > 0 ? 0 : 1;
		}
	}
}
