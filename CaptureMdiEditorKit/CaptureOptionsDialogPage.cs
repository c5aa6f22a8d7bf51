/*
 * Defines a Capture options dialog page with checkboxes for capture behaviour and a seconds box
 * for the time delay. GetDefaultValue gives each control its reset value, from CaptureController
 * constants or a fixed true, and otherwise defers to the base Dialog. OnUpdateUI applies
 * visibility and enabled rules before the base update runs.
 */
namespace TELTATRO.CaptureMdiEditorKit
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using TELTATRO.AppKit;
    using TELTATRO.CaptureControllerKit;
    using TELTATRO.CoreKit;

    public class CaptureOptionsDialogPage : Dialog
    {
        private IContainer components;
        private CheckBox sync_rootregistry_Capture_EnableSoundEffect;
        private CheckBox sync_rootregistry_Capture_HideOnCapture;
        private CheckBox sync_rootregistry_Capture_CaptureToCBoard;
        private CheckBox sync_rootregistry_Capture_DelayedCapture;
        private Label label1;
        private NumericUpDown sync_rootregistry_Capture_SecondsToDelayCapture;
        private CheckBox sync_rootregistry_Capture_ShowMagnifier;
        private CheckBox sync_rootregistry_Capture_IncludeCursor;

        public CaptureOptionsDialogPage()
        {
            this.InitializeComponent();
        }

        public override object GetDefaultValue(Control c)
        {
            if (c == this.sync_rootregistry_Capture_SecondsToDelayCapture)
            {
                return CaptureController.DefaultSelfTimerSecondsToDelay;
            }

            if (c == this.sync_rootregistry_Capture_DelayedCapture)
            {
                return CaptureController.DefaultDelayedCaptureEnabled;
            }

            if (c == this.sync_rootregistry_Capture_ShowMagnifier)
            {
                return CaptureController.DefaultShowMagnifier;
            }

            // IncludeCursor is not matched here, so its default comes from base.GetDefaultValue.
            if (c == this.sync_rootregistry_Capture_EnableSoundEffect ||
                c == this.sync_rootregistry_Capture_HideOnCapture ||
                c == this.sync_rootregistry_Capture_CaptureToCBoard)
            {
                return true;
            }

            return base.GetDefaultValue(c);
        }

        protected override void OnUpdateUI(Control c)
        {
            // In trial mode the clipboard option is hidden.
            this.sync_rootregistry_Capture_CaptureToCBoard.Visible = !GlobalVariables.InTrial;

            // The label and seconds box are enabled only while delayed capture is checked.
            this.label1.Enabled = this.sync_rootregistry_Capture_DelayedCapture.Checked;
            this.sync_rootregistry_Capture_SecondsToDelayCapture.Enabled = this.sync_rootregistry_Capture_DelayedCapture.Checked;

            base.OnUpdateUI(c);
        }

        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, not from a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit/EndInit and SuspendLayout/ResumeLayout group the property setup, so layout
        /// runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.sync_rootregistry_Capture_EnableSoundEffect = new System.Windows.Forms.CheckBox();
            this.sync_rootregistry_Capture_HideOnCapture = new System.Windows.Forms.CheckBox();
            this.sync_rootregistry_Capture_CaptureToCBoard = new System.Windows.Forms.CheckBox();
            this.sync_rootregistry_Capture_DelayedCapture = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.sync_rootregistry_Capture_SecondsToDelayCapture = new System.Windows.Forms.NumericUpDown();
            this.sync_rootregistry_Capture_ShowMagnifier = new System.Windows.Forms.CheckBox();
            this.sync_rootregistry_Capture_IncludeCursor = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.sync_rootregistry_Capture_SecondsToDelayCapture)).BeginInit();
            this.SuspendLayout();
            // 
            // sync_rootregistry_Capture_EnableSoundEffect
            // 
            this.sync_rootregistry_Capture_EnableSoundEffect.AutoSize = true;
            this.sync_rootregistry_Capture_EnableSoundEffect.Location = new System.Drawing.Point(27, 24);
            this.sync_rootregistry_Capture_EnableSoundEffect.Name = "sync_rootregistry_Capture_EnableSoundEffect";
            this.sync_rootregistry_Capture_EnableSoundEffect.Size = new System.Drawing.Size(128, 17);
            this.sync_rootregistry_Capture_EnableSoundEffect.TabIndex = 6;
            this.sync_rootregistry_Capture_EnableSoundEffect.Text = "Capture Sound Effect";
            this.sync_rootregistry_Capture_EnableSoundEffect.UseVisualStyleBackColor = true;
            // 
            // sync_rootregistry_Capture_HideOnCapture
            // 
            this.sync_rootregistry_Capture_HideOnCapture.AutoSize = true;
            this.sync_rootregistry_Capture_HideOnCapture.Location = new System.Drawing.Point(27, 70);
            this.sync_rootregistry_Capture_HideOnCapture.Name = "sync_rootregistry_Capture_HideOnCapture";
            this.sync_rootregistry_Capture_HideOnCapture.Size = new System.Drawing.Size(103, 17);
            this.sync_rootregistry_Capture_HideOnCapture.TabIndex = 8;
            this.sync_rootregistry_Capture_HideOnCapture.Text = "Hide on Capture";
            this.sync_rootregistry_Capture_HideOnCapture.UseVisualStyleBackColor = true;
            // 
            // sync_rootregistry_Capture_CaptureToCBoard
            // 
            this.sync_rootregistry_Capture_CaptureToCBoard.AutoSize = true;
            this.sync_rootregistry_Capture_CaptureToCBoard.Location = new System.Drawing.Point(27, 162);
            this.sync_rootregistry_Capture_CaptureToCBoard.Name = "sync_rootregistry_Capture_CaptureToCBoard";
            this.sync_rootregistry_Capture_CaptureToCBoard.Size = new System.Drawing.Size(253, 17);
            this.sync_rootregistry_Capture_CaptureToCBoard.TabIndex = 10;
            this.sync_rootregistry_Capture_CaptureToCBoard.Text = "Automatically Send Captured Image to Clipboard";
            this.sync_rootregistry_Capture_CaptureToCBoard.UseVisualStyleBackColor = true;
            // 
            // sync_rootregistry_Capture_DelayedCapture
            // 
            this.sync_rootregistry_Capture_DelayedCapture.AutoSize = true;
            this.sync_rootregistry_Capture_DelayedCapture.Location = new System.Drawing.Point(27, 208);
            this.sync_rootregistry_Capture_DelayedCapture.Name = "sync_rootregistry_Capture_DelayedCapture";
            this.sync_rootregistry_Capture_DelayedCapture.Size = new System.Drawing.Size(115, 17);
            this.sync_rootregistry_Capture_DelayedCapture.TabIndex = 12;
            this.sync_rootregistry_Capture_DelayedCapture.Text = "Enable Time Delay";
            this.sync_rootregistry_Capture_DelayedCapture.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(160, 209);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Seconds to Delay:";
            // 
            // sync_rootregistry_Capture_SecondsToDelayCapture
            // 
            this.sync_rootregistry_Capture_SecondsToDelayCapture.Location = new System.Drawing.Point(260, 207);
            this.sync_rootregistry_Capture_SecondsToDelayCapture.Name = "sync_rootregistry_Capture_SecondsToDelayCapture";
            this.sync_rootregistry_Capture_SecondsToDelayCapture.Size = new System.Drawing.Size(59, 20);
            this.sync_rootregistry_Capture_SecondsToDelayCapture.TabIndex = 14;
            // 
            // sync_rootregistry_Capture_ShowMagnifier
            // 
            this.sync_rootregistry_Capture_ShowMagnifier.AutoSize = true;
            this.sync_rootregistry_Capture_ShowMagnifier.Location = new System.Drawing.Point(27, 254);
            this.sync_rootregistry_Capture_ShowMagnifier.Name = "sync_rootregistry_Capture_ShowMagnifier";
            this.sync_rootregistry_Capture_ShowMagnifier.Size = new System.Drawing.Size(105, 17);
            this.sync_rootregistry_Capture_ShowMagnifier.TabIndex = 16;
            this.sync_rootregistry_Capture_ShowMagnifier.Text = "Enable Magnifier";
            this.sync_rootregistry_Capture_ShowMagnifier.UseVisualStyleBackColor = true;
            // 
            // sync_rootregistry_Capture_IncludeCursor
            // 
            this.sync_rootregistry_Capture_IncludeCursor.AutoSize = true;
            this.sync_rootregistry_Capture_IncludeCursor.Location = new System.Drawing.Point(27, 116);
            this.sync_rootregistry_Capture_IncludeCursor.Name = "sync_rootregistry_Capture_IncludeCursor";
            this.sync_rootregistry_Capture_IncludeCursor.Size = new System.Drawing.Size(131, 17);
            this.sync_rootregistry_Capture_IncludeCursor.TabIndex = 17;
            this.sync_rootregistry_Capture_IncludeCursor.Text = "Capture Mouse Cursor";
            this.sync_rootregistry_Capture_IncludeCursor.UseVisualStyleBackColor = true;
            // 
            // CaptureOptionsDialogPage
            // 
            this.ClientSize = new System.Drawing.Size(467, 295);
            this.Controls.Add(this.sync_rootregistry_Capture_IncludeCursor);
            this.Controls.Add(this.sync_rootregistry_Capture_ShowMagnifier);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.sync_rootregistry_Capture_SecondsToDelayCapture);
            this.Controls.Add(this.sync_rootregistry_Capture_DelayedCapture);
            this.Controls.Add(this.sync_rootregistry_Capture_CaptureToCBoard);
            this.Controls.Add(this.sync_rootregistry_Capture_HideOnCapture);
            this.Controls.Add(this.sync_rootregistry_Capture_EnableSoundEffect);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(475, 322);
            this.Name = "CaptureOptionsDialogPage";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Capture";
            ((System.ComponentModel.ISupportInitialize)(this.sync_rootregistry_Capture_SecondsToDelayCapture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
