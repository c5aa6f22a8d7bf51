/*
 * Shows an editor's XML rows in a data grid and turns cell edits and edit commands into undoable
 * operations on that editor. Commands arrive through OnCommand, which sends them to the copy, cut,
 * delete, paste, new, rename and select-all handlers. Each handler answers the enable query when
 * the context is in update mode; otherwise it acts on the editor that CommandRouter finds for the
 * view. Cut only marks the selected rows and publishes them on the shared pasteboard; the rows are
 * removed when a paste in the same format is reported. Edited cells pass checks for restricted
 * characters and unique keys, then run a set operation. The mInOperation counter keeps SetPath and
 * re-entrant value changes from acting while that operation runs. After sorting, display and
 * source row indices differ, so DisplayIndex2SrcIndex and SourceIndex2DisplayIndex translate
 * between them.
 */
namespace TELTATRO.GridViewEditorKit
{
  using System.Windows.Forms;
  using System.Text;
  using System;
  using System.Xml;
  using System.Collections.Generic;
  using System.Drawing;
  using TELTATRO.AppKit;
  using TELTATRO.CoreKit;
  using TELTATRO.XmlKit;

  public class GridViewPaneView : CustomDataGridView, IPaneView, IPasteboardOwner, IPasteboardNotificationSink, IEditorClosedEventSink
  {    
    #region Internal fields ----------------------------------------------------
    /// <summary>
    /// Column names whose values must stay unique across rows. OnCellValidating checks them, and
    /// the first entry picks the default current cell in SelectDefaultCurrentCell.
    /// </summary>
    private StringList mUniqueKeyColumns = new StringList();
    /// <summary>
    /// Maps a column name to characters that a new value in that column may not contain; an edit
    /// holding any of them is cancelled during validation.
    /// </summary>
    private Dictionary<string, char[]> mRestrictedChars = new Dictionary<string, char[]>();

    /// <summary>
    /// Rows marked as cut but not yet removed, or null when no cut is pending. Assign through
    /// CutSelection so that the old and new rows are redrawn.
    /// </summary>
    private Selection         mCutSelection;
    /// <summary>
    /// Blink timer for the cut rows; it exists only while two different cut images are set, and
    /// ResetCutLook and Detach stop and dispose it.
    /// </summary>
    private Timer             mCutNodeTimer;
    private Selection         mCutNodeTimerSelection;
    /// <summary>
    /// Flipped on each blink tick and exposed read-only through UseAltState.
    /// </summary>
    private bool              mUseAltState;
    private Image             mCutNodeAltImage;
    private Image             mCutNodeImage;
    /// <summary>
    /// Nesting counter raised while SetSelection runs, so OnSelectionChanged does not rebuild
    /// mSelection from the grid's intermediate selection states.
    /// </summary>
    private int               mInSetSelection = 0;
    private Selection         mSelection;
    private Pane              mPane;
    /// <summary>
    /// Counter set from outside; while it is nonzero, cell value changes do not start set
    /// operations.
    /// </summary>
    private int               mDisableOperations = 0;
    /// <summary>
    /// Nesting counter raised while a cell edit runs its set operation; it blocks re-entry in
    /// OnCellValueChanged and makes SetPath return at once.
    /// </summary>
    private int               mInOperation       = 0;
    /// <summary>
    /// Name of the read-only column last double-clicked to open properties; any single cell click
    /// resets it.
    /// </summary>
    private string            mDoubleClickedColumn = null;
    #endregion Internal fields -------------------------------------------------

    #region Contruction --------------------------------------------------------
    /// <summary>
    /// Starts with an empty Selection and suspends layout while the grid styles and behavior flags
    /// are applied.
    /// </summary>
    public GridViewPaneView() : base()
    {
      this.SuspendLayout();
      this.mSelection     = new Selection(this);
      
      // set better look
      this.BorderStyle     = BorderStyle.None;
      this.DefaultCellStyle = new DataGridViewCellStyle();
      this.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      this.DefaultCellStyle.BackColor = Color.DarkGray;
      this.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.DefaultCellStyle.ForeColor = Color.Black;
      this.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
      this.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
      // Long cell text wraps inside the cell instead of being clipped.
      this.DefaultCellStyle.WrapMode = DataGridViewTriState.True;

      this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle();
      this.ColumnHeadersDefaultCellStyle.BackColor = Color.Silver;
      this.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;

      this.GridColor = Color.DarkGray;
      this.BackgroundColor = SystemColors.Window;
      // Full-row selection is what lets SelectedRows drive the Selection, copy, delete and the set
      // operations.
      this.SelectionMode   = DataGridViewSelectionMode.FullRowSelect;
      this.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.AllowUserToResizeRows   = false;
      // With no new-row placeholder, RowCount counts only data rows in the index scans further
      // down.
      this.AllowUserToAddRows      = false;
      this.AllowUserToOrderColumns = true;
      this.AutoSize = true;

      this.SupportsFind = true;

      this.ResumeLayout(false);
    }
    #endregion Construction ----------------------------------------------------

