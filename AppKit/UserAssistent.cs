using System;
using System.Windows.Forms;
using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// Tells the user things and asks for answers in message boxes owned by a window.
	/// When Sink is set, every message goes to it instead and its answer is taken.
	/// </summary>
	public class UserAssistent
	{
		#region Local Data
		private Control mOwner;
		private string mMessage = "";
		#endregion

		#region Constructors
		public UserAssistent()
			: this(null)
		{
		}

		public UserAssistent(Control owner)
		{
			mOwner = owner;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Takes every message in place of a message box: (assistent, buttons, icon) gives the answer.
		/// </summary>
		public static Func<UserAssistent, MessageBoxButtons, MessageBoxIcon, DialogResult> Sink { get; set; }

		/// <summary>
		/// The text of the next message.
		/// </summary>
		public string Message
		{
			get { return mMessage; }
			set { mMessage = value ?? ""; }
		}

		public Control Owner
		{
			get { return mOwner; }
		}
		#endregion

		#region Public Functions
		public void Format(string format, params object[] args)
		{
			Message = args == null || args.Length == 0 ? format : string.Format(format, args);
		}

		/// <summary>
		/// Shows the message as an error.
		/// </summary>
		public void ReportException()
		{
			Show(MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public void ConfirmOK()
		{
			Show(MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public bool ConfirmYesNo()
		{
			return Show(MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		public DialogResult ConfirmYesNoCancel()
		{
			return Show(MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}

		/// <summary>
		/// Moves the file to the user's trash (the freedesktop.org Trash folder; Windows has its
		/// Recycle Bin); reports a failure and returns false.
		/// </summary>
		public bool TryRecycleFile(IUrl url)
		{
			try
			{
				string path = url.ToFileSystemPath();
				string data = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
				if (string.IsNullOrEmpty(data))
					data = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".local/share");
				string trash = System.IO.Path.Combine(data, "Trash");
				string name = System.IO.Path.GetFileName(path);
				string target = System.IO.Path.Combine(System.IO.Path.Combine(trash, "files"), name);
				for (int n = 2; System.IO.File.Exists(target); n++)
					target = System.IO.Path.Combine(System.IO.Path.Combine(trash, "files"), System.IO.Path.GetFileNameWithoutExtension(name) + "." + n + System.IO.Path.GetExtension(name));
				System.IO.Directory.CreateDirectory(System.IO.Path.Combine(trash, "files"));
				System.IO.Directory.CreateDirectory(System.IO.Path.Combine(trash, "info"));
				System.IO.File.WriteAllText(System.IO.Path.Combine(System.IO.Path.Combine(trash, "info"), System.IO.Path.GetFileName(target) + ".trashinfo"),
					"[Trash Info]\nPath=" + path + "\nDeletionDate=" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + "\n");
				System.IO.File.Move(path, target);
				return true;
			}
			catch (Exception e)
			{
				Format(e.Message);
				ReportException();
				return false;
			}
		}

		/// <summary>
		/// Hands the file to a program: "default" is the one the system opens its type with.
		/// False, after telling the user, when that fails.
		/// </summary>
		public bool TrySendFile(string program, IUrl url)
		{
			try
			{
				if (program == "default")
					System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url.ToFileSystemPath()) { UseShellExecute = true });
				else
					System.Diagnostics.Process.Start(program, "\"" + url.ToFileSystemPath() + "\"");
				return true;
			}
			catch (Exception e)
			{
				Format("{0}\n\n\t{1}", e.Message, url.ToUIString());
				ReportException();
				return false;
			}
		}
		#endregion

		#region Helper Functions
		private DialogResult Show(MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			Func<UserAssistent, MessageBoxButtons, MessageBoxIcon, DialogResult> sink = Sink;
			if (sink != null)
				return sink(this, buttons, icon);

			Control owner = mOwner == null ? null : mOwner.TopLevelControl ?? mOwner;
			if (owner != null && owner.InvokeRequired)
				return (DialogResult)owner.Invoke(new Func<DialogResult>(() => Show(buttons, icon)));
			string caption = GlobalVariables.ProgramTitle;
			if (owner != null && owner.Visible)
				return MessageBox.Show(owner, mMessage, caption, buttons, icon);
			return MessageBox.Show(mMessage, caption, buttons, icon);
		}
		#endregion
	}
}
