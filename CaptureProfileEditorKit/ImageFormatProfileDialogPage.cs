/*
 * Edits a capture profile's image format settings (format, JPEG quality, color depth, DPI, gray
 * scale) in a plain or a print variant. The variant is fixed at construction. In print mode,
 * GetSyncName maps "attribute" paths under "medium/print". OnDialogInit fills the combo lists, and
 * OnUpdateUI enables each control to suit the chosen format. OnValidateInput rejects a DPI at or
 * below zero before base validation runs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.CaptureProfileEditorKit
{
	public partial class ImageFormatProfileDialogPage : Dialog
	{
		/// <summary>
		/// Set once in the constructor. It selects the print variant and is read by GetSyncName,
		/// OnDialogInit and OnUpdateUI.
		/// </summary>
		private readonly bool mIsPrintFormatDialogPage;

		public ImageFormatProfileDialogPage()
			: this(false)
		{
		}

		public ImageFormatProfileDialogPage(bool print)
		{
			InitializeComponent();
			mIsPrintFormatDialogPage = print;

			if (!mIsPrintFormatDialogPage)
			{
				this.sync_medium_print_EnableFormat.Visible = false;
				this.mPrintFormatExplanation.Visible = false;

				// With the designer's Top 9 and Height 40, Delta is 49, so every control moves up
				// 49 pixels to close the gap left by the hidden explanation.
				int Delta = this.mPrintFormatExplanation.Top + this.mPrintFormatExplanation.Height;
				
				foreach (Control c in this.Controls)
				{
					c.Top -= Delta;
				}
			}
		}

		public override DialogPropertyPath GetSyncName(Control c)
		{
			DialogPropertyPath Path = base.GetSyncName(c);

			// Example: the path attribute/DPI becomes medium/print/DPI, because the first element
			// is replaced and the rest are kept in order.
			if (mIsPrintFormatDialogPage && Path != null && Path[0] == "attribute")
			{
				DialogPropertyPath NewPath = new DialogPropertyPath();
				NewPath.Add("medium");
				NewPath.Add("print");
				for (int LoopCount = 1; LoopCount < Path.Count; ++LoopCount)
				{
					NewPath.Add(Path[LoopCount]);
				}
				Path = NewPath;
			}
			return Path;
		}

		protected override void OnDialogInit(EventArgs e)
		{
			base.OnDialogInit(e);

			base.ClearList(this.sync_attribute_ExportFormat);
			base.AddDefaultList(this.sync_attribute_ExportFormat);
			base.AddList(this.sync_attribute_ExportFormat, "bmp", "BMP");
			base.AddList(this.sync_attribute_ExportFormat, "gif", "GIF");
			base.AddList(this.sync_attribute_ExportFormat, "jpg", "JPEG");
			base.AddList(this.sync_attribute_ExportFormat, "png", "PNG");
			base.AddList(this.sync_attribute_ExportFormat, "tif", "TIFF");

			// HD Photo is offered only when this flag is set, and XPS additionally only on the
			// plain page.
			if (GlobalVariables.IsDotNetThreeAvailable)
			{
				base.AddList(this.sync_attribute_ExportFormat, "hdp", "HD Photo");
				if (!mIsPrintFormatDialogPage)
				{
					base.AddList(this.sync_attribute_ExportFormat, "xps", "XPS Document");
				}
			}

			base.ClearList(this.sync_attribute_JPEGQuality);
			base.AddDefaultList(this.sync_attribute_JPEGQuality);
			base.AddList(this.sync_attribute_JPEGQuality, "100", "100");
			base.AddList(this.sync_attribute_JPEGQuality, "90", "90");
			base.AddList(this.sync_attribute_JPEGQuality, "80", "80");
			base.AddList(this.sync_attribute_JPEGQuality, "70", "70");
			base.AddList(this.sync_attribute_JPEGQuality, "60", "60");
			base.AddList(this.sync_attribute_JPEGQuality, "50", "50");
			base.AddList(this.sync_attribute_JPEGQuality, "40", "40");
			base.AddList(this.sync_attribute_JPEGQuality, "30", "30");
			base.AddList(this.sync_attribute_JPEGQuality, "20", "20");
			base.AddList(this.sync_attribute_JPEGQuality, "10", "10");

			base.ClearList(this.sync_attribute_ColorDepth);
			base.AddDefaultList(this.sync_attribute_ColorDepth);
			base.AddList(this.sync_attribute_ColorDepth, "16", "16");
			base.AddList(this.sync_attribute_ColorDepth, "24", "24");
			base.AddList(this.sync_attribute_ColorDepth, "32", "32");

			base.ClearList(this.sync_attribute_DPI);
			base.AddDefaultList(this.sync_attribute_DPI);
			base.AddList(this.sync_attribute_DPI, "72", "72");
			base.AddList(this.sync_attribute_DPI, "96", "96");
			base.AddList(this.sync_attribute_DPI, "300", "300");
			base.AddList(this.sync_attribute_DPI, "400", "400");
		}

		/// <summary>
		/// Routes a new selection through the value-changed handling, so picking another format is
		/// treated like an edited value.
		/// </summary>
		protected override void OnSelectedIndexChanged(Control c)
		{
			base.OnValueChanged(c);
		}

		protected override void OnUpdateUI(Control c)
		{
			// During a focus-change update, both base and local enabling are skipped.
			if (CommandRouter.InChangedFocusUpdate)
			{
				return;
			}

			base.OnUpdateUI(c);

			string Format = base.GetControlString(this.sync_attribute_ExportFormat);
			bool PrintEnabled = this.sync_medium_print_EnableFormat.Checked;

			// On the print page with the checkbox cleared, every format control is disabled, and
			// the early return keeps the format rules below from re-enabling them.
			if (mIsPrintFormatDialogPage && !PrintEnabled)
			{
				this.sync_attribute_ExportFormat.Enabled = false;
				this.sync_attribute_JPEGQuality.Enabled = false;
				this.sync_attribute_ColorDepth.Enabled = false;
				this.sync_attribute_EnableGrayScaleFormat.Enabled = false;
				this.sync_attribute_DPI.Enabled = false;
				return;
			}

			this.sync_attribute_ExportFormat.Enabled = true;
			// Example: png enables color depth, gray scale and DPI but not quality, gif leaves
			// only gray scale, and xps leaves every control below the format list disabled.
			this.sync_attribute_JPEGQuality.Enabled = Format == "jpg" || Format == "hdp";	// applies to JPEG and HD Photo
			this.sync_attribute_ColorDepth.Enabled = Format != "gif" && Format != "jpg" && Format != "xps";
			this.sync_attribute_EnableGrayScaleFormat.Enabled = Format != "xps";
			this.sync_attribute_DPI.Enabled = Format != "xps" && Format != "gif";
		}

		protected override void OnValidateInput(CancelEventArgs e)
		{
			string DPI = base.GetControl(this.sync_attribute_DPI) as string;
			float DPIValue = Value.GetFloatValue(DPI, 72f);
			// The DPI box is editable rather than a fixed list, so typed values reach this check.
			// A value at or below zero reports the message, cancels, and refocuses the box; base
			// validation runs only after DPI passes.
			if (DPIValue <= 0)
			{
				UA.Format("DPI must be a positive value");
				UA.ReportException();
				e.Cancel = true;
				this.sync_attribute_DPI.Select();
				return;
			}
			base.OnValidateInput(e);
		}
	}
}
