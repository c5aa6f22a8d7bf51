using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace TELTATRO.Capture.Tests
{
	/// <summary>
	/// Starts the stand-in activation server (stubs/ActivationServer, copied beside the tests) on a free
	/// port of 127.0.0.1 and stops it on Dispose. Use it as an xunit class fixture.
	/// </summary>
	public sealed class StandInServer : IDisposable
	{
		#region Local Data
		private Process mProcess;
		private readonly List<string> mLog = new List<string>();
		#endregion

		#region Properties
		/// <summary>
		/// "http://127.0.0.1:PORT", without a trailing slash (the form LicenseController appends to).
		/// </summary>
		public string BaseUrl { get; private set; }

		public string ServiceUrl
		{
			get { return BaseUrl + "/Service.ProductActivation/ActivationService.asmx"; }
		}

		/// <summary>
		/// The lines the server logged so far, one per call (method name first).
		/// </summary>
		public string[] Log
		{
			get { lock (mLog) return mLog.ToArray(); }
		}
		#endregion

		#region Constructors
		public StandInServer()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();

			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ActivationServer.exe");
			bool mono = Type.GetType("Mono.Runtime") != null;
			ProcessStartInfo info = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + port)
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
			};
			mProcess = Process.Start(info);
			string ready = mProcess.StandardOutput.ReadLine();
			if (ready == null || !ready.Contains("listening"))
				throw new InvalidOperationException("The stand-in activation server did not start: " + ready);
			BaseUrl = "http://127.0.0.1:" + port;
			StreamReader output = mProcess.StandardOutput;
			new Thread(() => { string line; while ((line = output.ReadLine()) != null) lock (mLog) mLog.Add(line); }) { IsBackground = true }.Start();
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Waits up to five seconds until the server has logged at least count lines, then returns them.
		/// </summary>
		public string[] WaitForLog(int count)
		{
			for (int k = 0; k < 50 && Log.Length < count; k++)
				Thread.Sleep(100);
			return Log;
		}
		#endregion

		#region IDisposable
		public void Dispose()
		{
			if (mProcess == null)
				return;
			try
			{
				if (!mProcess.HasExited)
					mProcess.Kill();
				mProcess.WaitForExit(5000);
			}
			catch (InvalidOperationException)
			{
			}
			mProcess.Dispose();
			mProcess = null;
		}
		#endregion
	}
}
