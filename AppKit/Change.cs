namespace TELTATRO.AppKit
{
	/// <summary>
	/// One undoable step of an Operation. Do applies it, Undo takes it back; a redo runs Do again.
	/// </summary>
	public class Change
	{
		#region Local Data
		private Operation mOperation;
		#endregion

		#region Properties
		/// <summary>
		/// The operation this change was added to; its Originator is the view or editor that
		/// started it.
		/// </summary>
		public Operation Operation
		{
			get { return mOperation; }
			internal set { mOperation = value; }
		}
		#endregion

		#region Public Functions
		public virtual void Do()
		{
		}

		public virtual void Undo()
		{
		}

		public virtual void Redo()
		{
			Do();
		}
		#endregion
	}
}
