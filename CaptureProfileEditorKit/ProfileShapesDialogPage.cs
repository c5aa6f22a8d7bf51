/*
 * Hosts a shapes capture editor inside a panel and binds it to the calling profile editor's
 * document and operation manager. The editor is created once when the dialog initialises, except
 * in preview mode. It is opened on the document's root element when the page becomes visible, and
 * again whenever its client size no longer matches the size recorded at the last open.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.CaptureEditorKit;
using TELTATRO.CaptureEditorApi;
using TELTATRO.MoviePlayerKit;

namespace TELTATRO.CaptureProfileEditorKit
{
	public class ProfileShapesDialogPage : Dialog
	{
		private System.ComponentModel.IContainer components;
		Label label1;
		Panel mPanel;
		ProfileShapesCaptureEditor mShapesEditor;
		/// <summary>
		/// Editor client size recorded right after the last successful open, so resizes reopen only
		/// on a real change.
		/// </summary>
		Size mLastOpenedShapesEditorClientSize;

		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.mPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 9, 9 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 323, 13 );
			this.label1.TabIndex = 32;
			this.label1.Text = "These shapes will be copied to any capture that is using the profile:";
			// 
			// mPanel
			// 
			this.mPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.mPanel.Location = new System.Drawing.Point( 12, 31 );
			this.mPanel.Name = "mPanel";
			this.mPanel.Size = new System.Drawing.Size( 440, 246 );
			this.mPanel.TabIndex = 33;
			// 
			// ProfileShapesDialogPage
			// 
			this.ClientSize = new System.Drawing.Size( 464, 292 );
			this.Controls.Add( this.mPanel );
			this.Controls.Add( this.label1 );
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size( 441, 130 );
			this.Name = "ProfileShapesDialogPage";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Shapes";
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		public ProfileEditor ProfileEditor
		{
			get
			{
				// A null caller stays null, but a caller of another editor type makes the cast
				// throw.
				return ( ProfileEditor )FindCallerEditor();
			}
		}

		Size LastOpenedShapesEditorClientSize
		{
			get { return mLastOpenedShapesEditorClientSize; }
			set { mLastOpenedShapesEditorClientSize = value; }
		}

		// constructors

		public ProfileShapesDialogPage()
		{
			InitializeComponent();
		}

		// methods

		bool TryOpenShapesEditor()
		{
			try
			{
				// Fails until the editor exists and the profile document has a root element; in
				// preview mode it never does.
				if ( mShapesEditor == null ||
					ProfileEditor == null ||
					ProfileEditor.Document == null ||
					ProfileEditor.Document.DocumentElement == null )
				{
					return false;
				}

				// The open size is the client area less 50 wide and 100 high, e.g. 440 by 246
				// opens at 390 by 146.
				Size size = mShapesEditor.ClientSize;
				size.Width -= 50;
				size.Height -= 100;
				mShapesEditor.Open( null, size, ProfileEditor.Document.DocumentElement );
				LastOpenedShapesEditorClientSize = mShapesEditor.ClientSize;
				return true;
			}
			catch
			{
				// Any exception from opening becomes false; no caller checks the result.
				return false;
			}
		}

		// events

		protected override void OnDialogInit( EventArgs e )
		{
			base.OnDialogInit( e );
			if ( PreviewMode )
			{
				return;
			}

			mShapesEditor = new ProfileShapesCaptureEditor();
			// The document and operation manager are the profile editor's own instances, so edits
			// here go through its operation manager.
			mShapesEditor.Document = this.ProfileEditor.Document;
			mShapesEditor.OperationManager = this.ProfileEditor.OperationManager;
			mShapesEditor.PreInitAsComponent();
			mShapesEditor.Dock = DockStyle.Fill;
			mPanel.Controls.Add( mShapesEditor );
			mShapesEditor.Init( ( IUrl )null, ( Editor )null, true );
			mShapesEditor.CaptureEditorPaneView.BackgroundDoubleClickCommand = null;
			mShapesEditor.Run();
		}

		protected override void OnDialogVisible( EventArgs e )
		{
			base.OnDialogVisible( e );
			TryOpenShapesEditor();
		}

		protected override void OnSizeChanged( EventArgs e )
		{
			base.OnSizeChanged( e );
			// The null check matters because setting ClientSize in InitializeComponent raises this
			// event before the editor exists.
			if ( mShapesEditor != null && mShapesEditor.ClientSize != LastOpenedShapesEditorClientSize )
			{
				TryOpenShapesEditor();
			}
		}

		protected override void OnAcceptInput( EventArgs e )
		{
			base.OnAcceptInput( e );
		}

		protected override void OnValidateInput( CancelEventArgs e )
		{
			base.OnValidateInput( e );
		}
	}
}