    #region Destruction --------------------------------------------------------
    /// <summary>
    /// Detach tells the pasteboard that this owner is going away and stops the cut timer; it runs
    /// only on explicit disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        this.Detach();
      }
      base.Dispose(disposing);
    }

    protected void ClearUI()
    {
      this.Editor.ClearUI();
    }
    #endregion Destruction -----------------------------------------------------

    #region Overrides ----------------------------------------------------------
    /// <summary>
    /// While a cell is being edited, undo and redo are reported disabled and handled, so the
    /// operation history is not touched mid-edit. Rename and open still go to OnEditRenameCommand,
    /// which commits and moves on, and every other command is left to the base class rather than
    /// this method's list.
    /// </summary>
    public override bool OnCommand(CommandContext cc)
    {
      if (this.EditingControl != null)  // in cell edit mode is some commands discouraged - let instead the cell edit control handle it
      {
        if (cc.Command is EditUndoCommand || cc.Command is EditRedoCommand)
        {
          cc.Enabled = false;
          return true;
        }
        else if (cc.Command is EditRenameCommand || cc.Command is ViewOpenSelectionCommand)
        {
          return this.OnEditRenameCommand(cc);
        }
        else
        {
          return base.OnCommand(cc);
        }
      }

      if (cc.Command is EditCopyCommand)
      {
        return this.OnEditCopyCommand(cc);
      }
      if (cc.Command is EditCutCommand)
      {
        return this.OnEditCutCommand(cc);
      }
      if (cc.Command is EditDeleteCommand)
      {
        return this.OnEditDeleteCommand(cc);
      }
      if (cc.Command is EditRenameCommand || cc.Command is ViewOpenSelectionCommand)
      {
        return this.OnEditRenameCommand(cc);
      }
      if (cc.Command is EditNewCommand)
      {
        return this.OnEditNewCommand(cc);
      }
      if (cc.Command is EditPasteCommand)
      {
        return this.OnEditPasteCommand(cc);
      }
      if (cc.Command is EditSelectAllCommand)
      {
        return this.OnEditSelectAllCommand(cc);
      }
      
      return base.OnCommand(cc);
    }

    public string ClipboardFormat
    {
      get
      {
        return this.Editor.ClipboardFormat;
      }
    }

    public Selection CutSelection
    {
      get
      {
        return mCutSelection;
      }
      // Restores the look of the previously cut rows and stops their timer, then caches the
      // display rows of the new value and starts its cut look. Assigning the current instance
      // again does nothing.
      set
      {
        if (mCutSelection == value)
          return;
        if (mCutSelection != null)
          this.ResetCutLook(mCutSelection);
        mCutSelection = value;
        if (mCutSelection != null)
        {
          mCutSelection.CacheDisplayRows();
          this.SetCutLook(mCutSelection);
        }
      }
    }

    public virtual void BroadcastWillChange()
    {
      Pasteboard.Shared.PasteboardOwnerWillChange(this);
    }
    
    /// <summary>
    /// Only declares this view as provider of plain text and of the editor's clipboard format; as
    /// pasteboard owner the view supplies the contents through ProvideData.
    /// </summary>
    protected virtual void CopyTo(Pasteboard pboard)
    {
      pboard.Clear();
      pboard.Declare(this, "text");       // may it be useful to diag target
      pboard.Declare(this, this.ClipboardFormat);
    }

    /// <summary>
    /// Copies to the pasteboard and records a duplicate of the selection as the pending cut; no
    /// rows are removed here. Cutting the same rows twice is a no-op.
    /// </summary>
    protected virtual void Cut()
    {
      if (this.Selection.EqualTo(this.CutSelection))
        return;       // already cut move
      this.CopyTo(Pasteboard.Shared);
      this.CutSelection = this.mSelection.Duplicate();
    }

    protected virtual void Delete()
    {
      Operation op = this.OperationOriginator.StartOperation(S.Get(6, @"Delete"));
      // With MarkDeleted the rows stay and only get a Deleted attribute, all in one change;
      // otherwise they are all removed in one change.
      if (this.Editor.MarkDeleted)
      {
        PropertyBag dict = new PropertyBag();
        foreach (DataGridViewRow row in this.SelectedRows)
        {
          // Property paths use the source row index, not the display index, so the right node is
          // marked when the grid is sorted. Example: display row 0 showing source row 3 yields
          // row/3/attribute/Deleted.
          dict[new DialogPropertyPath("row", this.DisplayIndex2SrcIndex(row.Index), "attribute", "Deleted")] = true;
        }
        op.AddChange(new PropertyChange(this.PropertyHolder, dict));
      }
      else
      {
        op.AddChange( new RemoveGridViewEditorChange(this.Selection.Duplicate()) );
      }
      op.Run();
    }

    protected virtual void Paste(InsertWhere where)
    {
      this.PasteFromPasteboard(where);
    }
    
    /// <summary>
    /// Parses the editor-format text from the shared pasteboard into a fragment and inserts it in
    /// one operation. NotifyPasted then reports the paste in this format, and OnSomebodyPasted
    /// reacts to such a report by removing rows that were cut.
    /// </summary>
    protected void PasteFromPasteboard(InsertWhere where)
    {
      string data = (string)Pasteboard.Shared.GetData(this.ClipboardFormat);
      // An empty pasteboard throws an OperationAppKitException with a user-facing message instead
      // of inserting nothing.
      if (data == null)
      {
        throw new OperationAppKitException(S.Get(7, @"No paste data in clipboard"));
      }
      XmlDocumentFragment fragment = this.Editor.Parse(data);
      Operation op = this.OperationOriginator.StartOperation(S.Get(8, @"Paste"));
      op.AddChange(new InsertGridViewEditorChange(fragment));
      op.Run();
      Pasteboard.Shared.NotifyPasted(this.ClipboardFormat);
    }

    /// <summary>
    /// In update mode this only reports whether rows are selected. Copying drops a pending cut, so
    /// a later paste no longer removes the earlier cut rows.
    /// </summary>
    protected override bool OnEditCopyCommand(CommandContext cc)
    {
      if (cc.InUpdate)
      {
        cc.Enabled = this.Selection.Count > 0;
        return true;
      }
      this.ClearUI();
      this.CopyTo(Pasteboard.Shared);
      this.CutSelection = null;
      return true;
    }

    /// <summary>
    /// Cut needs both delete and paste permission, because the cut rows are removed only once they
    /// are pasted.
    /// </summary>
    protected override bool OnEditCutCommand(CommandContext cc)
    {
      if (cc.InUpdate)
      {
        cc.Enabled = this.Selection.Count > 0 && this.Editor.CanDelete && this.Editor.CanPaste;
        return true;
      }
      this.ClearUI();
      this.Cut();
      return true;
    }
    
    /// <summary>
    /// When the editor forbids deletion, this returns false before the update check, so the command
    /// counts as unhandled rather than disabled.
    /// </summary>
    protected override bool OnEditDeleteCommand(CommandContext cc)
    {
      if (! this.Editor.CanDelete)
        return false;

      if (cc.InUpdate)
      {
        cc.Enabled = this.Selection.Count > 0 && this.Editor.CanDelete;
        return true;
      }
      this.ClearUI();
      // Dropping the pending cut first means that a paste after this deletion no longer removes
      // the previously cut rows.
      this.CutSelection = null;
      this.Delete();
      return true;
    }
     
    protected override bool OnEditPasteCommand(CommandContext cc)
    {
      if (cc.InUpdate)
      {
        cc.Enabled = this.Editor.CanAdd && this.Editor.CanPaste;
        if (cc.Enabled)
          cc.Enabled = Pasteboard.Shared.Contains(this.ClipboardFormat);
        return true;
      }
      // A paste while this view still holds a pending cut is refused with a message and marked
      // aborted; otherwise the rows are pasted and any cut state is cleared.
      if (this.CutSelection != null)
      {
        this.Editor.UA.Format(S.Get(9, @"Can't paste into source view"));
        this.Editor.UA.ConfirmOK();
        cc.Aborted = true;
        return true;
      }
      this.ClearUI();
      this.Paste(InsertWhere.After);
      this.CutSelection = null;
      return true;
    }

    /// <summary>
    /// Commits the current cell edit. OnCellClick queues it through BeginInvoke so that a checkbox
    /// toggle is committed right after the click, instead of when the cell loses focus.
    /// </summary>
    protected void HackCommit()
    {
      this.EndEdit(DataGridViewDataErrorContexts.Commit);
    }

    protected override void OnCellClick(DataGridViewCellEventArgs e)
    {
      // Any click resets the double-clicked column, and only OnCellMouseDoubleClick sets it again;
      // clicks on headers stop after the base call.
      mDoubleClickedColumn = null;
      base.OnCellClick(e);
      if (e.RowIndex < 0)
        return;
      if (e.ColumnIndex < 0)
        return;
      DataGridViewCell cell = this.Rows[e.RowIndex].Cells[e.ColumnIndex];
      if (cell is DataGridViewCheckBoxCell)
      {
        BeginInvoke(new HackDelegate(HackCommit));
      }
    }

    protected override void OnCellMouseDoubleClick(DataGridViewCellMouseEventArgs e)
    {
      base.OnCellMouseDoubleClick(e);
      if (e.RowIndex < 0)
        return;
      if (e.ColumnIndex < 0)
        return;
      // Only read-only columns open properties on double-click. The column name is stored before
      // invoking, so the command can read it through DoubleClickedColumn while it runs.
      if ( this.Columns[e.ColumnIndex].ReadOnly && this.Editor.CanRunProperties)
      {
        this.mDoubleClickedColumn = this.Columns[e.ColumnIndex].Name;
        CommandRouter.TryInvoke(this, this, new EditPropertiesCommand());      
      }
    }
    
    /// <summary>
    /// Formatting goes to the editor when one is found; before the view sits under an editor, only
    /// the base formatting applies.
    /// </summary>
    protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
    {
      base.OnCellFormatting(e);
      if (this.Editor != null)
      {
        this.Editor.OnCellFormatting(e);
      }
    }

    /// <summary>
    /// Always passes false, so the grid never shows its default error dialog for data errors.
    /// </summary>
    protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
    {
      base.OnDataError(false, e);
    }

    /// <summary>
    /// Starting a cell edit drops any pending cut.
    /// </summary>
    protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
    {
      this.CutSelection = null;
      base.OnCellBeginEdit(e);
    }

    protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
    {
      // check if actual change
      DataGridViewCell cell = this.Rows[e.RowIndex].Cells[e.ColumnIndex];
      DataGridViewColumn column = this.Columns[e.ColumnIndex];
      // The checks run only when the formatted value differs from the cell's current one, so
      // leaving a cell unchanged never trips the uniqueness check against its own value.
      if (! e.FormattedValue.Equals(cell.FormattedValue))
      {
        // valid ?
        if (this.RestrictedChars.ContainsKey(column.Name))
        {
          // Each restricted character is tested in turn. The first one found reports the column
          // header, the value and the character, then cancels validation so the cell stays in edit
          // mode.
          foreach (char c in this.RestrictedChars[column.Name])
          {
            if (e.FormattedValue.ToString().IndexOf(c) > -1)
            {
              // Focus is saved before the report and restored after it, returning focus to the
              // edit control.
              CommandRouter.SaveFocus();
              UserAssistent ua = new UserAssistent();
              ua.Format(S.Get(24, @"The {0} ""{1}"" contains an invalid character ( {2} )"), column.HeaderText, e.FormattedValue, c);
              ua.ReportException();
              CommandRouter.RestoreFocus();
              e.Cancel = true;
              return;
            }
          }
        }
        // unique ?
        if ( this.UniqueKeyColumns.Contains(column.Name))
        {
          // Compares the proposed value with the stored values of every row. Example: typing "A"
          // in a key column where another row already holds "A" cancels the edit.
          DataGridViewCell collision = this.FindCellWithValue(e.ColumnIndex, e.FormattedValue);
          if (collision != null)
          {
            CommandRouter.SaveFocus();
            UserAssistent ua = new UserAssistent();
            ua.Format(S.Get(13, @"The {0} {1} is not unique"), column.HeaderText, string.Format("\"{0}\"", e.FormattedValue));
            ua.ReportException();
            CommandRouter.RestoreFocus();
            e.Cancel = true;
            return;
          }
        }
      }
      base.OnCellValidating(e);
    }

    protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
    {
      // A changed value becomes a set operation only when operations are not disabled, no editor
      // operation is running and this view is not already inside one. So values written while an
      // editor operation runs do not start another.
      if (this.DisableOperations == 0 && this.Editor.OperationManager.RunningOperation == null && this.mInOperation == 0)  // u cant stand a c# debug error when updating combobox
      {
        // Header rows and column 0 never start a set operation. The row index is converted to the
        // source index so that the property path names the XML row, not its sorted position.
        if (e.RowIndex >= 0 && e.ColumnIndex > 0)
        {
          this.CutSelection = null;
          int index               = this.DisplayIndex2SrcIndex(e.RowIndex);
          DataGridViewCell cell   = this.Rows[e.RowIndex].Cells[e.ColumnIndex];
          DataGridViewColumn column = this.Columns[e.ColumnIndex];
          // The counter brackets RunSetOperation, so SetPath and a nested OnCellValueChanged
          // ignore values written during this operation.
          this.mInOperation ++;
          RunSetOperation(index, column.Name, cell.Value);
          this.mInOperation --;
        }
      }
      base.OnCellValueChanged(e);
    }

    protected override void OnCurrentCellChanged(EventArgs e)
    {
      if (this.Editor == null)
        return;
      // Command enabling is refreshed because some commands depend on the current cell, such as
      // rename, which needs CurrentCell to be set.
      CommandRouter.UpdateUI(this);     // [ SelectedRows.Count ]
      base.OnCurrentCellChanged(e);
    }
    
    /// <summary>
    /// Rebuilds mSelection from the selected grid rows by mapping each display row to its source
    /// index and fetching the editor's node for it. While the editor is loading or SetSelection is
    /// running, this returns early and also skips the base call, so SelectionChanged subscribers
    /// are not told.
    /// </summary>
    protected override void OnSelectionChanged(EventArgs e)
    {
      if (this.Editor == null)
        return;
      if (this.Editor.Loading > 0)
        return;
      if (this.mInSetSelection > 0)
        return;
      CommandRouter.UpdateUI(this);
      
      List<object> list = new List<object>();
      int row;
      foreach (DataGridViewRow view_row in this.SelectedRows)
      {
        row = this.DisplayIndex2SrcIndex(view_row.Index);
        list.Add( this.Editor.GetNodeAt(row));
      }
      this.mSelection = new Selection(this, list);

      base.OnSelectionChanged(e);
    }

    protected override void OnSizeChanged(EventArgs e)
    {      
      this.StretchColumns();
      base.OnSizeChanged(e);
    }

    /// <summary>
    /// Sorting moves rows, so the cached display rows of the current and cut selections are
    /// recomputed; the cut look invalidates rows by those cached numbers.
    /// </summary>
    protected override void OnSorted(EventArgs e)
    {
      if (this.Selection != null)
        this.Selection.CacheDisplayRows();
      if (this.CutSelection != null)
        this.CutSelection.CacheDisplayRows();
      base.OnSorted(e);
    }
    
    // file edit commands
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      // While a visible cell editor is open, Ctrl+C and Ctrl+V move plain text through the shared
      // pasteboard instead of whole rows. Both keys are consumed even for editors that are not
      // text boxes, and every other key returns false without the base handling.
      if (this.EditingControl != null && this.EditingControl.Visible)
      {
        if (keyData == (Keys.Control | Keys.C))
        {
          DataGridViewTextBoxEditingControl control = this.EditingControl as DataGridViewTextBoxEditingControl;
          if (control != null)
          {
            // Declaring with no owner and setting the text directly keeps the copied cell text
            // independent of this view's ProvideData.
            Pasteboard.Shared.Clear();
            Pasteboard.Shared.Declare(null, "text");
            Pasteboard.Shared.SetData("text", control.SelectedText);
          }
          return true;
        }
        else if (keyData == (Keys.Control | Keys.V))
        {
          DataGridViewTextBoxEditingControl control = this.EditingControl as DataGridViewTextBoxEditingControl;
          if (control != null)
          {
            control.SelectedText = (string)Pasteboard.Shared.GetData("text"); 
          }
          return true;
        }
        return false;
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }
    #endregion Overrides -------------------------------------------------------

    #region IPaneView ----------------------------------------------------------
    /// <summary>
    /// These explicit interface members forward to the control's own Focus, Name, Visible and
    /// ContainsFocus.
    /// </summary>
    bool IPaneView.Focus()
    {
      return base.Focus();
    }

    string IPaneView.Name
    {
      get
      {
        return base.Name;
      }
      set
      {
        base.Name = value;
      }
    }

    bool IPaneView.Visible
    {
      get
      {
        return base.Visible;
      }
      set
      {
        base.Visible = value;
      }
    }

    bool IPaneView.ContainsFocus
    {
      get
      {
        return base.ContainsFocus;
      }
    }
    #endregion IPaneView -------------------------------------------------------
    
    #region Cut look -----------------------------------------------------------
    public Image CutNodeAltImage
    {
      get
      {
        return mCutNodeAltImage;
      }
      set
      {
        this.mCutNodeAltImage  = value;
      }
    }
    
    public Image CutNodeImage
    {
      get
      {
        return mCutNodeImage;
      }
      set
      {
        this.mCutNodeImage  = value;
      }
    }

    public bool UseAltState
    {
      get
      {
        return mUseAltState;
      }
    }

    /// <summary>
    /// Returns the display indices of the selected rows, in SelectedRows order.
    /// </summary>
    protected List<int> SaveRowIndeces()
    {
      List<int> list = new List<int>();
      foreach (DataGridViewRow row in this.SelectedRows)
      {        
        list.Add(row.Index);
      }
      return list;
    }

    /// <summary>
    /// Each tick flips the alternate state and invalidates only the row-header strip of every
    /// cached cut row, so only the cut marker is repainted.
    /// </summary>
    protected void OnCutNodeTimer(object sender, EventArgs e)
    {            
      if (this.mCutNodeTimerSelection != null)
      {
        this.mUseAltState = ! this.mUseAltState;
        Rectangle rect;
        foreach (int row in this.mCutSelection.CachedDisplayRows)
        {
          rect = this.GetRowDisplayRectangle(row, true);
          rect.Width = this.RowHeadersWidth;
          this.Invalidate(rect);
        }
      }
    }

    /// <summary>
    /// Stops and disposes the blink timer, then invalidates the full rows of sel so they repaint
    /// without the cut look; a null sel only stops the timer.
    /// </summary>
    protected void ResetCutLook(Selection sel)
    {
      if (this.mCutNodeTimer != null)
      {
        this.mCutNodeTimer.Stop();
        this.mCutNodeTimer.Dispose();
        this.mCutNodeTimer = null;
      }
      if (sel == null)
        return;
      Rectangle rect;
      foreach (int row in sel.CachedDisplayRows)
      {
        rect = this.GetRowDisplayRectangle(row, true);
        this.Invalidate(rect);
      }
    }

    /// <summary>
    /// Invalidates the cut rows so they repaint with the cut look, and starts a 1000 ms blink timer
    /// only when the two cut images differ. It reads cached display rows, so CacheDisplayRows must
    /// have run first, as the CutSelection setter ensures.
    /// </summary>
    protected void SetCutLook(Selection sel)
    {
      if (this.mCutSelection == null)
        return;
      Rectangle rect;
      foreach (int row in this.mCutSelection.CachedDisplayRows)
      {
        rect = this.GetRowDisplayRectangle(row, true);
        this.Invalidate(rect);
      }
      if (this.mCutNodeAltImage != this.mCutNodeImage)
      {
        this.mUseAltState = false;
        this.mCutNodeTimerSelection = sel;
        this.mCutNodeTimer = new Timer();
        this.mCutNodeTimer.Interval = 1000;
        this.mCutNodeTimer.Tick += new System.EventHandler(this.OnCutNodeTimer);
        this.mCutNodeTimer.Start();
      }
    }
    #endregion Cut look --------------------------------------------------------
    #region Selection ----------------------------------------------------------
    /// <summary>
    /// Gives other code access to the counter, so it can hold off OnSelectionChanged the same way
    /// SetSelection does.
    /// </summary>
    public int InSetSelection
    {
      get
      {
        return this.mInSetSelection;
      }
      set
      {
        this.mInSetSelection = value;
      }
    }

    public Selection Selection
    {
      get
      {
        return this.mSelection;
      }
      set
      {
        this.SetSelection(value);
      }
    }

    /// <summary>
    /// Makes the first unique-key column of the first selected row the current cell, so editing and
    /// rename start in the key column. Invisible cells are skipped because they cannot be made
    /// current.
    /// </summary>
    protected void SelectDefaultCurrentCell()
    {
      if (this.mUniqueKeyColumns.Count > 0 && this.SelectedRows.Count > 0)
      {
        DataGridViewCell cell = this.SelectedRows[0].Cells[this.mUniqueKeyColumns[0]];
        if (cell.Visible)
        {
          this.CurrentCell = cell;
        }
      }
    }
    
    /// <summary>
    /// The counter keeps OnSelectionChanged from overwriting mSelection while rows are selected one
    /// by one, and the finally block lowers it even if selecting throws. Each row is scrolled to in
    /// turn, so the last cached row ends up first displayed. sel must not be null.
    /// </summary>
    public void SetSelection(Selection sel)
    {
      try
      {
        this.mInSetSelection ++;
        this.ClearSelection();
        this.mSelection = sel;
        sel.CacheDisplayRows();
        foreach (int displayindex in sel.CachedDisplayRows)
        {
          this.SetSelectedRowCore(displayindex, true);
          base.FirstDisplayedScrollingRowIndex = displayindex;
        }
        this.SelectDefaultCurrentCell();
      }
      finally
      {
        this.mInSetSelection --;
      }
    }

    /// <summary>
    /// Selects the single row that holds node.
    /// </summary>
    public void SetSelection(XmlNode node)
    {
      this.SetSelection(new Selection(this, node));
    }
    #endregion Selection -------------------------------------------------------
    
    #region IPasteboardOwner and IPasteboardNotificationSink -------------------
    /// <summary>
    /// When another owner takes the pasteboard, the pending cut is dropped, so a later paste no
    /// longer removes these rows.
    /// </summary>
    public virtual void OnLostPasteboard(Pasteboard pb)
    {
      this.CutSelection = null;
    }

    /// <summary>
    /// Returns the outer XML of each selected node, one per line, for either declared format;
    /// Editor.Parse turns this text back into a fragment on paste.
    /// </summary>
    public virtual object ProvideData(string format)
    {
      StringBuilder sb = new StringBuilder();
      foreach (XmlNode node in this.Selection.Rows)
      {
        sb.AppendLine(node.OuterXml);
      }
      return sb.ToString();
    }
    #endregion IPasteboardOwner ------------------------------------------------

    #region IPaneView ----------------------------------------------------------
    public Pane Pane
    {
      get
      {
        return this.mPane;
      }
      set
      {
        this.mPane = value;
      }
    }

    /// <summary>
    /// Detaches itself from the pane before asking the pane to close; with no pane, it reports
    /// success.
    /// </summary>
    public bool PerformClose()
    {
      Pane pane = this.Pane;
      if (pane != null)
      {
        pane.View = null;
        return pane.PerformClose();
      }
      return true;
    }

    public virtual void SelectPrimary()
    {
      this.Focus();
      this.Select();
    }
    #endregion IPaneView -------------------------------------------------------

    #region IPasteboardNotificationSink ----------------------------------------
    /// <summary>
    /// When a paste in this view's format is reported while a cut is pending, the cut rows are
    /// removed in a separate Cut operation. The cut is cleared first, so its look is reset and a
    /// second report finds nothing to remove.
    /// </summary>
    public virtual void OnSomebodyPasted(Pasteboard pb, string format)
    {
      if (this.ClipboardFormat == format && this.CutSelection != null)
      {
        Selection sel = this.CutSelection.Duplicate();
        this.CutSelection = null;
        Operation op = this.OperationOriginator.StartOperation(S.Get(1, @"Cut"));
        op.AddChange( new RemoveGridViewEditorChange(sel) );
        op.Run();
      }
    }
    #endregion IPasteboardNotificationSink -------------------------------------
    
    #region Edit commands ------------------------------------------------------
    /// <summary>
    /// Asks the editor for the source text of a new item from the command argument; a null source
    /// aborts the command. Otherwise the text is parsed and appended like a paste, then the editor
    /// runs its after-add step and the grid is refocused.
    /// </summary>
    protected virtual bool OnEditNewCommand(CommandContext cc)
    {
      if (cc.InUpdate)
      {
        cc.Enabled = this.Editor.CanAdd;
        return true;
      }
      
      string source = this.Editor.CreateNewItemSource(cc.Argument);
      if (source == null)
      {
        cc.Aborted = true;
        return true;
      }
      this.CutSelection = null;
      XmlDocumentFragment fragment = this.Editor.Parse(source);
      Operation op = this.OperationOriginator.StartOperation(cc.Command.OperationName);
      op.AddChange(new InsertGridViewEditorChange(fragment));
      op.Run();
      this.Editor.OnAfterNewAdded(cc);
      this.Editor.GridView.Focus();
      return true;
    }

    /// <summary>
    /// Handles only calls without an argument. Outside edit mode it starts editing the current
    /// cell. Inside edit mode a successful commit moves to the next row, selects its key cell and
    /// edits it, so repeated renames step down the rows. Example: committing on row 2 of 5
    /// continues on row 3, while on the last row editing simply ends.
    /// </summary>
    protected bool OnEditRenameCommand(CommandContext cc)
    {
      if (cc.Argument != null)
        return false;
      if (cc.InUpdate)
      {
        cc.Enabled = this.CurrentCell != null && ! this.Editor.ReadOnly;
        return true;
      }
      this.CutSelection = null;
      if (this.IsCurrentCellInEditMode)
      {
        if (this.EndEdit(DataGridViewDataErrorContexts.Commit))
        {
          int index = this.CurrentCell.RowIndex + 1;
          if (index < this.Rows.Count)
          {
            this.ClearSelection();
            this.SetSelectedRowCore(index, true);
            this.SelectDefaultCurrentCell();
            this.BeginEdit(true);
          }
        
        }
      }
      else
      {
        this.BeginEdit(true);
      }
      return true;
    }

    /// <summary>
    /// Always enabled; selecting all drops a pending cut first.
    /// </summary>
    protected virtual bool OnEditSelectAllCommand(CommandContext cc)
    {
      if (cc.InUpdate)
      {
        cc.Enabled = true;
        return true;
      }
      this.CutSelection = null;
      base.SelectAll();
      return true;
    }
    #endregion Edit commands ---------------------------------------------------

    #region Accessors ----------------------------------------------------------
    /// <summary>
    /// There is no setter, so callers add entries to this dictionary instance.
    /// </summary>
    public Dictionary<string, char[]> RestrictedChars
    {
      get
      {
        return this.mRestrictedChars;
      }
    }

    public string DoubleClickedColumn
    {
      get
      {
        return this.mDoubleClickedColumn;
      }
      set
      {
        this.mDoubleClickedColumn = value;
      }
    }
    
    /// <summary>
    /// Callers raise this to make cell value changes skip set operations.
    /// </summary>
    public int DisableOperations
    {
      get
      {
        return mDisableOperations;
      }
      set
      {
        mDisableOperations = value;
      }
    }

    /// <summary>
    /// Looked up through CommandRouter on every access rather than stored. The as cast gives null
    /// when the editor found is not a GridViewEditor, which several handlers check for.
    /// </summary>
    public GridViewEditor Editor
    {
      get
      {
        return CommandRouter.FindEditor(this) as GridViewEditor;
      }
    }
    
    /// <summary>
    /// The editor serves as both operation originator and property holder, so every operation and
    /// property change started here targets it.
    /// </summary>
    public IOperationOriginator OperationOriginator
    {
      get
      {
        return this.Editor;
      }
    }

    public IPropertyHolder PropertyHolder
    {
      get
      {
        return this.Editor;
      }
    }

    public StringList UniqueKeyColumns
    {
      get
      {
        return mUniqueKeyColumns;
      }
      set
      {
        mUniqueKeyColumns = value;
      }
    }

    protected int InOperation
    {
      get
      {
        return mInOperation;
      }
      set
      {
        mInOperation = value;
      }
    }
    #endregion Accessors -------------------------------------------------------

    /// <summary>
    /// Rows tagged with an XML node are located through the editor; untagged rows are taken to be
    /// in source order, so the display index is returned unchanged. Example: a sorted display row 0
    /// tagged with the node at source position 4 yields 4.
    /// </summary>
    public virtual int DisplayIndex2SrcIndex(int displayrow)
    {
      XmlNode node = this.Rows[displayrow].Tag as XmlNode;
      if (node == null)
        return displayrow;
      return this.Editor.GetRowIndex(node);
    }

    /// <summary>
    /// Scans all rows linearly, comparing stored cell values with Equals, and returns the first
    /// match or null; values of different types, such as "1" and 1, never match.
    /// </summary>
    public DataGridViewCell FindCellWithValue(int col, object value)
    {
      int count = this.RowCount;
      for (int ix=0; ix<count; ix++)
      {
        DataGridViewCell cell = this.Rows[ix].Cells[col];
        if (cell.Value != null && cell.Value.Equals(value))
        {
          return cell;
        }
      }
      return null;
    }

    /// <summary>
    /// Writes a value from a path of the form row, source index, attribute, name into the matching
    /// cell. Other paths and unmapped columns are ignored, and a non-numeric index throws on
    /// parsing. Example: row/2/attribute/Name writes val into the column the editor maps Name to,
    /// in the display row of source row 2.
    /// </summary>
    public virtual void SetPath(PropertyPath path, object val)
    {
      if (this.mInOperation > 0)
        return;
      if (path.TryGetAt(0) == "row")
      {
        int srcrow = int.Parse(path.TryGetAt(1));
        int row = this.SourceIndex2DisplayIndex(srcrow);
        string assertion = path.TryGetAt(2);
        if (assertion == "attribute")
        {
          string propname = path.TryGetAt(3);
          string col = this.Editor.MapPropertyToColumn(propname);
          if (this.Columns.Contains(col) )
          {
            this.Rows[row].Cells[col].Value = val;
          }
        }
      }
    }
    
    /// <summary>
    /// Scans for the row whose cell-0 node has the given source index. An empty grid returns the
    /// index unchanged, and an index at or past the row count is clamped, so with 3 rows index 5
    /// gives 2. A row without a node returns the index unchanged, and no match throws
    /// ArgumentException.
    /// </summary>
    public virtual int SourceIndex2DisplayIndex(int srcrow)
    {
      int count = this.RowCount;
      if (count == 0)
        return srcrow;
      if (srcrow >= count)
        return count - 1;
      for (int ix=0; ix<count; ix++)
      {
        DataGridViewCell cell = this.Rows[ix].Cells[0];
        XmlNode node = cell.Value as XmlNode;
        if (node == null)
          return srcrow;

        int index = this.Editor.GetRowIndex(node);
        if (index == srcrow)
          return ix;
      }
      throw new System.ArgumentException(S.Get(5, @"Bad source row index"));
    }

    public void StretchColumns()
    {
    }
    #region IEditorClosedEventSink ---------------------------------------------
    public void OnEditorClosed(Editor e)
    {
      this.Detach();
    }
    #endregion IEditorClosedEventSink ------------------------------------------

    /// <summary>
    /// Called from both Dispose and OnEditorClosed; repeating it finds no timer to stop.
    /// </summary>
    public void Detach()
    {
      Pasteboard.Shared.PasteboardOwnerWillChange(this);
      if (this.mCutNodeTimer != null)
      {
        this.mCutNodeTimer.Stop();
        this.mCutNodeTimer.Dispose();
        this.mCutNodeTimer = null;
      }
    }
    
    /// <summary>
    /// Wraps one attribute change in its own operation. The title ends with the column header when
    /// prop names a column, and with prop itself otherwise.
    /// </summary>
    public void RunSetOperation(int row, string prop, object value)
    {
      DialogPropertyPath path = new DialogPropertyPath("row", row, "attribute", prop);
      string name = prop;
      if (this.Columns.Contains(prop))
      {
        name = this.Columns[prop].HeaderText;
      }
      Operation op = this.OperationOriginator.StartOperation(S.Get(10, @"Set ") + name);
      PropertyBag dict = new PropertyBag();
      dict[path] = value;
      PropertyChange change = new PropertyChange(this.PropertyHolder, dict);

      op.AddChange(change);
      op.TryRunWithUI();
    }

    /// <summary>
    /// Needs at least one selected row and uses the first entry of SelectedRows.
    /// </summary>
    public void RunSetSelectedRowOperation(string prop, object value)
    {
      int row = this.DisplayIndex2SrcIndex(this.SelectedRows[0].Index);
      this.RunSetOperation(row, prop, value);
    }

    public IResponder GetFirstResponder()
    {
      return this;
    }

    /// <summary>
    /// Continues the responder chain with the responder found for the parent control; a view
    /// without a parent ends the chain.
    /// </summary>
    public IResponder GetNextResponder()
    {
      if (this.Parent == null)
        return null;
      return CommandRouter.FindResponder(this.Parent);
    }

    public void UpdateUI()
    {
    }

    /// <summary>
    /// Parameterless delegate type that lets HackCommit be passed to BeginInvoke.
    /// </summary>
    private delegate void HackDelegate();
  }
}
