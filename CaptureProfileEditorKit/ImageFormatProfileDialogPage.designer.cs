namespace TELTATRO.CaptureProfileEditorKit
{
    partial class ImageFormatProfileDialogPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageFormatProfileDialogPage));
            this.sync_attribute_ExportFormat = new System.Windows.Forms.ComboBox();
            this.mExportFormatLabel = new System.Windows.Forms.Label();
            this.mJpegQualityLabel = new System.Windows.Forms.Label();
            this.sync_attribute_JPEGQuality = new System.Windows.Forms.ComboBox();
            this.mColorDepthLabel = new System.Windows.Forms.Label();
            this.sync_attribute_ColorDepth = new System.Windows.Forms.ComboBox();
            this.mDpiLabel = new System.Windows.Forms.Label();
            this.sync_attribute_DPI = new System.Windows.Forms.ComboBox();
            this.mPrintFormatExplanation = new System.Windows.Forms.Label();
            this.sync_medium_print_EnableFormat = new System.Windows.Forms.CheckBox();
            this.sync_attribute_EnableGrayScaleFormat = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // sync_attribute_ExportFormat
            // 
            this.sync_attribute_ExportFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sync_attribute_ExportFormat.FormattingEnabled = true;
            this.sync_attribute_ExportFormat.Location = new System.Drawing.Point(101, 58);
            this.sync_attribute_ExportFormat.Name = "sync_attribute_ExportFormat";
            this.sync_attribute_ExportFormat.Size = new System.Drawing.Size(168, 21);
            this.sync_attribute_ExportFormat.TabIndex = 2;
            // 
            // mExportFormatLabel
            // 
            this.mExportFormatLabel.Location = new System.Drawing.Point(12, 61);
            this.mExportFormatLabel.Name = "mExportFormatLabel";
            this.mExportFormatLabel.Size = new System.Drawing.Size(83, 13);
            this.mExportFormatLabel.TabIndex = 1;
            this.mExportFormatLabel.Text = "Format:";
            this.mExportFormatLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mJpegQualityLabel
            // 
            this.mJpegQualityLabel.Location = new System.Drawing.Point(12, 88);
            this.mJpegQualityLabel.Name = "mJpegQualityLabel";
            this.mJpegQualityLabel.Size = new System.Drawing.Size(83, 13);
            this.mJpegQualityLabel.TabIndex = 4;
            this.mJpegQualityLabel.Text = "JPEG Quality:";
            this.mJpegQualityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // sync_attribute_JPEGQuality
            // 
            this.sync_attribute_JPEGQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sync_attribute_JPEGQuality.FormattingEnabled = true;
            this.sync_attribute_JPEGQuality.Location = new System.Drawing.Point(101, 85);
            this.sync_attribute_JPEGQuality.Name = "sync_attribute_JPEGQuality";
            this.sync_attribute_JPEGQuality.Size = new System.Drawing.Size(168, 21);
            this.sync_attribute_JPEGQuality.TabIndex = 5;
            // 
            // mColorDepthLabel
            // 
            this.mColorDepthLabel.Location = new System.Drawing.Point(12, 115);
            this.mColorDepthLabel.Name = "mColorDepthLabel";
            this.mColorDepthLabel.Size = new System.Drawing.Size(83, 13);
            this.mColorDepthLabel.TabIndex = 6;
            this.mColorDepthLabel.Text = "Color Depth:";
            this.mColorDepthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // sync_attribute_ColorDepth
            // 
            this.sync_attribute_ColorDepth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sync_attribute_ColorDepth.FormattingEnabled = true;
            this.sync_attribute_ColorDepth.Location = new System.Drawing.Point(101, 112);
            this.sync_attribute_ColorDepth.Name = "sync_attribute_ColorDepth";
            this.sync_attribute_ColorDepth.Size = new System.Drawing.Size(168, 21);
            this.sync_attribute_ColorDepth.TabIndex = 7;
            // 
            // mDpiLabel
            // 
            this.mDpiLabel.Location = new System.Drawing.Point(12, 142);
            this.mDpiLabel.Name = "mDpiLabel";
            this.mDpiLabel.Size = new System.Drawing.Size(83, 13);
            this.mDpiLabel.TabIndex = 9;
            this.mDpiLabel.Text = "Print DPI:";
            this.mDpiLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // sync_attribute_DPI
            // 
            this.sync_attribute_DPI.FormattingEnabled = true;
            this.sync_attribute_DPI.Location = new System.Drawing.Point(101, 139);
            this.sync_attribute_DPI.Name = "sync_attribute_DPI";
            this.sync_attribute_DPI.Size = new System.Drawing.Size(168, 21);
            this.sync_attribute_DPI.TabIndex = 10;
            // 
            // mPrintFormatExplanation
            // 
            this.mPrintFormatExplanation.Location = new System.Drawing.Point(9, 9);
            this.mPrintFormatExplanation.Name = "mPrintFormatExplanation";
            this.mPrintFormatExplanation.Size = new System.Drawing.Size(393, 40);
            this.mPrintFormatExplanation.TabIndex = 0;
            this.mPrintFormatExplanation.Text = resources.GetString("mPrintFormatExplanation.Text");
            // 
            // sync_medium_print_EnableFormat
            // 
            this.sync_medium_print_EnableFormat.AutoSize = true;
            this.sync_medium_print_EnableFormat.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sync_medium_print_EnableFormat.Location = new System.Drawing.Point(275, 60);
            this.sync_medium_print_EnableFormat.Name = "sync_medium_print_EnableFormat";
            this.sync_medium_print_EnableFormat.Size = new System.Drawing.Size(118, 17);
            this.sync_medium_print_EnableFormat.TabIndex = 3;
            this.sync_medium_print_EnableFormat.Text = "Enable Print Format";
            this.sync_medium_print_EnableFormat.UseVisualStyleBackColor = true;
            // 
            // sync_attribute_EnableGrayScaleFormat
            // 
            this.sync_attribute_EnableGrayScaleFormat.AutoSize = true;
            this.sync_attribute_EnableGrayScaleFormat.Location = new System.Drawing.Point(275, 114);
            this.sync_attribute_EnableGrayScaleFormat.Name = "sync_attribute_EnableGrayScaleFormat";
            this.sync_attribute_EnableGrayScaleFormat.Size = new System.Drawing.Size(78, 17);
            this.sync_attribute_EnableGrayScaleFormat.TabIndex = 8;
            this.sync_attribute_EnableGrayScaleFormat.Text = "Gray Scale";
            this.sync_attribute_EnableGrayScaleFormat.UseVisualStyleBackColor = true;
            // 
            // ImageFormatProfileDialogPage
            // 
            this.ClientSize = new System.Drawing.Size(425, 456);
            this.Controls.Add(this.sync_attribute_EnableGrayScaleFormat);
            this.Controls.Add(this.sync_medium_print_EnableFormat);
            this.Controls.Add(this.mPrintFormatExplanation);
            this.Controls.Add(this.sync_attribute_DPI);
            this.Controls.Add(this.mDpiLabel);
            this.Controls.Add(this.sync_attribute_ColorDepth);
            this.Controls.Add(this.mColorDepthLabel);
            this.Controls.Add(this.sync_attribute_JPEGQuality);
            this.Controls.Add(this.mJpegQualityLabel);
            this.Controls.Add(this.mExportFormatLabel);
            this.Controls.Add(this.sync_attribute_ExportFormat);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(392, 156);
            this.Name = "ImageFormatProfileDialogPage";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Format";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox sync_attribute_ExportFormat;
        private System.Windows.Forms.Label mExportFormatLabel;
        private System.Windows.Forms.Label mJpegQualityLabel;
        private System.Windows.Forms.ComboBox sync_attribute_JPEGQuality;
        private System.Windows.Forms.Label mColorDepthLabel;
        private System.Windows.Forms.ComboBox sync_attribute_ColorDepth;
        private System.Windows.Forms.Label mDpiLabel;
        private System.Windows.Forms.ComboBox sync_attribute_DPI;
        private System.Windows.Forms.Label mPrintFormatExplanation;
        private System.Windows.Forms.CheckBox sync_medium_print_EnableFormat;
        private System.Windows.Forms.CheckBox sync_attribute_EnableGrayScaleFormat;
    }
}
