using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.GridViewEditorKit;

namespace TELTATRO.Examples
{
	/// <summary>
	/// Opens each XML file of rows (the child elements of its root element) in a window with the
	/// grid editor of 009 and an Edit menu, and saves the file when its window closes. Rows cut in
	/// one window move when they are pasted in another.
	///
	/// Usage: GridViewExample.exe [-key COLUMN] [-restrict COLUMN=CHARS] [-markdeleted] FILE.xml...
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			List<string> files = new List<string>();
			List<string> keys = new List<string>();
			Dictionary<string, char[]> restricted = new Dictionary<string, char[]>();
			bool markDeleted = false;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "-key" && i + 1 < args.Length)
					keys.Add(args[++i]);
				else if (args[i] == "-restrict" && i + 1 < args.Length && args[i + 1].Contains("="))
				{
					string[] parts = args[++i].Split(new char[] { '=' }, 2);
					restricted[parts[0]] = parts[1].ToCharArray();
				}
				else if (args[i] == "-markdeleted")
					markDeleted = true;
				else
					files.Add(args[i]);
			}
			if (files.Count == 0)
			{
				Console.Error.WriteLine("usage: GridViewExample.exe [-key COLUMN] [-restrict COLUMN=CHARS] [-markdeleted] FILE.xml...");
				return 2;
			}
			System.Windows.Forms.Application.EnableVisualStyles();
			List<Form> forms = new List<Form>();
			foreach (string file in files)
			{
				GridViewEditor editor = new GridViewEditor();
				editor.Dock = DockStyle.Fill;
				editor.UniqueKeyColumns.AddRange(keys);
				foreach (KeyValuePair<string, char[]> pair in restricted)
					editor.RestrictedChars[pair.Key] = pair.Value;
				editor.MarkDeleted = markDeleted;
				editor.Open(new Url(Path.GetFullPath(file)));
				forms.Add(CreateWindow(editor));
			}
			int open = forms.Count;
			foreach (Form form in forms)
			{
				// Side by side, for dragging rows from one to the other through Cut and Paste.
				form.StartPosition = FormStartPosition.Manual;
				form.Location = new System.Drawing.Point(20 + 660 * forms.IndexOf(form), 20);
				form.FormClosed += delegate
				{
					if (--open == 0)
						System.Windows.Forms.Application.ExitThread();
				};
				form.Show();
			}
			System.Windows.Forms.Application.Run();
			return 0;
		}

		/// <summary>
		/// A window with the editor and its Edit menu; closing it saves the file.
		/// </summary>
		public static Form CreateWindow(GridViewEditor editor)
		{
			Form form = new Form();
			form.Text = editor.ComputeTitle();
			form.Size = new System.Drawing.Size(640, 360);
			MenuStrip menu = new MenuStrip();
			ToolStripMenuItem edit = new ToolStripMenuItem("&Edit");
			menu.Items.Add(edit);
			// The update pass: each item is enabled as the editor answers for its command.
			edit.DropDownOpening += delegate { Command.UpdateItems(edit.DropDownItems); };
			new EditUndoCommand().AddTo(editor, edit);
			new EditRedoCommand().AddTo(editor, edit);
			Command.AddSeparatorTo(edit);
			new EditCutCommand().AddTo(editor, edit);
			new EditCopyCommand().AddTo(editor, edit);
			new EditPasteCommand().AddTo(editor, edit);
			new EditDeleteCommand().AddTo(editor, edit);
			Command.AddSeparatorTo(edit);
			new EditNewCommand().AddTo(editor, edit);
			new EditSelectAllCommand().AddTo(editor, edit);
			new EditRenameCommand().AddTo(editor, edit);
			form.Controls.Add(editor);
			form.Controls.Add(menu);
			form.MainMenuStrip = menu;
			form.FormClosed += delegate { editor.Save(); };
			return form;
		}
	}
}
