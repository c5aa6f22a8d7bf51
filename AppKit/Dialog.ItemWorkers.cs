using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// The part of Dialog for pages that work on items of a control (a table): workers that run
	/// off the dialog's thread with their progress shown over the control, splitters between
	/// controls, and the values of the root dialog's property bag.
	/// </summary>
	public partial class Dialog
	{
		#region Local Data
		private List<CustomBackgroundWorker> mItemWorkers = new List<CustomBackgroundWorker>();
		private Dictionary<Control, ProgressBar> mItemProgress = new Dictionary<Control, ProgressBar>();
		private System.Windows.Forms.Timer mItemProgressTimer = null;
		#endregion

		#region Properties
		/// <summary>
		/// The workers started by StartItemWorker that have not ended yet.
		/// </summary>
		public ICollection<CustomBackgroundWorker> ItemWorkers
		{
			get { return mItemWorkers; }
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// The value under the key (a_b is the path a/b): in a page of a PropertiesEditor the
		/// editor's property, else the bag's value; def when there is none.
		/// </summary>
		public string GetStringFromPropertyBag(string key, string def)
		{
			IPropertyTarget target = FindCallerEditor() as IPropertyTarget;
			object value = target != null ? target.TryGetProperty(new DialogPropertyPath(key.Split('_')), null) : PropertyBag[key];
			return value == null ? def : Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public bool GetBoolFromPropertyBag(string key, bool def)
		{
			string value = GetStringFromPropertyBag(key, null);
			return value == null ? def : Value.GetBooleanValue(value);
		}

		/// <summary>
		/// Runs the worker on a thread of its own, with its progress (ExecContext.SetProgress)
		/// shown over the item when showProgress; when it ends the progress goes and OnUpdateUI runs.
		/// </summary>
		public void StartItemWorker(Control item, CustomBackgroundWorker worker, bool showProgress, string text)
		{
			ExecContext.Reset();
			mItemWorkers.Add(worker);
			if (showProgress)
				StartItemProgress(item, text);
			worker.RunWorkerCompleted += delegate
			{
				mItemWorkers.Remove(worker);
				if (showProgress)
					StopItemProgress(item);
				if (!IsDisposed)
					OnUpdateUI(null);
			};
			ThreadProgressDialog.DialogSynchronizationContext.RunWorkerAsync(worker, this);
		}

		/// <summary>
		/// Shows a bar with the text at the bottom of the item, following ExecContext's progress.
		/// </summary>
		public void StartItemProgress(Control item, string text)
		{
			StopItemProgress(item);
			Panel panel = new Panel();
			panel.Bounds = new Rectangle(item.Left, item.Bottom - 24, item.Width, 24);
			panel.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
			ProgressBar bar = new ProgressBar();
			bar.Dock = DockStyle.Fill;
			Label label = new Label();
			label.Text = text;
			label.AutoSize = true;
			label.Dock = DockStyle.Left;
			panel.Controls.Add(bar);
			panel.Controls.Add(label);
			item.Parent.Controls.Add(panel);
			panel.BringToFront();
			mItemProgress[item] = bar;
			if (mItemProgressTimer == null)
			{
				mItemProgressTimer = new System.Windows.Forms.Timer();
				mItemProgressTimer.Interval = 250;
				mItemProgressTimer.Tick += delegate
				{
					foreach (ProgressBar b in mItemProgress.Values)
					{
						b.Maximum = Math.Max(ExecContext.ProgressMaximum, 1);
						b.Value = Math.Max(0, Math.Min(ExecContext.Progress, b.Maximum));
					}
				};
				mItemProgressTimer.Start();
			}
		}

		public void StopItemProgress(Control item)
		{
			ProgressBar bar;
			if (mItemProgress.TryGetValue(item, out bar))
			{
				mItemProgress.Remove(item);
				bar.Parent.Dispose();
			}
			if (mItemProgress.Count == 0 && mItemProgressTimer != null)
			{
				mItemProgressTimer.Dispose();
				mItemProgressTimer = null;
			}
		}

		/// <summary>
		/// Puts the two controls side by side in a splitter that takes their place.
		/// </summary>
		public CustomSplitContainer WrapInVerticalSplitter(Control left, Control right)
		{
			return WrapInSplitter(left, right, Orientation.Vertical);
		}

		/// <summary>
		/// Puts the two controls one above the other in a splitter that takes their place.
		/// </summary>
		public CustomSplitContainer WrapInHorizontalSplitter(Control top, Control bottom)
		{
			return WrapInSplitter(top, bottom, Orientation.Horizontal);
		}

		/// <summary>
		/// Adds an empty row to the table and returns it.
		/// </summary>
		public DataGridViewRow AddRow(DataGridView table)
		{
			return table.Rows[table.Rows.Add()];
		}
		#endregion

		#region Protected Functions
		/// <summary>
		/// The background task ended through an error or Abort (on the dialog's thread).
		/// </summary>
		protected virtual void OnBackgroundThreadAborted(EventArgs e) { }

		/// <summary>
		/// The property at the path was set to the value.
		/// </summary>
		protected virtual void OnSetPath(PropertyPath path, object val) { }
		#endregion

		#region Helper Functions
		private static CustomSplitContainer WrapInSplitter(Control first, Control second, Orientation orientation)
		{
			Control parent = first.Parent;
			Rectangle bounds = Rectangle.Union(first.Bounds, second.Bounds);
			CustomSplitContainer splitter = new CustomSplitContainer();
			splitter.Orientation = orientation;
			splitter.Bounds = bounds;
			splitter.Anchor = first.Anchor;
			parent.Controls.Add(splitter);
			splitter.SplitterDistance = orientation == Orientation.Vertical ? first.Width : first.Height;
			splitter.Panel1.Controls.Add(first);
			splitter.Panel2.Controls.Add(second);
			first.Dock = second.Dock = DockStyle.Fill;
			return splitter;
		}
		#endregion
	}
}
