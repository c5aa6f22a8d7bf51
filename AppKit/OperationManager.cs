using System;
using System.Collections.Generic;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// The undo and redo stacks of an editor. RunningOperation is set while an operation's changes
	/// are done, undone or redone.
	/// </summary>
	public class OperationManager
	{
		#region Local Data
		private readonly List<Operation> mUndoStack = new List<Operation>();
		private readonly List<Operation> mRedoStack = new List<Operation>();
		private Operation mRunningOperation;
		private Operation mLastOperation;
		private int mChanges;
		#endregion

		#region Properties
		public Operation RunningOperation
		{
			get { return mRunningOperation; }
		}

		/// <summary>
		/// The operation last run, undone or redone: its originator reads the selection after it.
		/// </summary>
		public Operation LastOperation
		{
			get { return mLastOperation; }
		}

		/// <summary>
		/// The number of operations done, undone and redone; an editor compares it with the number
		/// at its last save to tell whether its document changed since.
		/// </summary>
		public int Changes
		{
			get { return mChanges; }
		}

		public bool CanUndo
		{
			get { return mUndoStack.Count > 0; }
		}

		public bool CanRedo
		{
			get { return mRedoStack.Count > 0; }
		}
		#endregion

		#region Public Functions
		public void Run(Operation op)
		{
			Perform(op, op.Do);
			ApplySelection(op, op.SelectionAfterDo);
			mUndoStack.Add(op);
			mRedoStack.Clear();
		}

		public void Undo()
		{
			if (!CanUndo)
				return;
			Operation op = mUndoStack[mUndoStack.Count - 1];
			mUndoStack.RemoveAt(mUndoStack.Count - 1);
			Perform(op, op.Undo);
			ApplySelection(op, op.SelectionAfterUndo);
			mRedoStack.Add(op);
		}

		public void Redo()
		{
			if (!CanRedo)
				return;
			Operation op = mRedoStack[mRedoStack.Count - 1];
			mRedoStack.RemoveAt(mRedoStack.Count - 1);
			Perform(op, op.Redo);
			ApplySelection(op, op.SelectionAfterDo);
			mUndoStack.Add(op);
		}
		#endregion

		#region Helper Functions
		/// <summary>
		/// Hands the selection the changes set (read after they ran) to an originator that takes it.
		/// </summary>
		private static void ApplySelection(Operation op, object selection)
		{
			IOperationSelectionTarget target = op.Originator as IOperationSelectionTarget;
			if (selection != null && target != null)
				target.ApplyOperationSelection(selection);
		}

		private void Perform(Operation op, Action action)
		{
			Operation outer = mRunningOperation;
			mRunningOperation = op;
			mLastOperation = op;
			mChanges++;
			try
			{
				action();
			}
			finally
			{
				mRunningOperation = outer;
			}
		}
		#endregion
	}
}
