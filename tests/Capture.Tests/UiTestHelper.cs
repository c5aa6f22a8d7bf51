using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using Xunit;

// The program keeps its state in statics (globals, the message sink, the data folder): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TELTATRO.Capture.Tests
{
	/// <summary>
	/// Runs forms on an STA thread of their own (under Xvfb) and lets a test reach them while they are shown.
	/// </summary>
	public static class UiTestHelper
	{
		/// <summary>
		/// Runs f on a new STA thread, where it may show forms modally; the task ends with its result.
		/// </summary>
		public static Task<T> RunSta<T>(Func<T> f)
		{
			TaskCompletionSource<T> done = new TaskCompletionSource<T>();
			Thread t = new Thread(() =>
			{
				try { done.SetResult(f()); }
				catch (Exception e) { done.SetException(e); }
			});
			t.SetApartmentState(ApartmentState.STA);
			t.IsBackground = true;
			t.Start();
			return done.Task;
		}

		/// <summary>
		/// The first shown form of type T, waiting up to 20 seconds for one; fails the test if none shows
		/// (with the exception of the task that should show it, if it failed). The form counts once its
		/// handle is known to belong to its own thread, so that Invoke runs there and not inline.
		/// </summary>
		public static T WaitForForm<T>(Task task = null) where T : Form
		{
			T form = null;
			WaitUntil(() => (form = OpenForms().OfType<T>().FirstOrDefault(f => f.Visible && f.IsHandleCreated && f.InvokeRequired)) != null || (task != null && task.IsCompleted));
			Assert.True(form != null, typeof(T).Name + " did not show " + (task == null ? null : task.Exception));
			return form;
		}

		public static Form[] OpenForms()
		{
			try { return System.Windows.Forms.Application.OpenForms.Cast<Form>().ToArray(); }
			catch (InvalidOperationException) { return new Form[0]; }
		}

		/// <summary>
		/// The task's result, failing the test when it has not ended within 60 seconds.
		/// </summary>
		public static T Done<T>(Task<T> task)
		{
			Assert.True(task.Wait(60000), "still running");
			return task.Result;
		}

		/// <summary>
		/// Waits up to 20 seconds for the condition; false when it never held.
		/// </summary>
		public static bool WaitUntil(Func<bool> condition)
		{
			for (int k = 0; k < 200; k++)
			{
				if (condition())
					return true;
				Thread.Sleep(100);
			}
			return false;
		}

		/// <summary>
		/// Runs f on the control's thread and returns its result.
		/// </summary>
		public static T OnUi<T>(Control c, Func<T> f)
		{
			return (T)c.Invoke(f);
		}

		public static void OnUi(Control c, Action a)
		{
			c.Invoke(a);
		}

		/// <summary>
		/// The control of that name below root (call on root's thread).
		/// </summary>
		public static T Find<T>(Control root, string name) where T : Control
		{
			return (T)root.Controls.Find(name, true).First();
		}

		/// <summary>
		/// A new empty folder for the program's data files ("common:" points there).
		/// </summary>
		public static string UseTempCommonFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "capture-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Url.CommonFolder = folder;
			return folder;
		}

		/// <summary>
		/// Writes a png of that size filled with the colour; returns its path.
		/// </summary>
		public static string SavePlainImage(string path, int width, int height, System.Drawing.Color color)
		{
			using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(width, height))
			{
				using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(b))
					g.Clear(color);
				b.Save(path, System.Drawing.Imaging.ImageFormat.Png);
			}
			return path;
		}

		/// <summary>
		/// Points the program's activation settings at the stand-in server: this test run's configuration
		/// (Mono's ConfigurationManager keeps it in a client configuration system) becomes a config file
		/// of its own naming the server, like the one build.sh start writes beside the program.
		/// </summary>
		public static void PointSettingsAt(StandInServer server)
		{
			string file = Path.Combine(Path.GetTempPath(), "capture-tests-" + Guid.NewGuid().ToString("N") + ".config");
			File.WriteAllText(file, string.Format("<configuration><appSettings>" +
				"<add key=\"ActivationServiceAddress\" value=\"{0}\" />" +
				"<add key=\"ActivationConnectionCheckAddress\" value=\"{0}/index.asp\" />" +
				"</appSettings></configuration>", server.BaseUrl));
			const BindingFlags any = BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic;
			// A fresh client configuration system: System.Web swaps in its own once a SOAP proxy is made.
			Type type = typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
			object system = Activator.CreateInstance(type, true);
			type.GetField("cfg", any).SetValue(system, ConfigurationManager.OpenMappedExeConfiguration(
				new ExeConfigurationFileMap { ExeConfigFilename = file }, ConfigurationUserLevel.None));
			typeof(ConfigurationManager).GetField("configSystem", any).SetValue(null, system);
		}
	}

	/// <summary>
	/// Takes the messages of UserAssistent while it lives: records each text and answers it
	/// (by default OK, or Yes for a question).
	/// </summary>
	public sealed class MessageSink : IDisposable
	{
		private readonly List<string> mMessages = new List<string>();

		public Func<string, DialogResult> Answer { get; set; }

		public MessageSink()
		{
			UserAssistent.Sink = (ua, buttons, icon) =>
			{
				lock (mMessages)
					mMessages.Add(ua.Message);
				if (Answer != null)
					return Answer(ua.Message);
				return buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
			};
		}

		public string[] Messages
		{
			get { lock (mMessages) return mMessages.ToArray(); }
		}

		/// <summary>
		/// Waits until at least count messages came, then returns them.
		/// </summary>
		public string[] WaitFor(int count)
		{
			UiTestHelper.WaitUntil(() => Messages.Length >= count);
			return Messages;
		}

		public void Dispose()
		{
			UserAssistent.Sink = null;
		}
	}
}
