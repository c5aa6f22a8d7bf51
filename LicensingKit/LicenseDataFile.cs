/*
 * Keeps license and user data as attributes on the root element of an XML document, which is
 * loaded from and saved to a URL. String values go through SetAttributeString, which writes and
 * sets IsDirty only when the stored text differs. Dates are stored as DateTime.ToBinary numbers
 * and read back with FromBinary, and an empty or unparsable value reads as null. IsDirty is only
 * ever set to true in this class, so callers can use it to decide whether to call Save.
 * CopyToPropertyBag and SetFromPropertyBag move the name, email and license key to and from a
 * PropertyBag.
 */
using System;
using System.Xml;
using TELTATRO.CoreKit;
using TELTATRO.XmlKit;

namespace TELTATRO.LicensingKit {
	public class LicenseDataFile : Controller, IDisposable {
		IUrl mSourceUrl;
		XmlDocument mDocument;

		public IUrl SourceUrl {
			get {
				return mSourceUrl;
			}
		}

		/// <summary>
		/// A file built without a source URL is skipped by the no-argument Save, so it can only be
		/// stored with Save(IUrl).
		/// </summary>
		public LicenseDataFile() {
			mDocument = new XmlDocument();
			mDocument.InnerXml = "<mcldata />";
		}

		public LicenseDataFile(Url source) {
			mSourceUrl = source;
			mDocument = new XmlDocument();
			// A missing file starts as an empty root element and is marked dirty, so the next Save
			// creates it.
			if (source.DoesFileExist() == true) {
				XmlDocumentWrapper.Load(mDocument, source);
			} else {
				mDocument.InnerXml = "<mcldata />";
				IsDirty = true;
			}
		}
		~LicenseDataFile() {
			Dispose(false);
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only the managed document is released. After Dispose, every attribute property and Save
		/// would meet a null document.
		/// </summary>
		void Dispose(bool disposing) {
			if (disposing == true) {
				mDocument = null;
			}
		}

		public void Save() {
			if (mSourceUrl != null) {
				XmlDocumentWrapper.Save(mDocument, mSourceUrl);
			}
		}

		public void Save(IUrl url) {
			XmlDocumentWrapper.Save(mDocument, url);
		}

		public void Delete() {
			if ((mSourceUrl != null) && (mSourceUrl.DoesFileExist() == true)) {
				FileSystem.Shared.TryDeleteFile(mSourceUrl);
			}
		}

		public bool IsDirty {
			get;
			set;
		}

		public string ActivationCode {
			get {
				string ret = mDocument.DocumentElement.GetAttributeString("ActivationCode", string.Empty);
				return ret;
			}
			set {
				SetAttributeString("ActivationCode", value);
			}
		}
		
		public string LicenseKey {
			get {
				string ret = mDocument.DocumentElement.GetAttributeString("LicenseKey", string.Empty);
				return ret;
			}
			set {
				SetAttributeString("LicenseKey", value);
			}
		}

		/// <summary>
		/// Reads the "LogDate" attribute; a missing or non-numeric value gives null.
		/// </summary>
		public DateTime? SubscriptionCodeDate {
			get {
				string ret = mDocument.DocumentElement.GetAttributeString("LogDate", string.Empty);
				if (string.IsNullOrEmpty(ret) == true) {
					return null;
				}
				long l;
				if (long.TryParse(ret, out l) == true) {
					return DateTime.FromBinary(l);
				}
				return null;
			}
			set {
				string ret = mDocument.DocumentElement.GetAttributeString("LogDate", string.Empty);
				if (value.HasValue == false) {
					if (string.IsNullOrEmpty(ret) == false) {
						mDocument.DocumentElement.SetAttribute("LogDate", string.Empty);
						IsDirty = true;
					}
				} else {
					// Only the date part is kept, so two values on the same day compare equal and
					// leave IsDirty untouched. Clearing an attribute that is already empty also
					// changes nothing.
					long l = value.Value.Date.ToBinary();
					if (string.Compare(ret, l.ToString()) != 0) {
						mDocument.DocumentElement.SetAttribute("LogDate", l);
						IsDirty = true;
					}
				}
			}
		}


		public string EmailAddress {
			get {
				string ret = mDocument.DocumentElement.GetAttributeString("EmailAddress", string.Empty);
				return ret;
			}
			set {
				SetAttributeString("EmailAddress", value);
			}
		}

		public string FirstName {
			get {
				string ret = mDocument.DocumentElement.GetAttributeString("FirstName", string.Empty);
				return ret;
			}
			set {
				SetAttributeString("FirstName", value);
			}
		}

		public string LastName {
			get {
				string ret = mDocument.DocumentElement.GetAttributeString("LastName", string.Empty);
				return ret;
			}
			set {
				SetAttributeString("LastName", value);
			}
		}

		/// <summary>
		/// Unlike the string properties, this setter marks the file dirty even when the stored
		/// value is unchanged.
		/// </summary>
		public int? WarnSubscriptionDaysLeft {
			get {
				string ret = mDocument.DocumentElement.GetAttributeString("WarnSubscriptionEndingDays", string.Empty);
				if (string.IsNullOrEmpty(ret) == false) {
					int days = int.MinValue;
					if (int.TryParse(ret, out days) == true) {
						return days;
					}
				}
				return null;
			}
			set {
				if (value.HasValue == true) {
					mDocument.DocumentElement.SetAttribute("WarnSubscriptionEndingDays", value.Value);
					IsDirty = true;
				} else {
					mDocument.DocumentElement.SetAttribute("WarnSubscriptionEndingDays", string.Empty);
					IsDirty = true;
				}
			}
		}

		public int? EvaluationOnlineActivationChecks {
			get {
				string ret = mDocument.DocumentElement.GetAttributeString("EvaluationOnlineActivationChecks", string.Empty);
				if (string.IsNullOrEmpty(ret) == false) {
					int count = int.MinValue;
					if (int.TryParse(ret, out count) == true) {
						return count;
					}
				}
				return null;
			}
			set {
				if (value.HasValue == true) {
					mDocument.DocumentElement.SetAttribute("EvaluationOnlineActivationChecks", value.Value);
					IsDirty = true;
				} else {
					mDocument.DocumentElement.SetAttribute("EvaluationOnlineActivationChecks", string.Empty);
					IsDirty = true;
				}
			}
		}

		/// <summary>
		/// The count is kept as an offset from DateTime.MinValue in the "EvaluationTs" attribute.
		/// For example, 3 becomes MinValue plus 3 days, whose binary form is 2,592,000,000,000
		/// ticks, and reading it back subtracts MinValue to give 3 again. Missing or unparsable
		/// text reads as 0, never null.
		/// </summary>
		public int? EvaluationOnlineActivationCount {
			get {
				string ret = mDocument.DocumentElement.GetAttributeString("EvaluationTs", string.Empty);
				if (string.IsNullOrEmpty(ret) == true) {
					return 0;
				}
				long l;
				if (long.TryParse(ret, out l) == true) {
					DateTime d = DateTime.FromBinary(l);
					return (int)(d - DateTime.MinValue).Days;
				}
				return 0;
			}
			set {
				if (value.HasValue == true) {
					DateTime d = DateTime.MinValue.AddDays(value.Value);
					long l = d.ToBinary();
					mDocument.DocumentElement.SetAttribute("EvaluationTs", l);
				} else {
					mDocument.DocumentElement.SetAttribute("EvaluationTs", string.Empty);
				}
				IsDirty = true;
			}
		}
		
		public DateTime? LastSubscriptionWarning {
			get {
				string ret = mDocument.DocumentElement.GetAttributeString("LastSubscriptionWarning", string.Empty);
				if (string.IsNullOrEmpty(ret) == true) {
					return null;
				}
				long l;
				if (long.TryParse(ret, out l) == true) {
					return DateTime.FromBinary(l);
				}
				return null;
			}
			set {
				string ret = mDocument.DocumentElement.GetAttributeString("LastSubscriptionWarning", string.Empty);
				if (value.HasValue == false) {
					if (string.IsNullOrEmpty(ret) == false) {
						mDocument.DocumentElement.SetAttribute("LastSubscriptionWarning", string.Empty);
						IsDirty = true;
					}
				} else {
					long l = value.Value.Date.ToBinary();
					if (string.Compare(ret, l.ToString()) != 0) {
						mDocument.DocumentElement.SetAttribute("LastSubscriptionWarning", l);
						IsDirty = true;
					}
				}
			}
		}

		public DateTime? ActivationDate {
			get {
				string ret = mDocument.DocumentElement.GetAttributeString("LogDate1", string.Empty);
				if (string.IsNullOrEmpty(ret) == true) {
					return null;
				}
				long l;
				if (long.TryParse(ret, out l) == true) {
					return DateTime.FromBinary(l);
				}
				return null;
			}
			set {
				string c = mDocument.DocumentElement.GetAttributeString("LogDate1", string.Empty);
				// The activation date is written once. A value is stored only while the attribute
				// is empty, so setting null or a second date leaves the stored date unchanged.
				if ((value.HasValue == true) && (string.IsNullOrEmpty(c) == true)) {
					long l = value.Value.Date.ToBinary();
					if (string.Compare(c, l.ToString()) != 0) {
						mDocument.DocumentElement.SetAttribute("LogDate1", l);
						IsDirty = true;
					}
				}
			}
		}

		public DateTime? LastRunDate {
			get {
				String ret = mDocument.DocumentElement.GetAttributeString("LastLog", string.Empty);
				if (string.IsNullOrEmpty(ret) == true) {
					return null;
				}
				long l;
				if (long.TryParse(ret, out l) == true) {
					return DateTime.FromBinary(l);
				}
				return null;
			}
			set {
				// A new run date marks the file dirty only when the day changes, while clearing
				// the date always marks it dirty.
				if (value.HasValue == true) {
					long l = value.Value.Date.ToBinary();
					string c = mDocument.DocumentElement.GetAttributeString("LastLog", string.Empty);
					if (string.Compare(c, l.ToString()) != 0) {
						mDocument.DocumentElement.SetAttribute("LastLog", l);
						IsDirty = true;
					}
				} else {
					mDocument.DocumentElement.SetAttribute("LastLog", string.Empty);
					IsDirty = true;
				}
			}
		}

		/// <summary>
		/// Shared by the string properties. The current value defaults to empty, so setting an
		/// empty string on a missing attribute writes nothing.
		/// </summary>
		void SetAttributeString(string attribute, string value) {
			string c = mDocument.DocumentElement.GetAttributeString(attribute, string.Empty);
			if (string.Compare(c, value) != 0) {
				mDocument.DocumentElement.SetAttributeString(attribute, value);
				IsDirty = true;
			}
		}

		/// <summary>
		/// Copies the four user fields into the bag under keys matching the property names.
		/// SetFromPropertyBag reads the same keys back through the setters, so only changed values
		/// mark the file dirty.
		/// </summary>
		public void CopyToPropertyBag(PropertyBag bag) {
			bag["FirstName"] = FirstName;
			bag["LastName"] = LastName;
			bag["EmailAddress"] = EmailAddress;
			bag["LicenseKey"] = LicenseKey;
		}

		public void SetFromPropertyBag(PropertyBag bag) {
			FirstName = (string)bag["FirstName"];
			LastName = (string)bag["LastName"];
			EmailAddress = (string)bag["EmailAddress"];
			LicenseKey = (string)bag["LicenseKey"];
		}

	}

}
