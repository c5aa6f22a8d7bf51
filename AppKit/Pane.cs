using System;
using System.Drawing;
using System.Windows.Forms;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// A docked panel of the main window with a title and a view (IPaneView) filling it.
	/// </summary>
	public class Pane : Panel
	{
		#region Local Data
		private Label mTitleLabel = new Label();
		private IPaneView mView = null;
		private PaneStyle mPaneStyle = PaneStyle.None;
		private Image mImage = null;
		private bool mActivated = false;
		#endregion

		#region Constructors
		public Pane()
		{
			mTitleLabel.Dock = DockStyle.Top;
			mTitleLabel.Height = 18;
			mTitleLabel.BackColor = SystemColors.ActiveCaption;
			mTitleLabel.ForeColor = SystemColors.ActiveCaptionText;
			Controls.Add(mTitleLabel);
			Leave += delegate { mActivated = false; };
		}
		#endregion

		#region Properties
		public string Title
		{
			get { return mTitleLabel.Text; }
			set { mTitleLabel.Text = value; }
		}

		public Image Image
		{
			get { return mImage; }
			set { mImage = value; }
		}

		public PaneStyle PaneStyle
		{
			get { return mPaneStyle; }
			set { mPaneStyle = value; }
		}

		/// <summary>
		/// The view; setting it puts its control into the pane, filling it.
		/// </summary>
		public IPaneView View
		{
			get { return mView; }
			set
			{
				if (mView is Control)
					Controls.Remove((Control)mView);
				mView = value;
				Control control = value as Control;
				if (control != null)
				{
					control.Dock = DockStyle.Fill;
					Controls.Add(control);
					control.BringToFront();
				}
				if (value != null)
					value.Pane = this;
			}
		}

		/// <summary>
		/// True while the pane is the active one: from BringPaneToFrontAndFocus until the focus leaves it.
		/// </summary>
		public new bool Focused
		{
			get { return mActivated || ContainsFocus; }
		}
		#endregion

		#region Public Functions
		public void BringPaneToFrontAndFocus()
		{
			Visible = true;
			// A pane docked to a side keeps its place in the docking order, or it would cover the documents.
			if (Dock == DockStyle.Fill || Dock == DockStyle.None)
				BringToFront();
			if (mView != null)
				mView.Focus();
			else
				Focus();
			mActivated = true;
		}

		/// <summary>
		/// Closes the pane when its view agrees.
		/// </summary>
		public bool PerformClose()
		{
			if (mView != null && !mView.PerformClose())
				return false;
			if (Parent != null)
				Parent.Controls.Remove(this);
			Dispose();
			return true;
		}
		#endregion
	}
}
