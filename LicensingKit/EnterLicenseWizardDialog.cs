namespace TELTATRO.LicensingKit
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Text;
    using System.Resources;
    using System.Collections.Generic;

    using TELTATRO;
    using TELTATRO.CoreKit;
    using TELTATRO.AppKit;
    using TELTATRO.XmlKit;

    /// <summary>
    /// This dialog holds the activate wizard
    /// </summary>
	public class EnterLicenseWizardDialog : WizardDialog
	{
		/// <summary>
		/// This license holds the current license object being registered
		/// </summary>
		protected LicenseController  mLicenseController;

		/// <summary>
		/// This flag will be true if license was validated
		/// </summary>
		protected Boolean  mLicenseOK;

		/// <summary>
		/// This flag will be true if user was automatically registered when account was created automatically
		/// </summary>
		protected Boolean  mRegistrationOK;

		/// <summary>
		/// This flag is set to true if the user chose TRY
		/// </summary>
		protected Boolean  mInTrial;

		/// <summary>
		/// This flag is set to true if the user chose FREEREVIEW
		/// </summary>
		protected Boolean  mInFreeReview;

		/// <summary>
		/// The license controller for all licenses used in the app
		/// </summary>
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

		/// <summary>
		/// This flag will be true if user clicked the trial button
		/// </summary>
		public Boolean  InTrial
		{
			get
			{
				return mInTrial;
			}
			set
			{
				mInTrial = value;
			}
		}

		/// <summary>
		/// This flag will be true if license was validated
		/// </summary>
		public Boolean  LicenseOK
		{
			get
			{
				return mLicenseOK;
			}
			set
			{
				mLicenseOK = value;
			}
		}

		/// <summary>
		/// This flag will be true if user was registered correctly
		/// </summary>
		public Boolean  RegistrationOK
		{
			get
			{
				return mRegistrationOK;
			}
			set
			{
				mRegistrationOK = value;
			}
		}

		/// <summary>
		/// Indicates if user chose free review
		/// </summary>
		public Boolean InFreeReview
		{
			get
			{
				return mInFreeReview;
			}
			set
			{
				mInFreeReview = value;
			}
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public EnterLicenseWizardDialog()
		{
			ShowCheckBox.Visible = false;

            // The contributor brand gets its own front page; both variants share the "FrontPage"
            // name so navigation by name works either way.
            if (Branding.Name == Brand.Contributor)
            {
                AddPage(new EnterLicenseContributorFrontPageDialogPage(), "FrontPage");
            }
            else
            {
                AddPage(new EnterLicenseFrontPageDialogPage(), "FrontPage");
            }
			AddPage(new EnterLicenseStartDialogPage(), "Start");
            AddPage(new EnterLicenseSelectMethodDialogPage(), "SelectMethod");
            AddPage(new EnterLicenseActivationUserInfoDialogPage(), "UserInfo");
            AddPage(new EnterLicenseRegisterDialogPage(), "Register");
            AddPage(new EnterLicenseSkipDialogPage(), "Skip");
            AddPage(new EnterLicensePhoneDialogPage(), "Phone");
			AddPage(new EnterLicenseEndDialogPage(), "End");

			Url url = new Url("resources:Images/EnterLicenseWizardIcon.ico");
			WizardIcon = ExternalImageManager.Shared.GetImage(url);
            // The {0} placeholder in the localized text receives the application title.
            WizardHeading = String.Format( S.Get(109, "Please activate your copy of {0}"), TELTATRO.AppKit.Application.Shared.Title );
			WizardSubheading = "";
			// No finish action is chosen until a page sets one; null here leads to the fallback
			// branch on Accept.
			FinishAction = null;
			Text = S.Get(110, "Activate Program");

			// Initialize the property bag
			PropertyBag = new PropertyBag(DialogPropertyPath.Delimiter);
			// "ProductKey" is seeded with the program title, not a key value.
			PropertyBag["ProductKey"] = GlobalVariables.ProgramTitle;
            // Both bags are the same object, so values saved from pages are immediately visible
            // through PropertyBag as well.
            AcceptPropertyBag = PropertyBag;
		}

		/// <summary>
		/// This method is invoked when the user presses the Next button
		/// for a wizard dialog.
		/// </summary>
		/// <param name="e">event arg</param>
		protected override void OnAfterGoNext(EventArgs e)
		{
		}

		/// <summary>
		/// This method is invoked when the user presses the Back button
		/// for a wizard dialog.
		/// </summary>
		/// <param name="e">event arg</param>
		protected override void OnAfterGoBack(EventArgs e)
		{
		}

		/// <summary>
		/// This method is invoked when the input of a page is validated.
		/// </summary>
		/// <param name="sender">who raised event</param>
		/// <param name="e">parameter to event handler</param>
		public override void OnValidatePageInput(Dialog sender, CancelEventArgs e)
		{
			// The base validation runs first; if it cancels, nothing is copied into the property
			// bag or written to the license files.
			base.OnValidatePageInput(sender,e);
			if(e.Cancel)
			{
				return;
			}

			// Store the values from Dialog to dummy property bag
			sender.SaveToPropertyBag(AcceptPropertyBag);

			// Save data into the files
			if(LicenseController.IsActivated)
			{
				// Entered values are persisted only once the controller reports activation, so
				// pages validated before activation only update AcceptPropertyBag.
				LicenseController.DataFile.SetFromPropertyBag(AcceptPropertyBag);

                Dictionary<String,String> extraData = new Dictionary<string,string>();
                // The key name is stored alongside the user details so the registry entry can be
                // tied to this controller's license.
                extraData["LicenseKey"] = LicenseController.LicenseKeyName;
                LicenseController.UserLicenseRegistry.Set(AcceptPropertyBag,extraData);
			}
		}

		/// <summary>
		/// This method is invoked when the user presses the Apply button
		/// for a wizard dialog.
		/// </summary>
		/// <param name="e">event arg</param>
		protected override void OnAcceptInput(EventArgs e)
		{
			base.OnAcceptInput(e);
		}

		/// <summary>
		/// This method is invoked when the user presses on a control
		/// </summary>
		/// <param name="c">the control that was clicked</param>
		/// <returns>true if this method handled the event</returns>
		protected override bool OnControlClicked(Control c)
		{
			if(c==AcceptButton)
			{
				// This is called only if the user chooses a FINISH type of button. This means that
				// the bk is expecting nothing.
				if(FinishAction=="try")
				{
					// Good
					mInTrial = true;
					CloseDialog(DialogResult.OK);
				}
				else if(FinishAction=="freereview")
				{
					// Good
					mInFreeReview = true;
					CloseDialog(DialogResult.OK);
				}
				else if(FinishAction=="close-success")
				{
					// Good
					String licenseString = RootDialog.PropertyBag.GetString("LicenseKey");
					// A key that only extends the trial is reported through InTrial, not
					// LicenseOK, so callers treat it as a trial rather than a full activation.
					if(LicenseController.IsTrialExtender(licenseString))
					{
						mInTrial = true;
					}
					else
					{
						mLicenseOK = true;
					}
					CloseDialog(DialogResult.OK);
				}
				else
				{
					// Assume good
					mLicenseOK = true;
				}
				// Every accept path, including the ones that already called CloseDialog, resets
				// navigation and lands on "End": page history is cleared so Back cannot return
				// into the flow, and FinishAction is reset so a second Accept press takes the
				// fallback branch instead of repeating the last action.
				ClearPageHistory();
				SetNextPage(null);
				FinishAction = null;
				SelectPage("End");
				OnUpdateUI(null);
				return true;
			}
			return base.OnControlClicked(c);
		}

		/// <summary>
		/// This method is invoked when the dialog is inited. This is the time
		/// to load any data into the property bag, etc.
		/// </summary>
		/// <param name="e">the event argument</param>
		protected override void OnDialogInit(EventArgs e)
		{
			base.OnDialogInit(e);

			// Set the title of the dialog
			Text = String.Format( S.Get(111, "Activate {0}"), GlobalVariables.ProgramTitle );

			// Validate license
			if(PreviewMode==false)
			{
				// Load the data
				String licenseKey = LicenseController.DataFile.LicenseKey;
				// LicenseOK is derived from the key already stored in the data file, so an earlier
				// activation makes the cancel confirmation appear even before any page is used.
				mLicenseOK = LicenseController.VerifyUserKey(licenseKey);

				// Store it
				LicenseController.DataFile.CopyToPropertyBag(PropertyBag);
			}
		}

		/// <summary>
		/// This method is invoked when the dialog handle is created. This
		/// is the time to populate controls
		/// </summary>
		/// <param name="e">the event argument</param>
		protected override void OnDialogVisible(EventArgs e)
		{
			base.OnDialogVisible(e);
		}

		/// <summary>
		/// This method is invoked when the UI needs to be updated
		/// </summary>
		/// <param name="c">control that caused the event, maybe null</param>
		protected override void OnUpdateUI(Control c)
		{

			base.OnUpdateUI(c);

		}

		/// <summary>
		/// This method is invoked when the user decides to close the dialog.
		/// Override this method to ask for confirmations.
		/// </summary>
		/// <param name="e">the event argument</param>
		protected override void OnCancelDialog(System.ComponentModel.CancelEventArgs e)
		{
			// Check if the registration is complete, only ask the user 
			// if the product key was registered and the registration
			// was not completed.
			if(!mRegistrationOK && mLicenseOK)
			{
				// Report to the user that the validation is incomplete
				// and if he/she is sure that they want to exit.
				StringBuilder sb = new StringBuilder();
				sb.AppendLine( S.Get(112, "Are you sure you want to cancel the product activation?") );
				UA.Message = sb.ToString();
				Boolean yes = UA.ConfirmYesNo();
				if(!yes)
				{
					// Setting Cancel keeps the dialog open; the base cancel handling is skipped in
					// that case.
					e.Cancel = true;
					return;
				}
			}

			base.OnCancelDialog(e);
		}
	}
}
