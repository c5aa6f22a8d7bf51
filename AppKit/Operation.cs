using System;
using System.Collections.Generic;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// A named group of changes that is done, undone and redone as one step of an
	/// OperationManager.
	/// </summary>
	public class Operation
	{
		#region Local Data
		private readonly List<Change> mChanges = new List<Change>();
		private readonly IOperationOriginator mOriginator;
		private readonly OperationManager mManager;
		private readonly string mName;
		#endregion

		#region Constructors
		public Operation(IOperationOriginator originator, OperationManager manager, string name)
		{
			mOriginator = originator;
			mManager = manager;
			mName = name;
		}
		#endregion

		#region Properties
		public string Name
		{
			get { return mName; }
		}

		public IOperationOriginator Originator
		{
			get { return mOriginator; }
		}

		/// <summary>
		/// What becomes selected after Do (set by the changes while they run); any kind the
		/// originator understands.
		/// </summary>
		public object SelectionAfterDo { get; set; }

		/// <summary>
		/// What becomes selected after Undo.
		/// </summary>
		public object SelectionAfterUndo { get; set; }
		#endregion

		#region Public Functions
		public void AddChange(Change change)
		{
			change.Operation = this;
			mChanges.Add(change);
		}

		/// <summary>
		/// Does every change in order and puts the operation on the manager's undo stack.
		/// </summary>
		public void Run()
		{
			if (mManager != null)
				mManager.Run(this);
			else
				Do();
		}

		/// <summary>
		/// Runs the operation; a failure is told to the user and gives false.
		/// </summary>
		public bool TryRunWithUI()
		{
			try
			{
				Run();
				return true;
			}
			catch (Exception e)
			{
				UserAssistent ua = new UserAssistent(mOriginator as System.Windows.Forms.Control);
				ua.Format(e.Message);
				ua.ReportException();
				return false;
			}
		}
		#endregion

		#region Internal Functions
		internal void Do()
		{
			foreach (Change change in mChanges)
				change.Do();
		}

		internal void Undo()
		{
			for (int i = mChanges.Count - 1; i >= 0; i--)
				mChanges[i].Undo();
		}

		internal void Redo()
		{
			foreach (Change change in mChanges)
				change.Redo();
		}
		#endregion
	}
}
