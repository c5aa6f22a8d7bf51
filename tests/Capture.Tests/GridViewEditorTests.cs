using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using TELTATRO.AppKit;
using TELTATRO.GridViewEditorKit;
using Xunit;

namespace TELTATRO.Capture.Tests
{
	/// <summary>
	/// The XML grid editor (009) on shown windows, driven by its commands as the Edit menu sends them.
	/// </summary>
	public class GridViewEditorTests
	{
		private const string Rows = "<rows><row name='a' v='1'/><row name='b' v='2'/><row name='c' v='3'/></rows>";

		/// <summary>
		/// Shows one window per document (the same thread) and returns their editors.
		/// </summary>
		private static GridViewEditor[] Show(Action<GridViewEditor> setup, params string[] documents)
		{
			TaskCompletionSource<GridViewEditor[]> shown = new TaskCompletionSource<GridViewEditor[]>();
			UiTestHelper.RunSta(() =>
			{
				GridViewEditor[] editors = documents.Select(xml =>
				{
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(xml);
					GridViewEditor editor = new GridViewEditor { Dock = DockStyle.Fill };
					setup?.Invoke(editor);
					editor.Load(doc.DocumentElement);
					Form form = new Form();
					form.Controls.Add(editor);
					form.Show();
					return editor;
				}).ToArray();
				shown.SetResult(editors);
				System.Windows.Forms.Application.Run();
				return 0;
			});
			return UiTestHelper.Done(shown.Task);
		}

		private static void Close(GridViewEditor[] editors)
		{
			UiTestHelper.OnUi(editors[0], () =>
			{
				foreach (GridViewEditor editor in editors)
					editor.FindForm().Close();
				System.Windows.Forms.Application.ExitThread();
			});
		}

		private static bool Send(GridViewEditor editor, Command command)
		{
			return CommandRouter.TryInvoke(editor, null, command);
		}

		private static void Select(GridViewEditor editor, params int[] displayRows)
		{
			editor.GridView.ClearSelection();
			foreach (int row in displayRows)
				editor.GridView.Rows[row].Selected = true;
		}

		/// <summary>
		/// Types the text into the cell as a user does: begin edit, text, end edit.
		/// </summary>
		private static void Type(GridViewEditor editor, int row, string column, string text)
		{
			editor.GridView.CurrentCell = editor.GridView.Rows[row].Cells[column];
			editor.GridView.BeginEdit(true);
			editor.GridView.EditingControl.Text = text;
			editor.GridView.EndEdit();
		}

		/// <summary>
		/// The attribute of every row, in document order.
		/// </summary>
		private static string Xml(GridViewEditor editor, string attribute = "name")
		{
			return string.Join(",", editor.RootDataElement.ChildNodes.OfType<XmlElement>().Select(e => e.GetAttribute(attribute)));
		}

