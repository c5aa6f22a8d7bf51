using System;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.XmlKit;

namespace TELTATRO.CaptureBatchJobEditorKit
{
	/// <summary>
	/// The editor of a batch job (.cajob): the Settings page edits the job, the Apply page
	/// (FilesDialogPage) runs it. The settings are the attributes of the document's root element,
	/// the properties attribute/Name (attribute_Name in the pages' bag).
	/// </summary>
	public class CaptureBatchJobEditor : PropertiesEditor
	{
		#region Properties
		public override string RegistryRoot
		{
			get { return "CaptureBatchJobEditor"; }
		}

		public override string TypeLabel
		{
			get { return "Batch Job"; }
		}
		#endregion

		#region IPropertyTarget Members
		public override object TryGetProperty(PropertyPath path, object defValue)
		{
			if (mDocument == null || path.TryGetAt(0) != "attribute")
				return defValue;
			return mDocument.DocumentElement.GetAttributeString(path.TryGetAt(1), (string)null) ?? defValue;
		}

		/// <summary>
		/// An empty value removes the attribute, so an empty Profile means each image's own profile.
		/// </summary>
		public override void SetProperty(PropertyPath path, object value)
		{
			if (mDocument == null || path.TryGetAt(0) != "attribute")
				return;
			string text = Convert.ToString(value, CultureInfo.InvariantCulture);
			if (string.IsNullOrEmpty(text))
				mDocument.DocumentElement.RemoveAttribute(path.TryGetAt(1));
			else
				mDocument.DocumentElement.SetAttribute(path.TryGetAt(1), text);
		}
		#endregion

		#region Protected Functions
		protected override void LoadPropertyPages()
		{
			PropertiesDialog.AddPage(new JobSettingsDialogPage(), "Settings");
			PropertiesDialog.AddPage(new FilesDialogPage(), "Apply");
		}

		/// <summary>
		/// A location with no file (File ▸ New Batch Job) gives a new job; a template's job stays
		/// untitled, so Save asks where it goes.
		/// </summary>
		protected override void Open1(IUrl url)
		{
			if (url.DoesFileExist())
				base.Open1(url);
			else
				Document = new CaptureBatchJobFile().XmlDocument;
			if (url.ToUrl().OpenAsTemplate)
				CurrentUrl = null;
		}

		protected override void InitOpenFileDialog(OpenFileDialog dlg)
		{
			dlg.Filter = string.Format("Capture Batch Jobs ({0})|{0}", CaptureBatchJobFile.FilePatterns);
		}

		protected override void InitSaveFileDialog(SaveFileDialog dlg)
		{
			dlg.Filter = "";
			Dialog.AddFilterExtensionList(dlg, "Capture Batch Jobs", CaptureBatchJobFile.ExtensionList);
			dlg.DefaultExt = CaptureBatchJobFile.Extension;
		}
		#endregion
	}
}
