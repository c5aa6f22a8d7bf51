using System.Windows.Forms;
using TELTATRO;
using TELTATRO.AppKit;

namespace TELTATRO.CommonDialogsKit
{
  #region FEATURE_GRIDDER

    /// <summary>
    /// The GridPreview provides rendering support for the visual grid.
    /// </summary>
    public class GridPreview : System.Windows.Forms.UserControl {
    /// <summary>
    /// Gets or sets the Griddifier
    /// </summary>
    public Griddifier Grid {
      get => mGrid;
      set => mGrid = value;
    }
    /// <summary>
    /// Starts with a default Griddifier, so painting works before Grid is set.
    /// </summary>
    private Griddifier mGrid = new Griddifier();

    /// <summary>
    /// Creates the GridPreview.
    /// </summary>
    public GridPreview() {
      this.Dock = DockStyle.Fill;
      // The grid is drawn across the whole client area, so all of it is drawn again on a resize.
      this.ResizeRedraw = true;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // No resources of its own; disposal is left to the base control.
      base.Dispose( disposing );
    }

    #region override of OnPaint()
    protected override void OnPaint(PaintEventArgs e) {
      base.OnPaint(e);

      DrawContext context = new DrawContext(e); 
      // Draws across the whole client area, so a resize changes the preview.
      mGrid.Draw(context, ClientRectangle);
    }
    #endregion
  }
  #endregion
}
