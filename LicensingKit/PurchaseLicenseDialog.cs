/*
 * Hosts an embedded web browser that opens a store page for buying a license and captures the key
 * it issues. Outside preview mode, OnDialogInit asks the LicenseController whether the current key
 * is a subscription key, picks the matching store page and navigates there. The Navigated handler
 * updates the status label. The DocumentCompleted handler watches for the order confirmation
 * address. There it copies customer fields from the page into PropertyBag and, when a Key element
 * exists, stores its text in License, confirms the purchase and closes.
 */
namespace TELTATRO.LicensingKit
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;
	using System.Text;
	
	using TELTATRO.AppKit;
	using TELTATRO.CoreKit;
	
	/// <summary>
	/// This dialog will appear when the user clicks the Buy Now
	/// button in the Subscription Expireing Dialog.  It connects
	/// to the ecommerce page where they can purchase
	/// subscription/licenses.  Once they order a license
	/// we then store the information and license key.
	/// </summary>
	public class PurchaseLicenseDialog : Dialog
	{		
		/// <summary>
		/// Supplies the store page addresses and the subscription check. It is dereferenced in
		/// OnDialogInit and in the Navigated handler, so it must be set before the dialog
		/// initializes unless PreviewMode is on.
		/// </summary>
		private LicenseController mLicenseController;
		/// <summary>
		/// Holds whatever the caller set until a Key element is found on the confirmation page.
		/// </summary>
		private string mLicense;
		/// <summary>
		/// When true, OnDialogInit replaces the window title with the evaluation-expiring title.
		/// </summary>
		private bool mShowEvaulationKeyTitle;

		private System.ComponentModel.IContainer components;
		
		private System.Windows.Forms.Label mMessage;
		private System.Windows.Forms.WebBrowser mBrowser;
		

		public LicenseController LicenseController
		{
			get
			{
				return mLicenseController;
			}
			set
			{
				mLicenseController = value;
			}
		}
		
		public string License
		{
			get
			{
				return mLicense;
			}
			set
			{
				mLicense = value;
			}
		}
		
		public bool ShowEvaulationKeyTitle
		{
			get
			{
				return mShowEvaulationKeyTitle;
			}
			set
			{
				mShowEvaulationKeyTitle = value;
			}
		}
		
		public PurchaseLicenseDialog()
		{
			InitializeComponent();
		}
		
		public override void InitLocalizedStrings()
		{
			base.InitLocalizedStrings();
			mMessage.Text = S.Get(5, "You are now connected to the TorbeTra ecommerce website:");
			
			Text = S.Get(6, "Purchase License");
		}
		
		protected override bool OnControlClicked(Control c)
		{
			return base.OnControlClicked(c);
		}
			
		protected override void OnDialogActivated(EventArgs e)
		{
			base.OnDialogActivated (e);
		}
		
		protected override void OnDialogInit(EventArgs e)
		{
			base.OnDialogInit (e);
			
			mMessage.Text = S.Get(1, "Connecting to the TorbeTra eCommerce WebSite...");
			// Both handlers are attached before Navigate is called below, so the first
			// navigation's events reach them.
			mBrowser.Navigated += new WebBrowserNavigatedEventHandler(mBrowser_Navigated);
			mBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(mBrowser_DocumentCompleted);
			
			if(mShowEvaulationKeyTitle)
			{
				Text = S.Get(113, "Evaluation Expiring");
			}
			
			// In preview mode no page is loaded, so the controller is not touched here.
			if(!PreviewMode)
			{
				string page = null;
					
				// A subscription key leads to ECommerceSubscriptionPage; any other key leads to
				// ECommercePage.
				if(mLicenseController.IsSubscriptionKey())
				{
					page = mLicenseController.ECommerceSubscriptionPage;
				}
				else
				{
					page = mLicenseController.ECommercePage;
				}
				
				mBrowser.Navigate(page);
			}
		}
		
		private void mBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// The browser's current address, not e.Url, is tested against the confirmation prefix,
			// so only that page triggers the capture below.
			IUrl url = new Url(mBrowser.Url.ToString());
						
			if(url.ToString().StartsWith("https://www.zenretra.example/store/orderconfirmation.aspx"))
			{
				//  we were completed, now if there's a serial number there then we were
				//  successfull in purchasing the license.
				
				String[] ps = new String[] {"ZipCode", "Company", "FirstName", "MiddleInitial", "LastName", "Address1", "Address2", "State", "Country", "Phone"};
				
				// A field is copied only when its element exists and PropertyBag has no string for
				// it yet. For example, if Company already holds a value, the page's Company text
				// is ignored, and a missing element leaves its entry untouched.
				foreach(string p in ps)
				{
					HtmlElement he = (mBrowser.Document.GetElementById(p));
					
					if((he != null) && (PropertyBag.GetString(p, null) == null))
					{					
						PropertyBag[p] = he.InnerText;
					}
				}
				
				HtmlElement key = (mBrowser.Document.GetElementById("Key"));
				
				// Without a Key element the dialog stays open and License keeps its earlier value.
				if(key != null)
				{
					mLicense = key.InnerText;

					UA.Format(S.Get(2, "Congratulations, you have successfully purchased a license key for {0}"), GlobalVariables.ProgramTitle);
					UA.ConfirmOK();
					// The key stays in License for the caller to read after the dialog closes.
					CloseDialog();
				}
			}
		}
		
		private void mBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
		{
			string page = null;
					
			// Repeats the page choice from OnDialogInit so the navigated address can be compared
			// with it.
			if(mLicenseController.IsSubscriptionKey())
			{
				page = mLicenseController.ECommerceSubscriptionPage;
			}
			else
			{
				page = mLicenseController.ECommercePage;
			}

			// Equal to the chosen page means the label shows the failure text in bold red; any
			// other address gets the connected text.
			if(e.Url.Equals(page))
			{
				mMessage.Text = S.Get(3, "Failed to connect to the TorbeTra eCommerce WebSite");
				mMessage.Font = new Font(mMessage.Font,FontStyle.Bold);
				mMessage.ForeColor = System.Drawing.Color.Red;
			}
			else
			{
				mMessage.Text = S.Get(4, "You are now connected to the TorbeTra eCommerce WebSite");
			}
		}
		
		protected override void OnDialogVisible(EventArgs e)
		{
			base.OnDialogVisible (e);
		}
		
		protected override void OnSelectedIndexChanged(Control c)
		{
			base.OnSelectedIndexChanged (c);
		}
		
		protected override void OnUpdateUI(Control c)
		{
			base.OnUpdateUI (c);
		}
		
		protected override void OnValidateInput(CancelEventArgs e)
		{
			base.OnValidateInput (e);
		}
		
		#region Windows Form Designer generated code
        /// <summary>
        /// The designer container is disposed only when disposing is true; the base is disposed in
        /// every case.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// This method initializes the contents of the form using a forms editor.
        /// </summary>
        private void InitializeComponent()
        {
			mMessage = new System.Windows.Forms.Label();
			mBrowser = new System.Windows.Forms.WebBrowser();
			SuspendLayout();
			// 
			// mMessage
			// 
			mMessage.AutoSize = true;
			mMessage.Location = new System.Drawing.Point(12, 19);
			mMessage.Name = "mMessage";
			mMessage.Size = new System.Drawing.Size(294, 13);
			mMessage.TabIndex = 23;
			mMessage.Text = "You are now connected to the TorbeTra ecommerce website:";
			// 
			// mBrowser
			// 
			mBrowser.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			mBrowser.Location = new System.Drawing.Point(15, 50);
			mBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			mBrowser.Name = "mBrowser";
			mBrowser.Size = new System.Drawing.Size(805, 475);
			mBrowser.TabIndex = 24;
			// 
			// PurchaseLicenseDialog
			// 
			ClientSize = new System.Drawing.Size(834, 539);
			Controls.Add(mBrowser);
			Controls.Add(mMessage);
			MinimizeBox = false;
			MinimumSize = new System.Drawing.Size(434, 176);
			Name = "PurchaseLicenseDialog";
			SizeGripStyle  = System.Windows.Forms.SizeGripStyle.Show;
			Text = @"Purchase License";
			ResumeLayout(false);
			PerformLayout();
		}
        #endregion
        #endregion
    }
}
