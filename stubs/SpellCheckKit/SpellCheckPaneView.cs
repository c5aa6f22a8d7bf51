// Stand-in for the spell-check pane of TELTATRO.SpellCheckKit, a subsystem: it checks the text of
// the open capture's text shapes (a shape's Text attribute) with the SSCE engine (013), fills each
// shape's SpellErrors, lists the misspelt words with their suggestions, and ignores a word through
// the capture editor's IgnoreWordTextChange (004), an undoable operation. Shapes the editor marks
// as not checked (after an undo, or when it rebuilds its shapes) are checked again on the pane's
// timer. No replacing and no dictionary editing.
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

using TELTATRO.AppKit;
using TELTATRO.CaptureEditorKit;
using TELTATRO.CommonInterfacesKit;
using TELTATRO.MoviePlayerKit;
using TELTATRO.SpellCheckSSCEKit;

namespace TELTATRO.SpellCheckKit
{
	public class SpellCheckPaneView : PaneView
	{
		#region Local Data
		private static readonly Regex smWord = new Regex(@"\p{L}+(?:'\p{L}+)*");
		private readonly ListView mList = new ListView();
		private readonly Button mIgnore = new Button();
		private readonly Timer mTimer = new Timer();
		private readonly Dictionary<string, string> mSuggestions = new Dictionary<string, string>();
		private static ISpellCheckEngine smEngine;
		private CaptureEditorPaneView mView;
		#endregion

		#region Constructors
		public SpellCheckPaneView()
		{
			mList.Name = "mList";
			mList.View = View.Details;
			mList.FullRowSelect = true;
			mList.MultiSelect = false;
			mList.HideSelection = false;
			mList.Dock = DockStyle.Fill;
			mList.Columns.Add("Word", 90);
			mList.Columns.Add("Suggestions", 300);
			mList.SelectedIndexChanged += delegate { mIgnore.Enabled = mList.SelectedItems.Count > 0; };
			mIgnore.Name = "mIgnore";
			mIgnore.Text = "&Ignore";
			mIgnore.Dock = DockStyle.Bottom;
			mIgnore.Enabled = false;
			mIgnore.Click += delegate { OnIgnore(); };
			Controls.Add(mList);
			Controls.Add(mIgnore);
			mTimer.Interval = 300;
			mTimer.Tick += delegate
			{
				if (Visible)
					CheckCapture();
			};
			mTimer.Start();
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Checks the shapes of the open capture that are not checked yet and lists the words that
		/// their errors hold.
		/// </summary>
		public void CheckCapture()
		{
			MdiEditor root = Pane != null ? Pane.Parent as MdiEditor : null;
			CaptureEditor capture = root != null ? root.ActiveEditor as CaptureEditor : null;
			mView = capture != null ? capture.CaptureEditorPaneView : null;
			List<string> words = new List<string>();
			if (mView != null)
			{
				foreach (Shape shape in mView.Shapes)
				{
					if (!shape.SpellChecked)
						CheckShape(shape);
					if (shape.SpellErrors != null)
						foreach (string word in (SpellErrorList)shape.SpellErrors)
							if (!words.Contains(word))
								words.Add(word);
				}
			}
			Fill(words);
		}
		#endregion

		#region Protected Functions
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				mTimer.Dispose();
			base.Dispose(disposing);
		}
		#endregion

		#region Helper Functions
		/// <summary>
		/// The words of the shape's text that the engine does not know and the capture does not
		/// ignore become its SpellErrors; a shape without text gets none.
		/// </summary>
		private void CheckShape(Shape shape)
		{
			XmlElement element = shape.XmlSource as XmlElement;
			if (element != null && element.HasAttribute("Text"))
			{
				SpellErrorList errors = new SpellErrorList();
				foreach (Match m in smWord.Matches(element.GetAttribute("Text")))
				{
					if (!mView.IgnoredWords.ContainsKey(m.Value) && !errors.Contains(m.Value)
						&& Engine.SpellCheck(m.Value) != SpellingError.None)
						errors.Add(m.Value);
				}
				shape.SpellErrors = errors;
			}
			shape.SpellChecked = true;
		}

		/// <summary>
		/// The SSCE engine of the program, set up for the language of the user interface (English
		/// when none is set).
		/// </summary>
		private static ISpellCheckEngine Engine
		{
			get
			{
				if (smEngine == null)
				{
					CultureInfo culture = CultureInfo.CurrentUICulture;
					smEngine = new SSCEWrapper();
					smEngine.InitForLanguage(culture.Equals(CultureInfo.InvariantCulture) ? "en" : culture.TwoLetterISOLanguageName);
				}
				return smEngine;
			}
		}

		/// <summary>
		/// Lists the words with their suggestions, unless the list shows them already.
		/// </summary>
		private void Fill(List<string> words)
		{
			if (mList.Items.Count == words.Count)
			{
				int same = 0;
				while (same < words.Count && mList.Items[same].Text == words[same])
					same++;
				if (same == words.Count)
					return;
			}
			string selected = mList.SelectedItems.Count > 0 ? mList.SelectedItems[0].Text : null;
			mList.BeginUpdate();
			mList.Items.Clear();
			foreach (string word in words)
			{
				string suggestions;
				if (!mSuggestions.TryGetValue(word, out suggestions))
					mSuggestions[word] = suggestions = string.Join(", ", Engine.Suggest(word).ToArray());
				ListViewItem item = mList.Items.Add(word);
				item.SubItems.Add(suggestions);
				item.Selected = word == selected;
			}
			mList.EndUpdate();
			mIgnore.Enabled = mList.SelectedItems.Count > 0;
		}

		/// <summary>
		/// Ignores the selected word in the open capture, as an operation of its editor.
		/// </summary>
		private void OnIgnore()
		{
			if (mView == null || mList.SelectedItems.Count == 0)
				return;
			string word = mList.SelectedItems[0].Text;
			Operation op = mView.StartOperation("Ignore Word");
			op.AddChange(new IgnoreWordTextChange(word));
			op.Run();
			CheckCapture();
		}
		#endregion
	}
}
