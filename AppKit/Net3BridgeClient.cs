using System;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// Reaches the .NET 3 bridge (TELTATRO.Net3BridgeKit.Net3Bridge) by name, so that this class
	/// runs where WPF is missing (Mono): then Bridge is null and the check says so.
	/// </summary>
	public static class Net3BridgeClient
	{
		#region Local Data
		private static INet3Bridge smBridge = null;
		private static bool smLooked = false;
		private const string WpfProbe = "System.Windows.Media.Imaging.WmpBitmapDecoder, PresentationCore, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35";
		#endregion

		#region Properties
		/// <summary>
		/// The bridge; null when .NET 3 (WPF) is not there.
		/// </summary>
		public static INet3Bridge Bridge
		{
			get
			{
				if (!smLooked)
				{
					smLooked = true;
					try
					{
						Type bridge = typeof(Net3BridgeClient).Assembly.GetType("TELTATRO.Net3BridgeKit.Net3Bridge");
						if (bridge != null && Type.GetType(WpfProbe, false) != null)
							smBridge = (INet3Bridge)Activator.CreateInstance(bridge);
					}
					catch (Exception)
					{
						smBridge = null;
					}
				}
				return smBridge;
			}
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// True when the bridge is there; otherwise tells the user that the feature needs .NET 3.
		/// </summary>
		public static bool CheckNet3WithUI(UserAssistent ua, string featureTitle)
		{
			if (Bridge != null)
				return true;
			ua.Format("{0} needs the Microsoft .NET Framework 3.0 or later (WPF), which is not installed on this system.", featureTitle);
			ua.ConfirmOK();
			return false;
		}
		#endregion
	}
}
