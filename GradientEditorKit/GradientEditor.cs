/*
 * Edits a gradient document as a properties dialog, keeping a GradientFile object and the editor's
 * XML Document in step. Opening either loads the gradient file from the XML the base editor opened
 * or, for a file not yet on disk, takes the new gradient file's own XML as the Document. Property
 * reads, writes and defaults go first to the gradient file and fall back to the base editor only
 * when it does not claim the path. The dialog shows a preview page at the bottom and two named
 * pages above it, starting on the basic one.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;

using TELTATRO;
using TELTATRO.CoreKit;
using TELTATRO.AppKit;
using TELTATRO.XmlKit;
using TELTATRO.MoviePlayerKit;

namespace TELTATRO.GradientEditorKit
{
	public class GradientEditor : PropertiesEditor
	{
        GradientFile mGradientFile;
        PaletteFile mPaletteFile;

        protected override void BuildStandardToolStripItems(ToolStrip strip)
        {
            base.BuildStandardToolStripItems(strip);
        }

        //============================================================

        public override bool OnCommand(CommandContext cc)
        {
            return base.OnCommand(cc);
        }

        
        //============================================================
        
        protected override void InitSaveFileDialog(SaveFileDialog dlg)
        {
            Dialog.AddFilterExtensionList(dlg, "Gradient File", "mcgrad");
            Dialog.AddFilterAll(dlg);
            // The gradient filter is added before the all-files filter, so it is the first entry;
            // FilterIndex is one-based, so 1 selects it.
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;
        }


        public override object GetDefaultValue(PropertyPath path, object defValue)
        {

            // Without a gradient file the base default is used; a null answer from the gradient
            // file also falls through to the base.
            if (this.mGradientFile != null)
            {
                object value = GradientFile.GetDefaultValue(path, defValue);
                if (value != null)
                {
                    return value;
                }
            }
            return base.GetDefaultValue(path, defValue);
        }

        public override void SetProperty(PropertyPath path, object value)
        {
            // The gradient file gets the first chance at the path; when it claims it, only the
            // dialog control is set to the new value and the base setter is skipped.
            if (GradientFile.OnSetProperty(path, value))
            {
                this.PropertiesDialog.SetControl(path, value);
                return;
            }
            base.SetProperty(path, value);
        }

        public override object TryGetProperty(PropertyPath path, object defValue)
        {
            object value = null;
            // value is filled only when the gradient file claims the path; otherwise the base
            // editor answers.
            if (GradientFile.OnGetProperty(path, defValue, ref value))
            {
                return value;
            }
            return base.TryGetProperty(path, defValue);
        }



	    //============================================================

        protected override void LoadPropertyPages()
        {
            // This name must match the "Basic" name given to AddPage below, or the dialog has no
            // such page to start on.
            this.StartupPage = "Basic";

            PropertiesDialog.BottomPage = new GradientPreviewDialogPage();
            PropertiesDialog.AddPage(new GradientBasicDialogPage(), "Basic");
            PropertiesDialog.AddPage(new GradientAdvancedDialogPage(), "Advanced");
            PropertiesDialog.EnableSplitter = true;
            PropertiesDialog.Splitter.AutoChangeLayout = false;
        }

        //============================================================


        public override void OnFileRenamedOutside(RenamedEventArgs e)
        {
            base.OnFileRenamedOutside(e);
        }

        public override void OnMainThreadFileSetEvent(FileSetEventArgs e)
        {
            base.OnMainThreadFileSetEvent(e);
        }

        //============================================================
        
        protected override void Open1(IUrl url)
        {
            // A fresh gradient file is made for every open, replacing any earlier one.
            mGradientFile = new GradientFile();

            if (url.DoesFileExist())
            {
                // LoadDocument reads this.Document, so it runs only after base.Open1; for a file
                // that does not exist the new gradient file's XML becomes the Document instead.
                base.Open1(url);
                mGradientFile.LoadDocument(this.Document);
            }
            else
            {
                this.Document = mGradientFile.XmlDocument;
            }
        }

        //============================================================
        
        public GradientFile GradientFile
        {
            set
            {
                // Setting the property replaces Document with the file's XML, or clears it for
                // null, so the two never point at different documents.
                if (value != null)
                {
                    Document = value.XmlDocument;
                }
                else
                {
                    Document = null;
                }
                mGradientFile = value;
            }
            get
            {
                return mGradientFile;
            }
        }

        //============================================================

        public override string RegistryRoot
        {
            get
            {
                return "GradientEditor";
            }
        }

        public override string TypeLabel
        {
            get
            {
                return "Gradient";
            }
        }

        //============================================================
        
        public GradientEditor()
        {
            HideExtension = true;
            HelpSystemCSHID = "CSHIDXXX";
		}

        //============================================================
        
        protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

        //============================================================
        
        public override void Init()
		{
			base.Init();
		}

        //============================================================
	}
}
