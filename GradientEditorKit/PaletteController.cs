/*
 * Opens and focuses two docked panes, one listing gradients and one listing textures, in answer to
 * two view commands. OnCommand dispatches by command type; each handler, in the update pass,
 * reports the command enabled and checked while its pane exists, and otherwise either focuses the
 * existing pane or installs a new one and has the editor load its view. NewPaneView picks the view
 * by the pane's name, so the names set in the Install methods, the FindPane lookups and that
 * dispatch must agree. Open sends palette files to the gradients pane through the same command.
 */
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using TELTATRO;
using TELTATRO.AppKit;
using TELTATRO.XmlKit;
using TELTATRO.CoreKit;


namespace TELTATRO.GradientEditorKit
{
	/// <summary>
	/// Summary description for PaletteController.
	/// </summary>
    public class PaletteController : ResponderController, IResponderController, IPaneLoader
    {
        /// <summary>
        /// Creates a texture viewer pane, attach it to the specified pane dock,
        /// and returns the texture viewer pane.
        /// </summary>
        /// <param name="podDock"></param>
        /// <returns></returns>
        public Pane InstallTextureViewerPane(IPaneDock podDock)
        {
            // This name is what FindPane looks up and NewPaneView dispatches on.
            string name = "TextureViewer";
            Pane pane = new Pane();
            pane.Name = name;
            pane.PaneStyle = PaneStyle.DockStrip;
            pane.Dock = DockStyle.Left;
            pane.Width = 200;
            return podDock.InstallPane(pane);
        }
        /// <summary>
        /// Creats a pane view for the specifed pane containing the actual pane view content,
        /// and returns it.
        /// </summary>
        /// <param name="pane"></param>
        /// <returns></returns>
        public IPaneView NewTextureViewerPaneView(Pane pane)
        {
            pane.Title = "Textures";
            // A new command object is made only to borrow its image for the pane.
            pane.Image = new ViewOpenTextureViewerCommand().Image;
            return new TextureView();
        }
        protected bool OnViewOpenTextureViewerCommand(CommandContext cc)
        {
            Editor editor = this.Editor;
            Pane textureViewerPane = editor.PaneDock.FindPane("TextureViewer");
            // In the update pass nothing is opened; the checkmark only shows whether the pane is
            // already installed.
            if (cc.InUpdate)
            {
                cc.Enabled = true;
                cc.Checked = textureViewerPane != null;
                return true;
            }

            // An existing pane is only brought to the front, so repeating the command never
            // installs a second one.
            if (textureViewerPane != null)
            {
                textureViewerPane.BringPaneToFrontAndFocus();
                return true;
            }
            textureViewerPane = this.InstallTextureViewerPane(editor.PaneDock);
            editor.LoadPaneView(textureViewerPane);
            textureViewerPane.BringPaneToFrontAndFocus();

            return true;
        }
        /// <summary>
        /// Creates a gradient viewer pane, attach it to the specified pane dock,
        /// and returns the gradient viewer pane.
        /// </summary>
        /// <param name="podDock"></param>
        /// <returns></returns>
        public Pane InstallPaletteViewerPane(IPaneDock podDock)
        {
            string name = "PaletteViewer";
            Pane pane = new Pane();
            pane.Name = name;
            pane.PaneStyle = PaneStyle.DockStrip;
            pane.Dock = DockStyle.Left;
            pane.Width = 200;
            return podDock.InstallPane(pane);
        }
        /// <summary>
        /// Creats a pane view for the specifed pane containing the actual pane view content,
        /// and returns it.
        /// </summary>
        /// <param name="pane"></param>
        /// <returns></returns>
        public IPaneView NewPaletteViewerPaneView(Pane pane)
        {
            pane.Title = "Gradients";
            pane.Image = new ViewOpenPaletteViewerCommand().Image;
            return new PaletteViewer();
        }

        public IPaneView NewPaneView(Pane pane)
        {
            // Any pane name other than the two handled here yields null.
            if (pane.Name == "PaletteViewer")
            {
                return this.NewPaletteViewerPaneView(pane);
            }
            if (pane.Name == "TextureViewer")
            {
                return this.NewTextureViewerPaneView(pane);
            }
            return null;
        }

        protected bool OnViewOpenPaletteViewerCommand(CommandContext cc)
        {
            Editor editor = this.Editor;
            Pane gradientViewerPane = editor.PaneDock.FindPane("PaletteViewer");
            if (cc.InUpdate)
            {
                cc.Enabled = true;
                cc.Checked = gradientViewerPane != null;
                return true;
            }

            if (gradientViewerPane != null)
            {
                // An IUrl argument is opened in the existing pane's view, which is treated as an
                // Editor, before the pane is focused.
                if (cc.Argument is IUrl)
                {
                    ((Editor)gradientViewerPane.View).Open(cc.Argument as IUrl);
                }
                gradientViewerPane.BringPaneToFrontAndFocus();
                return true;
            }
            gradientViewerPane = this.InstallPaletteViewerPane(editor.PaneDock);
            editor.LoadPaneView(gradientViewerPane);
            gradientViewerPane.BringPaneToFrontAndFocus();
            // The url is opened only after LoadPaneView has given the new pane its view.
            if (cc.Argument is IUrl)
            {
                ((Editor)gradientViewerPane.View).Open(cc.Argument as IUrl);
            }

            return true;
        }

        public bool OnCommand(CommandContext cc)
        {
            // Commands other than the two view commands leave rc false, reporting them unhandled.
            bool rc = false;
            if (cc.Command is ViewOpenPaletteViewerCommand)
            {
                rc = this.OnViewOpenPaletteViewerCommand(cc);
            }
            else if (cc.Command is ViewOpenTextureViewerCommand)
            {
                rc = this.OnViewOpenTextureViewerCommand(cc);
            }
            return rc;
        }

        public PaletteController(Editor e) : base(e)
        {
        }

        public bool Open(IUrl url)
        {
            if (url.HasExtensionIn(PaletteFile.Extension))
            {
                // A palette file asked to be opened as text or xml is left to other handling and
                // false is returned; otherwise the gradients pane is opened with the url passed to
                // the command.
                if (url.OpenAs != "text" &&
                    url.OpenAs != "xml")
                {
                CommandRouter.TryInvoke(this.Editor, this.Editor, new ViewOpenPaletteViewerCommand(url));
                return true;
                }
            }
            return false;
        }
    }


    //============================================================

    [FileCommandGroup]
    public class FileNewPaletteCommand : Command
    {
        public override string MenuTitle
        {
            get
            {
                return S.Get(12, "New Palette...");
            }
        }
        /// <summary>
        /// Replaces the default tooltip, which would strip '&amp;' and trailing dots from the
        /// title, for example turning "New Palette..." into "New Palette".
        /// </summary>
        public override string ToolTipText
        {
            get
            {
                return S.Get(13, "Create a new palette");
            }
        }
        public override Image Image
        {
            get
            {
                // LoadImage makes a new image on each read and gives null when the resource is
                // absent.
                return LoadImage(typeof(Resources), "GradientEditor/FileNewPaletteCommand.Image");
            }
        }
    }
}