		[Fact]
		public void EditCopyPasteCutMoveDeleteNewWithUndoAndRedo()
		{
			GridViewEditor[] editors = Show(e => e.UniqueKeyColumns.Add("name"), Rows, "<rows><row name='x' v='9'/></rows>");
			GridViewEditor a = editors[0], b = editors[1];
			UiTestHelper.OnUi(a, () =>
			{
				// Edit a cell: the attribute changes; Undo and Redo take it back and set it again, in the grid too.
				Type(a, 1, "v", "22");
				Assert.Equal("1,22,3", Xml(a, "v"));
				Assert.True(Send(a, new EditUndoCommand()));
				Assert.Equal("1,2,3", Xml(a, "v"));
				Assert.Equal("2", a.GridView.Rows[1].Cells["v"].Value);
				Send(a, new EditRedoCommand());
				Assert.Equal("1,22,3", Xml(a, "v"));
				Assert.Equal("22", a.GridView.Rows[1].Cells["v"].Value);

				// Copy two rows, change the selection, paste into the other window: the copied rows, appended in order.
				Select(a, 2, 0);
				Send(a, new EditCopyCommand());
				Select(a, 1);
				Send(b, new EditPasteCommand());
				Assert.Equal("x,a,c", Xml(b));
				Send(b, new EditUndoCommand());
				Assert.Equal("x", Xml(b));
				Send(b, new EditRedoCommand());
				Assert.Equal("x,a,c", Xml(b));
				Assert.Equal("a,b,c", Xml(a));

				// Cut two rows and paste them in the other window: they move; each window undoes its own part.
				Select(a, 0, 1);
				Send(a, new EditCutCommand());
				Send(b, new EditPasteCommand());
				Assert.Equal("x,a,c,a,b", Xml(b));
				Assert.Equal("c", Xml(a));
				Assert.Equal(1, a.GridView.Rows.Count);
				Send(a, new EditUndoCommand());
				Assert.Equal("a,b,c", Xml(a));
				Assert.Equal(new[] { "a", "b", "c" }, a.GridView.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["name"].Value));

				// Delete two rows; undo puts them back at their places; redo removes them again.
				Select(a, 2, 0);
				Send(a, new EditDeleteCommand());
				Assert.Equal("b", Xml(a));
				Send(a, new EditUndoCommand());
				Assert.Equal("a,b,c", Xml(a));
				Assert.Equal(new[] { "a", "b", "c" }, a.GridView.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["name"].Value));
				Send(a, new EditRedoCommand());
				Assert.Equal("b", Xml(a));

				// New adds a row with a key no row has; Select All selects every row; Rename edits the key cell.
				Send(a, new EditNewCommand());
				Send(a, new EditNewCommand());
				Assert.Equal("b,New,New 2", Xml(a));
				Send(a, new EditSelectAllCommand());
				Assert.Equal(3, a.GridView.Selection.Count);
				Select(a, 2);
				a.GridView.CurrentCell = a.GridView.Rows[2].Cells["name"];
				Send(a, new EditRenameCommand());
				Assert.True(a.GridView.IsCurrentCellInEditMode);
				a.GridView.EditingControl.Text = "d";
				a.GridView.EndEdit();
				Assert.Equal("b,New,d", Xml(a));
			});
			Close(editors);
		}

		[Fact]
		public void ARestrictedCharacterOrADuplicateKeyIsRefusedWithItsMessage()
		{
			using (MessageSink sink = new MessageSink())
			{
				GridViewEditor[] editors = Show(e =>
				{
					e.UniqueKeyColumns.Add("name");
					e.RestrictedChars["name"] = new[] { '/' };
				}, Rows);
				GridViewEditor a = editors[0];
				UiTestHelper.OnUi(a, () =>
				{
					Type(a, 0, "name", "a/b");
					Type(a, 0, "name", "b");
					a.GridView.CancelEdit();
					a.GridView.EndEdit();
					Assert.Equal("a,b,c", Xml(a));
					Assert.False(a.OperationManager.CanUndo);
				});
				Assert.Equal(new[] { "The name \"a/b\" contains an invalid character ( / )", "The name \"b\" is not unique" }, sink.Messages);
				Close(editors);
			}
		}

		[Fact]
		public void MarkDeletedMarksEveryRowInOneStep()
		{
			GridViewEditor[] editors = Show(e => e.MarkDeleted = true, Rows);
			GridViewEditor a = editors[0];
			UiTestHelper.OnUi(a, () =>
			{
				Select(a, 0, 2);
				Send(a, new EditDeleteCommand());
				Assert.Equal("true,,true", Xml(a, "Deleted"));
				Assert.Equal(3, a.GridView.Rows.Count);
				Send(a, new EditUndoCommand());
				Assert.Equal(",,", Xml(a, "Deleted"));
				Assert.False(a.OperationManager.CanUndo);
				Send(a, new EditRedoCommand());
				Assert.Equal("true,,true", Xml(a, "Deleted"));
			});
			Close(editors);
		}

		[Fact]
		public void SelectedRowsKeepTheirOrderThroughPasteUndoAndRedo()
		{
			GridViewEditor[] editors = Show(null, Rows, "<rows/>");
			GridViewEditor a = editors[0], b = editors[1];
			UiTestHelper.OnUi(a, () =>
			{
				Send(a, new EditSelectAllCommand());
				Send(a, new EditCopyCommand());
				Send(b, new EditPasteCommand());
				Assert.Equal("a,b,c", Xml(b));
				Send(b, new EditUndoCommand());
				Send(b, new EditRedoCommand());
				Assert.Equal("a,b,c", Xml(b));
				Assert.Equal(new[] { "a", "b", "c" }, b.GridView.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["name"].Value));
			});
			Close(editors);
		}
	}
}
