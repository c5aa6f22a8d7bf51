/*
 * Shows an expiry notice with OK and Buy Now buttons and reports through BuyNowClicked whether the
 * user chose to buy. Before showing the dialog, the caller may set Message, or else a default
 * notice is used, and may call SetExpiredStrings to change the title. Buy Now sets the flag and
 * closes with DialogResult.OK, the same result the OK button gives, so callers must read
 * BuyNowClicked to tell the two apart.
 */
namespace TELTATRO.LicensingKit
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;
	
	using TELTATRO.AppKit;
	using TELTATRO;
	
	/// <summary>
	/// This dialog will appear when the users evaluation key is expiring.
	/// The user can choose to start a new submission which links to the 
	/// purchase license dialog.
	/// </summary>
	public class SubscriptionExpiringDialog : Dialog
	{
		private System.ComponentModel.IContainer components;
		
		private System.Windows.Forms.Button mOk;
		private System.Windows.Forms.Button mBuyNow;
		private System.Windows.Forms.Label mMessage;
		

		/// <summary>
		/// A null or empty value makes OnDialogInit fall back to the default notice.
		/// </summary>
		public string Message
		{
			get;
			set;
		}
		
		/// <summary>
		/// Only the Buy Now click sets this, and nothing resets it, so a reused instance keeps true
		/// from an earlier click.
		/// </summary>
		public bool BuyNowClicked
		{
			get;
			set;
		}
		
		public SubscriptionExpiringDialog()
		{
			InitializeComponent();
		}
		
		public override void InitLocalizedStrings()
		{
			base.InitLocalizedStrings();
			mOk.Text = SharedStrings.DialogOK;
			mBuyNow.Text = S.Get(133, "Buy Now");

			Text = S.Get(134, "Subscription Expiring");
		}
		
		/// <summary>
		/// Changes only the title: true gives the subscription-expired title and false the
		/// evaluation-expired one. The body text is left as it is.
		/// </summary>
		public void SetExpiredStrings(bool isSubscription)
		{
			if(isSubscription)
			{
				Text = S.Get(170, "Subscription Expired");
			}
			else
			{
				Text = S.Get(171, "Evaluation Expired");
			}
		}

		protected override bool OnControlClicked(Control c)
		{
			// Buy Now returns true without calling the base; every other control, including OK,
			// goes to the base handling.
			if(mBuyNow == c)
			{
				BuyNowClicked = true;
				CloseDialog(DialogResult.OK);
				return true;
			}
			return base.OnControlClicked(c);
		}
		
		protected override void OnDialogInit(EventArgs e)
		{
			base.OnDialogInit (e);
			
			if(String.IsNullOrEmpty(Message))
			{
				mMessage.Text = S.Get(135, "Your license will expire in a few days. You may choose to purchase additional time by pressing the 'Buy Now' button or can continue to use your product.");
			}
			else
			{
				mMessage.Text = Message;
			}
		}
		
		#region Windows Form Designer generated code
        /// <summary>
        /// The container is disposed only when disposing is true and it exists; the base is always
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// This method initializes the contents of the form using a forms editor.
        /// </summary>
        private void InitializeComponent()
        {
			mOk = new System.Windows.Forms.Button();
			mBuyNow = new System.Windows.Forms.Button();
			mMessage = new System.Windows.Forms.Label();
			SuspendLayout();
			// 
			// mOk
			// 
			mOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			mOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			mOk.Location = new System.Drawing.Point(134, 77);
			mOk.Name = "mOk";
			mOk.Size = new System.Drawing.Size(114, 26);
			mOk.TabIndex = 0;
			mOk.Text = "OK";
			mOk.UseVisualStyleBackColor = true;
			// 
			// mBuyNow
			// 
			mBuyNow.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			mBuyNow.Location = new System.Drawing.Point(254, 77);
			mBuyNow.Name = "mBuyNow";
			mBuyNow.Size = new System.Drawing.Size(114, 26);
			mBuyNow.TabIndex = 1;
			mBuyNow.Text = "Buy Now";
			mBuyNow.UseVisualStyleBackColor = true;

			// 
			// mMessage
			// 
			mMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			mMessage.Location = new System.Drawing.Point(12, 9);
			mMessage.Name = "mMessage";
			mMessage.Size = new System.Drawing.Size(356, 62);
			mMessage.TabIndex = 3;
			// 
			// SubscriptionExpiringDialog
			// 
			AcceptButton = mOk;
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			ClientSize = new System.Drawing.Size(380, 112);
			Controls.Add(mMessage);
			Controls.Add(mBuyNow);
			Controls.Add(mOk);
			MinimumSize = new System.Drawing.Size(396, 150);
			Name = "SubscriptionExpiringDialog";
			Text = "Subscription Expiring";
			ResumeLayout(false);
		}

        #endregion
		
		#endregion
	}
}
