/*
 * Defines two grid commands: a view command that gives show-grid titles and a key tip, and a
 * dropdown menu command that, in PostInit, fills its dropdown with enable, show and edit grid
 * commands bound to the router's first responder.
 */
using TELTATRO.AppKit;

namespace TELTATRO.CommonDialogsKit
{
  #region FEATURE_GRIDDER
  [ViewCommandGroup]
  public class ViewShowGridCommand : TELTATRO.AppKit.Command {

    public override string MenuTitle => DialogStrings.Get(7, "Show Grid");
    public override string ToolTipText => DialogStrings.Get(33, "Show the Layout Grid");
    public override string KeyTip => "HG";
  }

  [MenuCommandGroup]
  public class MenuGridCommand : TELTATRO.AppKit.Command {

    public override string MenuTitle => DialogStrings.Get(27, "Grid");

    public override TELTATRO.AppKit.CommandControlType PrimaryControlType => TELTATRO.AppKit.CommandControlType.Dropdown;

    public override void PostInit(System.Windows.Forms.ToolStripItem item) {
      base.PostInit(item);

      // Add items from the shared group
      //
      System.Windows.Forms.ToolStripDropDown dropDown = base.GetDropDown(item);
      // Entries are added only when GetDropDown returns a dropdown for this item; otherwise the
      // menu stays empty.
      if (dropDown != null) {
        new ViewEnableGridCommand().AddTo(this.Router.FirstResponder, dropDown);
        new ViewShowGridCommand().AddTo(this.Router.FirstResponder, dropDown);
        new ViewEditGridCommand().AddTo(this.Router.FirstResponder, dropDown);
      }
    }
  }
  #endregion
}
