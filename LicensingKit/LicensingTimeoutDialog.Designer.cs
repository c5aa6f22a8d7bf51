namespace TELTATRO.LicensingKit
{
    partial class LicensingTimeoutDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.mRequestSession = new System.Windows.Forms.Button();
            this.mCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(384, 84);
            this.label1.TabIndex = 0;
            // 
            // mRequestSession
            // 
            this.mRequestSession.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mRequestSession.Location = new System.Drawing.Point(143, 107);
            this.mRequestSession.Name = "mRequestSession";
            this.mRequestSession.Size = new System.Drawing.Size(123, 23);
            this.mRequestSession.TabIndex = 1;
            this.mRequestSession.Text = "New Session";
            this.mRequestSession.UseVisualStyleBackColor = true;
            // 
            // mCancel
            // 
            this.mCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancel.Location = new System.Drawing.Point(273, 107);
            this.mCancel.Name = "mCancel";
            this.mCancel.Size = new System.Drawing.Size(123, 23);
            this.mCancel.TabIndex = 2;
            this.mCancel.Text = "Quit";
            this.mCancel.UseVisualStyleBackColor = true;
            // 
            // LicensingTimeoutDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.mCancel;
            this.ClientSize = new System.Drawing.Size(408, 143);
            this.Controls.Add(this.mCancel);
            this.Controls.Add(this.mRequestSession);
            this.Controls.Add(this.label1);
            this.Name = "LicensingTimeoutDialog";
            this.Text = "Session Timeout";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button mRequestSession;
        private System.Windows.Forms.Button mCancel;
    }
}
