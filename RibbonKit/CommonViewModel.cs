using System.Collections.Generic;
using TELTATRO.AppKit;

namespace TELTATRO.RibbonKit
{
	/// <summary>
	/// The ribbon's control data of all kits, by key. An entry is made on its first read and the
	/// same one returned after that.
	/// </summary>
	public static class CommonViewModel
	{
		#region Local Data
		private static readonly object smLock = new object();
		private static Dictionary<string, ControlData> smControlData = new Dictionary<string, ControlData>();
		#endregion

		#region Properties
		/// <summary>
		/// Held while an entry is looked up and made.
		/// </summary>
		public static object Lock
		{
			get { return smLock; }
		}

		public static IDictionary<string, ControlData> ControlData
		{
			get { return smControlData; }
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// A group's data, labelled with the key.
		/// </summary>
		public static ControlData GetControlData(string key)
		{
			lock (smLock)
			{
				ControlData data;
				if (!smControlData.TryGetValue(key, out data))
				{
					data = new ControlData();
					data.Label = key;
					smControlData[key] = data;
				}
				return data;
			}
		}

		public static ControlData GetControlData<TCommand>(string key)
			where TCommand : Command, new()
		{
			return GetControlData<TCommand, ControlData>(key);
		}

		/// <summary>
		/// The data of a control running the command: label and tooltip from the command.
		/// </summary>
		public static ControlData GetControlData<TCommand, TData>(string key)
			where TCommand : Command, new()
			where TData : ControlData, new()
		{
			lock (smLock)
			{
				ControlData data;
				if (!smControlData.TryGetValue(key, out data))
				{
					TCommand command = new TCommand();
					data = new TData();
					data.Command = command;
					data.Label = command.MenuTitle.Replace("&", "");
					data.SetToolTipTitle(command.MenuTitle, command.ShortcutKeys);
					data.ToolTipDescription = command.ToolTipText;
					smControlData[key] = data;
				}
				return data;
			}
		}
		#endregion
	}
}
