/*
 * Adds one word to the capture editor pane's ignored-word collection as an undoable change and
 * mirrors that collection into the root node's ignoredWords attribute. Do saves the old attribute
 * text, writes the new one and removes the word from each shape's spell error list; Undo writes
 * the saved text back, nulls the collection and resets shapes that had errors.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml;
using TELTATRO.MoviePlayerKit;
using TELTATRO.XmlKit;
using TELTATRO.XmlConditionsKit;
using TELTATRO.AppKit;
using TELTATRO.SpellCheckKit;

namespace TELTATRO.CaptureEditorKit
{
    public class IgnoreWordTextChange : CaptureEditorChange
    {
        string mSaved;
        string mWord;

        public IgnoreWordTextChange(string word)
        {
            mWord = word;
        }

        public override void Do()
        {
            CaptureEditorPaneView cePaneView = Operation.Originator as CaptureEditorPaneView;
            XmlNode captureNode = cePaneView.Root;
            cePaneView.IgnoredWords[mWord] = mWord;
            // Read before the overwrite below, so that Undo restores text without the new word.
            mSaved = captureNode.GetAttributeString("ignoredWords");
            captureNode.SetAttribute("ignoredWords", cePaneView.IgnoredWords.ToString());
            foreach (Shape shape in cePaneView.Shapes)
            {
                if (shape.SpellErrors != null)
                {
                    SpellErrorList spellErrorList = (SpellErrorList)shape.SpellErrors;
                    spellErrorList.Remove(mWord);
                }
            }
        }
        public override void Undo()
        {
            CaptureEditorPaneView cePaneView = Operation.Originator as CaptureEditorPaneView;
            XmlNode captureNode = cePaneView.Root;
            captureNode.SetAttribute("ignoredWords", mSaved);
            cePaneView.IgnoredWords = null;
            foreach (Shape shape in cePaneView.Shapes)
            {
                if (shape.SpellErrors != null)
                {
                    // Rather than re-adding the removed entries, clearing the errors and
                    // SpellChecked leaves these shapes to be checked again.
                    shape.SpellErrors = null;
                    shape.SpellChecked = false;
                }
            }
        }
    }
}
