/*
 * Decides at startup whether the program may run, from a trial clock, a free-review choice, a
 * stored activation or a live server check, and keeps the floating-key session alive while the
 * program runs. Start is the entry point. It computes the trial days left, then either goes
 * straight to CheckLicense when a key and an activation code are stored, or runs the license
 * wizard first. CheckLicense validates the key online or offline through ValidateActivation and,
 * for floating keys, opens a server session whose ping controller can later raise a timeout
 * dialog. State is shared through the license data file, two per-user registry subkeys and the
 * flags mInTrial, mIsActivated and mIsActiveSession. PublicKey must be set before Start, because
 * the trial key name is derived from that file.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Security.Cryptography;
using TELTATRO.AppKit;
using Client.Service.ProductActivation;
using TELTATRO.CoreKit;
using TELTATRO.CoreKit.App;
using TELTATRO.ActivationCommonKit;



namespace TELTATRO.LicensingKit
{
    public class LicenseController: Controller, ILicenseController
    {
        /// <summary>
        /// Length of the trial in days; InitTrialKeyValues subtracts the elapsed days from it.
        /// </summary>
        int mTrialLength = 20;
        /// <summary>
        /// Overwritten by InitTrialKeyValues; -1 marks a trial that has ended or whose clock is
        /// invalid.
        /// </summary>
        int mTrialDaysLeft = 20;
        /// <summary>
        /// Suffix appended to every registry value name below, so each key version keeps its own
        /// values (a version of "2" gives "LicenseKey2").
        /// </summary>
        string mKeyVersion = "";
        /// <summary>
        /// Added to the hash of the public key in InitTrialKeyValues, so changing it yields
        /// different trial value names and therefore a separate trial start date.
        /// </summary>
        int mTrialVersion = 2;

        string mECommercePage = "https://www.vendor.example/addskutocart.aspx?sku=PFLDNEN0101N00";
        string mECommerceSubscriptionPage = "https://www.vendor.example/addskutocart.aspx?sku=RFLDNEN0101N00";

        public string KeyVersion
        {
            get { return mKeyVersion; }
            set { mKeyVersion = value; }
        }

        public string RegisteredCodeName
        {
            // Only the presence of this value is tested by IsRegistered; its content is a random
            // GUID.
            get { return "RegistrationCode" + mKeyVersion; }
        }

        public string LastRegistrationCheck
        {
            get { return "LastRegistrationCheck" + mKeyVersion; }
        }

        public string CheckRegistration
        {
            get { return "CheckRegistration" + mKeyVersion; }
        }

        public string LicenseKeyName
        {
            get { return "LicenseKey" + mKeyVersion; }
        }

        public string ActivationTimeStampName
        {
            get { return "ActivationTs" + mKeyVersion; }
        }

        public string ECommercePage
        {
            get { return mECommercePage; }
            set { mECommercePage = value; }
        }

        public string ECommerceSubscriptionPage
        {
            get { return mECommerceSubscriptionPage; }
            set { mECommerceSubscriptionPage = value; }
        }

        public string RegisterBenefits
        {
            get { return mRegisterBenefits; }
            set { mRegisterBenefits = value; }
        }

        public string TrialLimitations
        {
            get { return mTrialLimitations; }
            set { mTrialLimitations = value; }
        }

        public int TrialLength
        {
            get { return mTrialLength; }
            set { mTrialLength = value; }
        }

        public int TrialDaysLeft
        {
            get { return mTrialDaysLeft; }
            set { mTrialDaysLeft = value; }
        }

        public int TrialVersion
        {
            get { return mTrialVersion; }
            set { mTrialVersion = value; }
        }

        /// <summary>
        /// Parent for every dialog shown here; Start and RunDialog set it, and a hidden owner makes
        /// dialogs center on the screen.
        /// </summary>
        private Control mOwner;
        private IUrl publicKey;
        private IUrl wizardIcon;

        /// <summary>
        /// The parent registry holds the "License" and "Registration" subkeys created in the
        /// constructor.
        /// </summary>
        Registry mUserParentRegistry, mUserRegistrationRegistry, mUserLicenseRegistry;

        public IUrl PublicKey
        {
            get { return publicKey; }
            set { publicKey = value; }
        }

        public IUrl WizardIcon
        {
            get { return wizardIcon; }
            set { wizardIcon = value; }
        }

        public Registry UserParentRegistry
        {
            get { return mUserParentRegistry; }
            set { mUserParentRegistry = value; }
        }

        public Registry UserRegistrationRegistry
        {
            get { return mUserRegistrationRegistry; }
            set { mUserRegistrationRegistry = value; }
        }

        public Registry UserLicenseRegistry
        {
            get { return mUserLicenseRegistry; }
            set { mUserLicenseRegistry = value; }
        }

        /// <summary>
        /// mIsActiveSession is true only between a created floating session and its release;
        /// Shutdown and ReleaseActivation use it to decide whether to release the session on the
        /// server.
        /// </summary>
        bool mInTrial,
            mIsActiveSession,
            mIsActivated,
            mInFreeReview;
        string mRegisterBenefits, mTrialLimitations, mFreeReviewLimitations, mTrialKey, mEnteredKey;
        ActivationServiceClient mServiceClient;
        /// <summary>
        /// Pings the server for the current floating session; it is replaced on each new session
        /// and raises SessionTimedOut.
        /// </summary>
        ActivationPingController mServerConnection;
        LicenseDataFile mDataFile;

        public bool IsRegistered
        {
            get
            {
                // A controller without a registration registry reports unregistered instead of
                // failing.
                if (mUserRegistrationRegistry == null)
                    return false;

                string s = mUserRegistrationRegistry.GetString(RegisteredCodeName, null);
                return !String.IsNullOrEmpty(s);
            }

            set
            {
                if (value)
                {
                    if (mUserRegistrationRegistry == null)
                        return;
                    // A fresh GUID is written because any non-empty value counts as registered.
                    mUserRegistrationRegistry.Set(RegisteredCodeName, Guid.NewGuid().ToString());
                }
                else
                {
                    mUserRegistrationRegistry.RootKey.DeleteValue(RegisteredCodeName);
                }
            }
        }

        /// <summary>
        /// Releases the ping controller, the service client and the data file if they were never
        /// cleaned up explicitly.
        /// </summary>
        ~LicenseController()
        {
            if (mServerConnection != null)
            {
                mServerConnection.Dispose();
                mServerConnection = null;
            }

            if (mServiceClient != null)
            {
                mServiceClient.Dispose();
                mServiceClient = null;
            }

            if (mDataFile != null)
            {
                mDataFile.Dispose();
                mDataFile = null;
            }
        }

        /// <summary>
        /// The ping controller raises this event, possibly off the UI thread, so the dialog is
        /// marshalled to the owner's thread with BeginInvoke when needed.
        /// </summary>
        void mServerConnection_SessionTimedOut(object sender, EventArgs e)
        {
            // Without an owner (Start was given none) the primary editor's thread shows the dialog.
            Control owner = mOwner ?? TELTATRO.AppKit.Application.Shared.PrimaryEditor as Control;
            if (owner != null && owner.InvokeRequired)
            {
                owner.BeginInvoke(new System.Action(OnSessionTimedOut));
            }
            else
                OnSessionTimedOut();
        }

        /// <summary>
        /// Shows the timeout dialog; if the user cancels, an exit command is routed to the owner,
        /// or to the primary editor when the owner does not accept commands.
        /// </summary>
        void OnSessionTimedOut()
        {
            using (LicensingTimeoutDialog d = new LicensingTimeoutDialog())
            {
                d.Controller = this;
                
                if (d.Run(mOwner) == DialogResult.Cancel)
                {
                    // exit application

                    IResponder target = mOwner as IResponder;
                    if(target == null)
                        target = TELTATRO.AppKit.Application.Shared.PrimaryEditor;
                    
                    CommandRouter.TryInvoke(target, null, new FileExitCommand());

                }
            }
        }

        public bool InTrial { get { return mInTrial; } }

        public bool InFreeReview { get { return mInFreeReview; } }

        public string EnteredKey
        {
            get { return mEnteredKey; }
            set { mEnteredKey = value; }
        }

        public ActivationServiceClient ServiceClient
        {
            get
            {
                // Created lazily on first use, so no connection object exists until a server call
                // is needed.
                if (mServiceClient == null)
                {
                    string s = String.Empty;
                    // The service base address comes from the application settings and falls back
                    // to a built-in default; the service path is then appended to it.
                    s = System.Configuration.ConfigurationManager.AppSettings["ActivationServiceAddress"] ?? "https://activation.vendor.example";
                    mServiceClient = new ActivationServiceClient(String.Format("{0}/Service.ProductActivation/ActivationService.asmx",s));
                }
                return mServiceClient;
            }
        }

        public bool IsActivated { get { return mIsActivated; } }

        public LicenseDataFile DataFile { get { return mDataFile; } }

        /// <summary>
        /// Stored in the license registry as the binary form of a date, as a string; an empty or
        /// unparsable value reads back as null.
        /// </summary>
        public DateTime? LastActivation
        {
            get
            {
                string s = mUserLicenseRegistry.GetString(ActivationTimeStampName, String.Empty);
                if (!String.IsNullOrEmpty(s))
                {
                    long value = 0L;
                    if (Int64.TryParse(s, out value))
                    {
                        DateTime dt = DateTime.FromBinary(value);
                        return dt;
                    }
                }

                return null;
            }

            set
            {
                // Only the date part is kept, so ShouldContactActivationServer compares whole
                // days; null is stored as an empty string, which the getter reads as null.
                if (value.HasValue)
                    mUserLicenseRegistry.Set(ActivationTimeStampName, value.Value.Date.ToBinary());
                else
                    mUserLicenseRegistry.Set(ActivationTimeStampName, String.Empty);
            }
        }


        public IUrl SourceUrl
        {
            get
            {
                if (mDataFile == null)
                    return null;

                return mDataFile.SourceUrl;
            }

            set
            {
                // Replaces the data file with one at the new location; null leaves the controller
                // without one, and most members here then cannot run.
                if (value != null)
                {
                    mDataFile = new LicenseDataFile(value.ToUrl());
                }
                else
                {
                    mDataFile = null;
                }
            }
        }

        public string FreeReviewLimitations
        {
            get { return mFreeReviewLimitations; }
            set { mFreeReviewLimitations = value; }
        }

        public LicenseController() : this(null)
        {
        }

        /// <summary>
        /// A null regroot uses the shared application registry; otherwise a separate registry is
        /// created under the given root.
        /// </summary>
        public LicenseController(string regroot)
            : base()
        {

            if (regroot != null)
            {
                mUserParentRegistry = Registry.CreateApplicationRegistry(regroot);

            }
            else
                mUserParentRegistry = Registry.Shared;

            mUserLicenseRegistry = new Registry(mUserParentRegistry, "License");
            mUserRegistrationRegistry = new Registry(mUserParentRegistry, "Registration");

            // The license data file lives in the common location and is named after the program
            // title.
            mDataFile = new LicenseDataFile(new Url(String.Format("common:{0}.mcdat", GlobalVariables.ProgramTitle)));

        }

        /// <summary>
        /// Runs the license wizard and copies its trial and free-review choices into this
        /// controller.
        /// </summary>
        public bool RunDialog(object refw)
        {
            mOwner = refw as Control;
            using (EnterLicenseWizardDialog d = new EnterLicenseWizardDialog())
            {
                d.LicenseController = this;
                if (wizardIcon != null)
                {
                    d.WizardIcon = ExternalImageManager.Shared.GetImage(wizardIcon);
                }

                if (mOwner != null && !mOwner.Visible)
                {
                    d.StartPosition = FormStartPosition.CenterScreen;
                }

                d.Run(mOwner);

                mInTrial = d.InTrial;
                mInFreeReview = d.InFreeReview;

                // Success means a license that both passed the wizard and is activated, or a
                // chosen trial or free review.
                return (d.LicenseOK && this.IsActivated) || d.InTrial || d.InFreeReview;
                
            }
        }

        /// <summary>
        /// Releases the floating session on the server first, then stops the pinging.
        /// </summary>
        public void Shutdown()
        {
            if (mIsActiveSession == true)
            {
                ReleaseSession();
            }

            if (mServerConnection != null)
                mServerConnection.Shutdown();
        }


        /// <summary>
        /// Returns true when the program may run, either licensed, in trial or in free review.
        /// Every path ends in the finally block, which records the last run date and saves the data
        /// file.
        /// </summary>
        public bool Start(object refw)
        {
            mOwner = refw as Control;

            // create trial key information
            InitTrialKeyValues();

            // clear the InTrial flag present in the Registry
            mUserLicenseRegistry.Set("InTrial", false);

            mInTrial = false;
            mInFreeReview = false;
            string key = mDataFile.LicenseKey;
            string activationKey = mDataFile.ActivationCode;
            string email = mDataFile.EmailAddress;
            // Keeps the stored key available to the wizard as the entered key.
            mEnteredKey = key;

            try
            {
                // first see if we have a key we can process
                if (!String.IsNullOrEmpty(key) && !String.IsNullOrEmpty(activationKey))
                {

                    // make sure the last start date is valid
                    LicenseType licType = LicenseKey.GetLicenseType(key);
                    // CheckLastRunDate returns true when the clock has gone back. In that case
                    // activation data has already been cleared and the wizard runs; otherwise the
                    // wizard is skipped.
                    if (!CheckLastRunDate(licType))
                    {
                        return CheckLicense();
                    }
                }

                // find any information that was stored directly in the program registry
                // in the past
                if (String.IsNullOrEmpty(email))
                {
                    // With no e-mail in the data file, contact fields left by sibling programs are
                    // imported so the wizard can prefill them.
                    SetUserRegistryValues();
                }

                // run the wizard
                bool result = RunDialog(refw);
                if (!result)
                    return false;

                // set the global status
                GlobalVariables.InTrial = mInTrial;

                // The trial flag is written back to the registry that was cleared at the start of
                // this method.
                mUserLicenseRegistry.Set("InTrial", mInTrial);
                if (mInTrial)
                    return true;

                // set the globalFreeReview status
                GlobalVariables.InFreeReview = mInFreeReview;
                if (mInFreeReview)
                    return true;

                // Reached when the wizard accepted a license; the license is validated again,
                // which can contact the server or open a session.
                return CheckLicense();
            }
            finally
            {
                // The last run date is only advanced for activated subscription and evaluation
                // keys; CheckLastRunDate compares it on the next start to detect a clock set back.
                if (this.IsActivated)
                {
                    if (LicenseKey.IsSubscriptionKey(mDataFile.LicenseKey) || LicenseKey.IsEvaluationKey(mDataFile.LicenseKey))
                        mDataFile.LastRunDate = DateTime.Now.Date;
                }
                SaveDataFile();
                // The license key is mirrored into the registry only when it differs, which avoids
                // a needless write.
                if (mDataFile.LicenseKey != mUserLicenseRegistry.GetString(LicenseKeyName, string.Empty))
                    mUserLicenseRegistry.Set(LicenseKeyName, mDataFile.LicenseKey);

            }
        }

        /// <summary>
        /// Looks through the listed sibling programs under the current user's company key and
        /// copies contact fields into this program's registration registry. A program is used only
        /// if it stores an e-mail address, and later programs in the list overwrite values copied
        /// from earlier ones.
        /// </summary>
        void SetUserRegistryValues()
        {
            string[] programNames = new string[] { "Analyzer", "Blaze", "Capture", "Contributor", "Draw",
                                                   "Echo", "Equations", "Flare", "Mimic",
                                                   "MovieSync", "SearchOptimizer", "XEdit", "XEditReview", "XEditContribute", "XEditDita","TeamServer", };
            foreach (string name in programNames)
            {
                string value;

                // Opened read-only, so the sibling programs' keys are not changed.
                using (var root = new ReadOnlyRegistry(Microsoft.Win32.Registry.CurrentUser))
                {
                    var path = new PropertyPath("Software", GlobalVariables.Company, name, "License");
                    using (var reg = new ReadOnlyRegistry(root, path.ToString()))
                    {
                        value = reg.GetString("EmailAddress", null);
                        if (value != null)
                        {
                            string[] valueNames = new string[] { "Address1", "Address2", "City", "Country", "EmailAddress",
                                "FirstName", "LastName", "MiddleInitial", "Phone", "State", "ZipCode"};
                            foreach (string valueName in valueNames)
                            {
                                value = reg.GetString(valueName, null);
                                if (value != null)
                                {
                                    mUserRegistrationRegistry.Set(valueName, value);
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Returns false for an empty or Invalid key and for a clock set before the activation
        /// date, in each case without asking the server. Otherwise the result of ValidateActivation
        /// sets mIsActivated, and for floating keys a session must be obtained as well.
        /// </summary>
        bool CheckLicense()
        {
            string key = mDataFile.LicenseKey;
            mEnteredKey = key;

            if (String.IsNullOrEmpty(key))
            {
                return false;
            }

            // get the license type from the key
            LicenseType licType = LicenseKey.GetLicenseType(key);
            // An Invalid type is returned as failure without any dialog, so the wizard is the only
            // recovery.
            if (licType == LicenseType.Invalid) // the key values may have changed
            {
                return false;
            }

            // verify the installed date is valid
            if (CheckActivationDate(licType))
            {
                return false;
            }

            // if ShouldContactActivationServer is false, we only verify the activation ourselves within ValidateActivation
            bool activationValid = ValidateActivation(key, licType);
            mIsActivated = activationValid;

            // A floating key also needs a free session from the server before the program may run.
            if (activationValid && LicenseKey.IsFloatingKey(licType))
            {
                return RequestSession(key);
            }

            return activationValid;

        }

        /// <summary>
        /// Deletes the stored trial start, end and last values, then creates a new start date of
        /// now, so the trial counts again from today.
        /// </summary>
        public void ResetTrialKeyValues()
        {
            // clear out old entries
            ClearTrialKeyValues();

            // now create new entries
            InitTrialKeyValues();
        }

        /// <summary>
        /// Derives the same value names as InitTrialKeyValues and deletes them; the two must use
        /// the same name scheme or the reset misses the stored values.
        /// </summary>
        void ClearTrialKeyValues()
        {

            XmlDocument xr = new XmlDocument();
            xr.Load(publicKey.ToFileSystemPath());
            // The trial key name depends on the public key file content and mTrialVersion, so a
            // different public key or trial version reads different values.
            int keyX = xr.OuterXml.GetHashCode() + mTrialVersion;

            string trialKey = String.Format("Trial_{0}" + mKeyVersion, keyX);

            using (Registry keysoftware = new Registry(Microsoft.Win32.Registry.CurrentUser))
            {
                using (Registry microkey = new Registry(keysoftware, "Software/Microsoft/ImageLists"))
                {
                    string k1 = trialKey + "_StartDate";
                    string k1e = k1 + "_Ended";
                    string k1l = k1 + "_Last";
                    microkey.DeleteValue(k1);
                    microkey.DeleteValue(k1e);
                    microkey.DeleteValue(k1l);
                }
            }

        }

        /// <summary>
        /// Computes mTrialDaysLeft from a start date stored under a fixed current-user registry
        /// path. The start date is written on the first call. Besides the start date, a "_Last"
        /// value keeps the lowest count seen and an "_Ended" flag, once set, keeps the trial ended.
        /// </summary>
        void InitTrialKeyValues()
        {

            XmlDocument xr = new XmlDocument();
            xr.Load(publicKey.ToFileSystemPath());
            int keyX = xr.OuterXml.GetHashCode() + mTrialVersion;

            mTrialKey = String.Format("Trial_{0}" + mKeyVersion, keyX);

            using (Registry keysoftware = new Registry(Microsoft.Win32.Registry.CurrentUser))
            {
                using (Registry microkey = new Registry(keysoftware, "Software/Microsoft/ImageLists"))
                {
                    string k1 = mTrialKey + "_StartDate";
                    string k1e = k1 + "_Ended";
                    string k1l = k1 + "_Last";

                    string s1 = microkey.GetString(k1, null);

                    if (s1 == null)
                    {
                        s1 = Value.GetStringValue(DateTime.Now);
                        microkey.Set(k1, s1);
                    }

                    // A start date that cannot be parsed becomes DateTime.MinValue, which makes
                    // the elapsed time huge and the days left negative.
                    DateTime requestedDate = Value.GetDateTimeValue(s1, DateTime.MinValue);
                    TimeSpan ts = DateTime.Now - requestedDate;

                    // Elapsed days are truncated: with a length of 20 and a start 5.7 days ago,
                    // (int)5.7 is 5 and 15 days are left.
                    mTrialDaysLeft = mTrialLength - (int)ts.TotalDays;

                    var todaysDate = DateTime.Now;

                    // A clock earlier than the release date, or earlier than the stored start
                    // date, ends the trial at once.
                    if (todaysDate.CompareTo(GlobalVariables.ApplicationReleaseDate) < 0 ||
                        (requestedDate != DateTime.MinValue && DateTime.Now.CompareTo(requestedDate) < 0))
                    {
                        mTrialDaysLeft = -1;
                    }

                    if (mTrialDaysLeft > 0)
                    {

                        // The count can only go down: if 10 was stored earlier and 15 is computed
                        // now, 10 is used. A missing value reads as int.MaxValue and changes
                        // nothing.
                        int l1 = microkey.GetInt(k1l, int.MaxValue);

                        if (l1 < mTrialDaysLeft)
                            mTrialDaysLeft = l1;
                    }

                    microkey.Set(k1l, mTrialDaysLeft);

                    // Once the ended flag is written it is honored on every later call, even if
                    // the days left would be positive again.
                    if (mTrialDaysLeft < 0 || microkey.GetBool(k1e, false))
                    {
                        microkey.Set(k1e, "true");
                        mTrialDaysLeft = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Returns whether the key's activation is currently valid. Floating keys must reach the
        /// server. Other keys use the server when a check is due or no activation code is stored,
        /// and fall back to VerifyOffline when no answer arrives.
        /// </summary>
        bool ValidateActivation(string key, LicenseType licType)
        {

            string firstName = mDataFile.FirstName, lastName = mDataFile.LastName, email = mDataFile.EmailAddress, machineName = Environment.MachineName;
            string machineID = GlobalVariables.MachineFingerprint, domain = NetworkHelpers.GetNetworkDomainName();
            string productCode = Branding.GetProductCodeForBrand(Branding.Name);
            int productVersion = GlobalVariables.ProgramVersionValue;
            AppActivation result = null;

            if (LicenseKey.IsFloatingKey(key))
            {
                try
                {
                    result = ServiceClient.ValidateActivation(key, productCode, productVersion, machineID, machineName, domain, email, firstName, lastName);
                }
                catch (System.Net.WebException)
                {

                    UserAssistent ua = new UserAssistent(mOwner);
                    ua.Format(S.Get(136, "Your product has been activated with a floating key. You must have an active internet connection in order to run your product."));
                    ua.ReportException();
                }
                catch (Exception)
                {

                }
                if ((result == null))
                {
                    return false; // could not get feedback from the server
                }
            }
            else
            {
                bool contactServer = true;
                // see if we have a stored activation code and LastActivationCheck date
                string activationCode = mDataFile.ActivationCode;

                // A stored activation code and a last online check on the same day skip the server
                // entirely.
                if (!String.IsNullOrEmpty(activationCode) && !this.ShouldContactActivationServer(licType))
                {
                    contactServer = false;
                }

                if (contactServer)
                {
                    try
                    {
                        result = ServiceClient.ValidateActivation(key, productCode, productVersion, machineID, machineName, domain, email, firstName, lastName);
                    }
                    catch (Exception)
                    {
                        // Any server error is treated as no answer, which leads to the offline
                        // verification below.
                        result = null;
                    }
                }

                if (result == null)
                {
                    return VerifyOffline(key, email, machineID, productCode, productVersion);
                }
            }

            // Ok stores the server's data; each listed error status informs the user and clears
            // the stored activation; any other status fails without a message.
            switch (result.Status)
            {
                case ActivationStatusCode.Ok:
                    ProcessValidActivation(licType, result);
                    return true;
                case ActivationStatusCode.InvalidLicenseKey:
                case ActivationStatusCode.OutofActivationsForProduct:
                case ActivationStatusCode.ActivationDisabled:
                case ActivationStatusCode.LicenseKeyExpired:
                case ActivationStatusCode.LicenseKeyDisabled:
                case ActivationStatusCode.InvalidLicenseKeyForProduct:
                case ActivationStatusCode.OutOfActivationsForProductOnDomain:
                case ActivationStatusCode.UnableToConnectToActivationServer:
                case ActivationStatusCode.NonActivatedMachine:
                case ActivationStatusCode.UnableToReadDatabase:
                case ActivationStatusCode.EvaluationKeyExpired:
                case ActivationStatusCode.ExtendTrialKeyFailed:
                    ProcessActivationStatusError(result);
                    return false;
                default:
                    return false;

            }
        }

        /// <summary>
        /// Applies a successful server answer to the data file: activation code, expiry date,
        /// warning threshold and evaluation check count. It also marks the controller activated and
        /// stamps today as the last online check.
        /// </summary>
        void ProcessValidActivation(LicenseType licType, AppActivation activationStatus)
        {
            string activationKeyData = mDataFile.ActivationCode;
            // An existing code is kept for perpetual keys; subscription and evaluation codes are
            // replaced on every check, since they embed an expiry.
            if (String.IsNullOrEmpty(activationKeyData) || LicenseKey.IsSubscriptionKey(licType) || LicenseKey.IsEvaluationKey(licType))
            {
                mDataFile.ActivationCode = activationStatus.ActivationCode;
            }

            DateTime? date = activationStatus.ExpiredDate;
            
            if (date != null)
            {
                if (LicenseKey.IsSubscriptionKey(licType) || LicenseKey.IsEvaluationKey(licType))
                {
                    WriteExpireDate(activationStatus.ExpiredDate.Value);
                    ShowExpirationMessage(activationStatus.ExpiredDate.Value, licType);
                }
            }

            int? warnSubscriptionDaysLeft = activationStatus.WarnSubscriptionDaysLeft;
            
            if (warnSubscriptionDaysLeft != null)
            {
                mDataFile.WarnSubscriptionDaysLeft = warnSubscriptionDaysLeft;
            }

            if (activationStatus.EvaluationOnlineActivationChecks.HasValue)
            {
                mDataFile.EvaluationOnlineActivationChecks = activationStatus.EvaluationOnlineActivationChecks;
            }
            
            mIsActivated = true;
            this.LastActivation = DateTime.Now;
        }

        /// <summary>
        /// Shows the status message, then clears the stored activation so the next start has to
        /// activate again.
        /// </summary>
        void ProcessActivationStatusError(AppActivation activationStatus)
        {
            this.ReportActivationError(activationStatus.Status, new UserAssistent(mOwner));

            mIsActivated = false;
            ResetStoredActivationData();
        }

        /// <summary>
        /// Clears the activation code, the last-check stamp and the registry copy of the license
        /// key; the license key in the data file stays.
        /// </summary>
        void ResetStoredActivationData()
        {
            mDataFile.ActivationCode = string.Empty;
            this.LastActivation = null;

            if (mUserLicenseRegistry != null)
                mUserLicenseRegistry.Set(LicenseKeyName, string.Empty);
        }

        /// <summary>
        /// Maps each status to a localized message; statuses not listed fall through to a generic
        /// activation error.
        /// </summary>
        public void ReportActivationError(ActivationStatusCode activationStatus, UserAssistent ua)
        {
            string msg = string.Empty;

            if (activationStatus == ActivationStatusCode.UnableToReadDatabase)
            {
                msg = string.Format(S.Get(137, 
                    "The activation server experienced an error. Please try again."));
            }
            else if (activationStatus == ActivationStatusCode.InvalidProduct)
            {
                msg = string.Format(S.Get(138, 
                    "{0} {1} is not available on the activation server. Contact TorbeTra Software."), Branding.GetProductCodeForBrand(Branding.Name), GlobalVariables.ProgramVersionValue);
            }
            else if (activationStatus == ActivationStatusCode.ActivationDisabled)
            {
                msg = string.Format(S.Get(139,
                    "Your activation for this product has been disabled. \n\n{0} will now exit"), GlobalVariables.ProgramTitle);
            }
            else if (activationStatus == ActivationStatusCode.InvalidLicenseKey)
            {
                msg = string.Format(S.Get(140,
                    "The license key you have entered is invalid."));
            }
            else if (activationStatus == ActivationStatusCode.InvalidLicenseKeyForProduct)
            {
                msg = string.Format(S.Get(141,
                    "The entered license key is not entitled to work with this program: {0}"), GlobalVariables.ProgramTitle);
            }
            else if (activationStatus == ActivationStatusCode.LicenseKeyDisabled)
            {
                msg = string.Format(S.Get(142,
                    "Your license key has been disabled."), GlobalVariables.ProgramTitle);
            }
            else if (activationStatus == ActivationStatusCode.LicenseKeyExpired)
            {
                msg = string.Format(S.Get(143,
                    "Your license key subscription for {0} has expired."), GlobalVariables.ProgramTitle);
            }
            else if (activationStatus == ActivationStatusCode.EvaluationKeyExpired)
            {
                msg = string.Format(S.Get(144,
                    "Your evaluation license key for {0} has expired."), GlobalVariables.ProgramTitle);
            }
            else if (activationStatus == ActivationStatusCode.NonActivatedMachine)
            {
                msg = string.Format(S.Get(145,
                    "This machine has not been activated with the entered license key."));
            }
            else if (activationStatus == ActivationStatusCode.OutofActivationsForProduct)
            {
                msg = string.Format(S.Get(146,
                    "Unable to activate {0}. You have run out of activations for this product."), GlobalVariables.ProgramTitle);
            }
            else if (activationStatus == ActivationStatusCode.OutOfActivationsForProductOnDomain)
            {
                msg = string.Format(S.Get(147,
                    "Unable to activate {0}. You have run out of activations for this product on the domain {1}"),
                    GlobalVariables.ProgramTitle, NetworkHelpers.GetNetworkDomainName());
            }
            else if (activationStatus == ActivationStatusCode.UnableToConnectToActivationServer)
            {
                msg = string.Format(S.Get(148,
                    "Unable to connect to the activation server"));
            }
            else if (activationStatus == ActivationStatusCode.ExtendTrialKeyFailed)
            {
                msg = string.Format(S.Get(149,
                    "Unable to extend your trial. This key has already extended a trial."));
            }
            else
            {
                msg = S.Get(150,
                    "There was an error activating this product. Contact TorbeTra technical support");
            }

            // Guards against a localized lookup that yields empty text, in which case nothing is
            // shown.
            if (string.IsNullOrEmpty(msg))
                 return;

            ua.Format(msg);
            ua.ReportException();
        }

        /// <summary>
        /// Codes not listed leave the message empty. When wasRunning is true the closing notice is
        /// appended anyway, so only a non-running request with an unlisted code shows nothing.
        /// </summary>
        public void ReportSessionRequestError(SessionRequestCode requestCode, UserAssistent ua, bool wasRunning)
        {
            string msg = string.Empty;

            if (requestCode == SessionRequestCode.InvalidLicenseKey)
            {
                msg = S.Get(151,
                    "The license key entered is invalid.");
            }
            else if (requestCode == SessionRequestCode.InvalidProductRequest)
            {
                msg = S.Get(152,
                    "The product you are trying to create a session for is not licensed under your key.");
            }
            else if (requestCode == SessionRequestCode.LicenseKeyDisabled)
            {
                msg = S.Get(153,
                    "Your license key is disabled.");
            }
            else if (requestCode == SessionRequestCode.MachineNotActivated)
            {
                msg = S.Get(154,
                    "The product you are requesting a session for has not been activated on this machine.");
            }
            else if (requestCode == SessionRequestCode.NoSessionsAvailable)
            {
                msg = S.Get(175, "The server is unable to create a session for your product at this time because all available sessions for your license key are in use. Please try again in a few minutes. \n\nIf you are frequently receiving this message you should contact your system administrator to purchase additional licenses.");
            }

            if (wasRunning)
            {
                msg = String.Format("{0} \n\n{1}", msg, S.Get(178, "This product will now close. Files with unsaved changes will be saved."));
            }

            if (string.IsNullOrEmpty(msg))
                return;

            ua.Format(msg);
            ua.ReportException();
        }

        /// <summary>
        /// Verifies the stored activation code against the key and this machine without the server.
        /// For subscription and evaluation keys the stored expiry date is also enforced and the
        /// user is warned or told it has passed.
        /// </summary>
        bool VerifyOffline(string licenseKey, string email, string machineID, string productCode, int productVersion)
        {
            // we haven't had much luck getting online, and we can't verify the activation
            string activationCode = mDataFile.ActivationCode;
            if (String.IsNullOrEmpty(activationCode))
            {
                return false;
            }

            DateTime? endTime = null;
            if (LicenseKey.IsSubscriptionKey(licenseKey) || LicenseKey.IsEvaluationKey(licenseKey))
            {
                endTime = GetExpireTime();
            }

            // For subscription and evaluation keys the expiry date is part of the verification;
            // for other keys endTime stays null.
            bool localActivation = VerifyActivationCode(activationCode, licenseKey, machineID, email, productCode, productVersion, endTime);

            if (localActivation == false)
            {
                UserAssistent ua = new UserAssistent(mOwner);
                ua.Format(String.Format(S.Get(156,
                    "Unable to verify the activation on this machine. {0} will now exit."), GlobalVariables.ProgramTitle));
                ua.ReportException();

                ResetStoredActivationData();
            }

            if (LicenseKey.IsSubscriptionKey(licenseKey) || LicenseKey.IsEvaluationKey(licenseKey))
            {

                DateTime expireTime = DateTime.MinValue;
                // An expiry of today or later (0 or fewer days between them) shows the expiring
                // warning; DateTime.MaxValue, meaning no stored date, or a past date goes to the
                // expired dialog.
                if (localActivation == true)
                {
                    expireTime = GetExpireTime();
                    if (expireTime != DateTime.MaxValue && (DateTime.Now.Date.Subtract(expireTime.Date).TotalDays <= 0))
                    {
                        // custom message for a subscription or evaluation key that has not yet expired
                        ShowExpirationMessage(expireTime.Date, LicenseKey.GetLicenseType(licenseKey));
                    }
                    else
                    {
                        using (SubscriptionExpiringDialog dialog = new SubscriptionExpiringDialog())
                        {
                            bool isSubscriptionKey = LicenseKey.IsSubscriptionKey(licenseKey);

                            if (isSubscriptionKey)
                            {
                                dialog.Message = String.Format(S.Get(173,
                                    "Your subscription key expired on {0}. You can purchase additional subscription time by pressing the 'Buy Now' button or by contacting your TorbeTra sales representative."), expireTime.ToLongDateString());
                            }
                            else if (LicenseKey.IsEvaluationKey(licenseKey))
                            {
                                dialog.Message = String.Format(S.Get(174,
                                    "Your evaluation key expired on {0}. You can purchase a full license by pressing the 'Buy Now' button or by contacting your TorbeTra sales representative."),  expireTime.ToLongDateString());
                            }
                            
                            dialog.InitLocalizedStrings();
                            dialog.SetExpiredStrings(isSubscriptionKey);

                            if (mOwner != null && !mOwner.Visible)
                            {
                                dialog.StartPosition = FormStartPosition.CenterScreen;
                            }

                            dialog.Run(mOwner);

                            if (dialog.BuyNowClicked)
                            {
                                using (PurchaseLicenseDialog purchaseDialog = new PurchaseLicenseDialog())
                                {
                                    purchaseDialog.LicenseController = this;
                                    purchaseDialog.ShowEvaulationKeyTitle = LicenseKey.IsEvaluationKey(licenseKey);

                                    if (mOwner != null && !mOwner.Visible)
                                    {
                                        purchaseDialog.StartPosition = FormStartPosition.CenterScreen;
                                    }

                                    purchaseDialog.Run(mOwner);
                                }
                            }
                        }

                        // make sure when the user opens the program again that the expired dialog is shown
                        // and not the rest period between checks dialog
                        ResetStoredActivationData();
                    }
                }

                // With an expiry on the 10th, running on the 10th gives 0 days left and succeeds,
                // while the 11th gives -1 and fails; a missing expiry date fails.
                if (localActivation == true)
                {
                    if (expireTime == DateTime.MaxValue)
                        return false;

                    TimeSpan timeLeft = expireTime.Date.Subtract(DateTime.Now.Date);
                    return timeLeft.Days >= 0;
                }

                return false;
            }

            return localActivation;


        }

        /// <summary>
        /// Returns the stored subscription expiry, or DateTime.MaxValue when none is stored.
        /// </summary>
        DateTime GetExpireTime()
        {
            DateTime expireTime = DateTime.MaxValue;
            DateTime? subscriptionDate = mDataFile.SubscriptionCodeDate;
            if (subscriptionDate != null)
            {
                expireTime = mDataFile.SubscriptionCodeDate.Value;
            }

            return expireTime;
        }

        /// <summary>
        /// Verifies the stored activation code, failing at once when none is stored.
        /// </summary>
        bool VerifyActivationCode(string licenseKey, string email, string machineID, string productCode, int productVersion, DateTime? endTime)
        {
            string activationCode = mDataFile.ActivationCode;
            if (String.IsNullOrEmpty(activationCode))
            {
                return false;
            }

            return VerifyActivationCode(activationCode, licenseKey, machineID, email, productCode, productVersion, endTime);

        }

        public bool RequestSession()
        {
            return this.RequestSession(false);
        }

        public bool RequestSession(bool wasRunning)
        {
            string licKey = mDataFile.LicenseKey;
            if (String.IsNullOrEmpty(licKey))
            {
                return false;
            }

            return RequestSession(licKey, wasRunning);
        }

        public bool RequestSession(string key)
        {
            return this.RequestSession(key, false);
        }

        /// <summary>
        /// The SessionRequestDialog performs the server request with the given key and this
        /// machine's identity. Cancelling it returns false with no message, and a dialog that ends
        /// with no response is reported as no session available.
        /// </summary>
        public bool RequestSession(string key, bool wasRunning)
        {
            string fingerprint = GlobalVariables.MachineFingerprint;
            string domain = NetworkHelpers.GetNetworkDomainName();
            string productCode = Branding.GetProductCodeForBrand(Branding.Name);
            int productVersion = GlobalVariables.ProgramVersionValue;
            SessionRequest request = null;
            using (var dlg = new SessionRequestDialog())
            {
                dlg.LicenseKey = key;
                dlg.ProductCode = productCode;
                dlg.LicenseProductVersion = productVersion;
                dlg.MachineID = fingerprint;
                dlg.MachineDomain = domain;
                dlg.ServiceClient = ServiceClient;

                if (mOwner != null && !mOwner.Visible)
                {
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                }

                if (dlg.Run(mOwner) == DialogResult.Cancel) 
                    return false;
                request = dlg.SessionRequestResponse;
            }
            
            if (request == null)
            {
                ReportSessionRequestError(SessionRequestCode.NoSessionsAvailable, new UserAssistent(mOwner), wasRunning);
                return false;
            }

            switch (request.Code)
            {
                case SessionRequestCode.SessionCreated:
                    ProcessValidSession(key, productVersion, request);
                    return true;
                case SessionRequestCode.InvalidLicenseKey:
                case SessionRequestCode.InvalidProductRequest:
                case SessionRequestCode.MachineNotActivated:
                case SessionRequestCode.NoSessionsAvailable:
                default:
                    ProcessInvalidSession(request, wasRunning);
                    return false;
            }
        }

        /// <summary>
        /// Starts pinging for the new session. Any previous ping controller is disposed first so
        /// that only one pings, and the timeout handler is attached before Start.
        /// </summary>
        void ProcessValidSession(string key, int productVersion, SessionRequest sessionRequest)
        {
            mIsActiveSession = true;

            if (mServerConnection != null)
            {
                mServerConnection.Dispose();
            }
            mServerConnection = new ActivationPingController(sessionRequest.PingRate,
                sessionRequest.PingTimeouts, key, productVersion, sessionRequest.SessionID, ServiceClient.UrlSource);
            mServerConnection.SessionTimedOut += new EventHandler(mServerConnection_SessionTimedOut);

            mServerConnection.Start(mOwner);
        }

        void ProcessInvalidSession(SessionRequest sessionRequest, bool wasRunning)
        {
            mIsActiveSession = false;
            this.ReportSessionRequestError(sessionRequest.Code, new UserAssistent(mOwner), wasRunning);
        }

        /// <summary>
        /// Checks only the key's shape: a key containing any dash must be seven characters longer
        /// than smLicenseKeyLength, and a key without dashes must be exactly that length. Content
        /// is checked elsewhere.
        /// </summary>
        public bool VerifyUserKey(string uiKey)
        {
            if (String.IsNullOrEmpty(uiKey))
            {
                return false; // if they don't have a license key, don't throw an error about the license key
            }

            if ((uiKey.IndexOf('-') > -1) && (uiKey.Length != LicenseKey.smLicenseKeyLength + 7))
            {
                return false;
            }

            if ((uiKey.IndexOf('-') == -1) && (uiKey.Length != LicenseKey.smLicenseKeyLength))
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Derives the end time from the stored subscription expiry for subscription and evaluation
        /// keys, then runs the full check.
        /// </summary>
        public bool VerifyActivationCode(string uiKey, string licenseKey, string machineID, string email, string productCode, int productVersion)
        {
            LicenseType licType = LicenseKey.GetLicenseType(licenseKey);
            DateTime? endTime = null;
            if (LicenseKey.IsSubscriptionKey(licenseKey) || LicenseKey.IsEvaluationKey(licenseKey))
            {
                endTime = GetExpireTime();
            }

            return this.VerifyActivationCode(uiKey, licenseKey, machineID, email, productCode, productVersion, endTime);
        }

        /// <summary>
        /// Checks the key's shape, then the activation code's signature against the bundled public
        /// key for this key, machine, e-mail, product and version; the result also sets
        /// mIsActivated.
        /// </summary>
        public bool VerifyActivationCode(string uiKey, string licenseKey, string machineID, string email, string productCode, int productVersion, DateTime? endTime)
        {
            if (String.IsNullOrEmpty(uiKey))
            {
                return false; // if they don't have a license key, don't throw an error about the license key
            }

            if (!VerifyUserKey(licenseKey))
            {
                return false;
            }

            bool valid = ActivationCode.IsValidActivationCode(new Url("resources:Activation/Public.xml"), uiKey, licenseKey, email, machineID,
                                                              productCode, productVersion, endTime);
            mIsActivated = valid;
            return valid;
        }

        /// <summary>
        /// Reports false when no data file is set.
        /// </summary>
        public bool IsSubscriptionKey()
        {
            if (mDataFile == null)
                return false;
       
            return this.IsSubscriptionKey(mDataFile.LicenseKey);
        }

        /// <summary>
        /// Malformed keys are reported as not subscription keys before the key type is examined.
        /// </summary>
        public bool IsSubscriptionKey(string uiKey)
        {
            if (!VerifyUserKey(uiKey))
            {
                return false;
            }

            return LicenseKey.IsSubscriptionKey(uiKey);
        }

        public bool IsEvaluationKey()
        {
            return this.IsEvaluationKey(mDataFile.LicenseKey);
        }

        public bool IsEvaluationKey(string uiKey)
        {
            if (!VerifyUserKey(uiKey))
            {
                return false;
            }

            return LicenseKey.IsEvaluationKey(uiKey);
        }

        public bool IsTrialExtender(string uiKey)
        {
            if (!VerifyUserKey(uiKey))
            {
                return false;
            }

            return LicenseKey.IsTrialExtendingKey(uiKey);
        }

        /// <summary>
        /// Decided from the stored expiry only: DateTime.MaxValue, when no date is stored, is never
        /// earlier than now, so the key counts as unexpired, while DateTime.MinValue counts as
        /// expired.
        /// </summary>
        public bool IsKeyExpired(string uiKey)
        {
            DateTime expireTime = GetExpireTime();
            return (expireTime == DateTime.MinValue) || (DateTime.Now > expireTime);
        }

        /// <summary>
        /// Due when no check has been recorded, or when the last recorded check was on an earlier
        /// calendar day; LastActivation keeps only the date, so yesterday at any hour gives 24
        /// hours. Evaluation keys with a server-given number of checks stop contacting the server
        /// once that many are counted, and each due check adds one.
        /// </summary>
        bool ShouldContactActivationServer(LicenseType licenseType)
        {
            DateTime lastCheck = DateTime.MaxValue;
            if (LastActivation != null)
                lastCheck = LastActivation.Value;

            bool timeSinceLastActivationCheck = lastCheck == DateTime.MaxValue || DateTime.Now.Date.Subtract(lastCheck.Date).TotalHours >= 24;

            if (licenseType == LicenseType.Evaluation)
            {
                int? checks = mDataFile.EvaluationOnlineActivationChecks;
                int? count = mDataFile.EvaluationOnlineActivationCount;
                if (checks != null)
                {
                    // A null count never equals the limit here, and incrementing a null count
                    // leaves it null.
                    if (checks == count && count != null)
                    {
                        return false;
                    }
                    else if (timeSinceLastActivationCheck)
                    {
                        mDataFile.EvaluationOnlineActivationCount = ++mDataFile.EvaluationOnlineActivationCount;
                    }
                }
            }

            return timeSinceLastActivationCheck;
        }

        /// <summary>
        /// Tells the server the session is over; -1 is sent as the session ID when no ping
        /// controller exists.
        /// </summary>
        void ReleaseSession()
        {
            // update the server that this session is no longer active
            var key = mDataFile.LicenseKey;
            var productCode = Branding.GetProductCodeForBrand(Branding.Name);
            int version = GlobalVariables.ProgramVersionValue;
            int sessionID = (mServerConnection != null) ? mServerConnection.SessionID : -1;

            try
            {
                ServiceClient.ReleaseSession(key, productCode, version, GlobalVariables.MachineFingerprint,
                                        NetworkHelpers.GetNetworkDomainName(), sessionID);
            }
            catch (Exception ex)
            {
                // log the exception, we will shut down anyway
                if (ExecContext != null)
                {
                    // The error is kept in the execution context instead of shown, because the
                    // program is shutting down.
                    ExecContext.LastException = ex;
                }
                // we shouldn't show the exception to the user, the program will shutdown anyway
                // this exception can mostly be ignored since the server will timeout on it's own
                // or if the program simply gets restarted it will check and see if it failed to release
            }
            finally
            {
                // The flag is cleared even when the server call fails, so Shutdown does not
                // release the same session twice.
                mIsActiveSession = false;
            }
        }

        /// <summary>
        /// Frees this machine's activation on the server, releasing an active session first. The
        /// local data file is deleted whether or not the server calls succeed.
        /// </summary>
        public void ReleaseActivation()
        {
            try
            {
                var key = mDataFile.LicenseKey;
                var productCode = Branding.GetProductCodeForBrand(Branding.Name);
                var version = GlobalVariables.ProgramVersionValue;

                if (mIsActiveSession == true)
                {
                    ReleaseSession();
                }

                ServiceClient.ReleaseActivation(key, productCode, version, GlobalVariables.MachineFingerprint,
                                        NetworkHelpers.GetNetworkDomainName());

            }
            catch (Exception ex)
            {
                // log the exception, we will shut down anyway
                if (ExecContext != null)
                {
                    ExecContext.LastException = ex;
                }
                // we shouldn't show the exception to the user, the program will shutdown anyway
                // this exception can mostly be ignored since the server will timeout on it's own
                // or if the program simply gets restarted it will check and see if it failed to release
            }
            finally
            {
                mDataFile.Delete();
            }
        }

        /// <summary>
        /// Shows the registration wizard, parented to the owner if it is a Control.
        /// </summary>
        public void RegisterUser(object owner)
        {
            Control control = owner as Control;

            using (RegisterUserWizardDialog d = new RegisterUserWizardDialog())
            {
                d.LicenseController = this;
                if (wizardIcon != null)
                {
                    d.WizardIcon = ExternalImageManager.Shared.GetImage(wizardIcon);
                }
                d.Run(control);
            }
        }

        public void WriteExpireDate(DateTime time)
        {
            // Stored as the subscription date that GetExpireTime and the offline checks read.
            mDataFile.SubscriptionCodeDate = time;
        }

        /// <summary>
        /// Verifies the downloaded Activation code against the entered License
        /// and stores the result as the activation state
        /// </summary>
        /// <param name="uiKey"></param>
        /// <param name="licenseKey"></param>
        /// <param name="machineID"></param>
        /// <param name="email"></param>
        /// <param name="productCode"></param>
        /// <param name="productVersion"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public bool VerifyActivationCodeOffline(string uiKey, string licenseKey, string machineID, string email, string productCode, int productVersion, DateTime? endTime)
        {
            // The overload called here sets mIsActivated as well; the assignment below repeats it.
            bool valid = VerifyActivationCode(uiKey, licenseKey, machineID, email, productCode, productVersion, endTime);
            mIsActivated = valid;
            return valid;
        }

        /// <summary>
        /// Shows the registration reminder at most once every seven days. It is skipped when
        /// reminders are turned off, the user is registered, or the program runs in trial or free
        /// review. OK opens the registration wizard; "don't remind" turns reminders off.
        /// </summary>
        public void StartRegistration(object owner)
        {
            bool checkRegistration = mUserRegistrationRegistry.GetBool(this.CheckRegistration, true);
            if (!checkRegistration || this.IsRegistered)
                return;

            if (this.IsRegistered && this.IsEvaluationKey(mDataFile.LicenseKey))
                return;

            if (this.InFreeReview)
                return;
            
            if (this.InTrial)
                return;

            // With the last reminder on the 1st, the 7th is 6 days later and stays silent, while
            // the 8th shows it again.
            DateTime? checkStamp = mUserRegistrationRegistry.GetDateTime(this.LastRegistrationCheck, null);
            if (checkStamp != null)
            {
                if ((DateTime.Now.Date.Subtract(checkStamp.Value.Date).TotalDays < 7))
                    return;
            }

            // The stamp is written before the dialog, so closing the dialog still counts as a
            // reminder.
            mUserRegistrationRegistry.Set(this.LastRegistrationCheck, DateTime.Now.Date);

            using (RegistrationReminderDialog d = new RegistrationReminderDialog())
            {
                d.Controller = this;
                if (d.Run(owner as Control) == DialogResult.OK)
                {
                    this.RegisterUser(owner);
                }
                else if (d.DontRemind)
                {
                    mUserRegistrationRegistry.Set(this.CheckRegistration, false);
                }
            }
        }

        void SaveDataFile()
        {
            // Writes only when something changed since loading.
            if (mDataFile.IsDirty) // save our license data file
                mDataFile.Save();
        }

        /// <summary>
        /// Warns about an upcoming subscription or evaluation expiry. With a warning threshold of
        /// 14 days and expiry 20 days ahead nothing is shown. A warning is not repeated on the same
        /// calendar day, because LastSubscriptionWarning stores a date and the next day gives
        /// exactly 24 hours.
        /// </summary>
        void ShowExpirationMessage(DateTime date, LicenseType licenseType)
        {
            int? warnSubscriptionDaysLeft = mDataFile.WarnSubscriptionDaysLeft;
            if (warnSubscriptionDaysLeft != null)
            {
                if ((date.Date.Subtract(DateTime.Now.Date).TotalDays > mDataFile.WarnSubscriptionDaysLeft.Value))
                    return;
            }
            
            DateTime? lastSubscriptionWarning = mDataFile.LastSubscriptionWarning;
            if (lastSubscriptionWarning != null)
            {
                if (DateTime.Now.Date.Subtract(mDataFile.LastSubscriptionWarning.Value).TotalHours < 24)
                    return;
            }

            using (SubscriptionExpiringDialog d = new SubscriptionExpiringDialog())
            {
                d.InitLocalizedStrings();

                if (LicenseKey.IsSubscriptionKey(licenseType))
                {
                    d.Text = S.Get(134, "Subscription Expiring");
                    d.Message = String.Format(S.Get(172, 
                        "Your subscription key will expire on {0}. You can purchase additional time by pressing the 'Buy Now' button or you can continue using your product."), date.ToLongDateString());
                }
                else if (LicenseKey.IsEvaluationKey(licenseType))
                {
                    d.Text = S.Get(113, "Evaluation Expiring");
                    d.Message = String.Format(S.Get(160, 
                        "Your evaluation key will expire on {0}. You can continue the evaluation until that date or you can purchase a full license by pressing the 'Buy Now' button."), date.ToLongDateString());
                }

                if (mOwner != null && !mOwner.Visible)
                {
                    d.StartPosition = FormStartPosition.CenterScreen;
                }

                // The dialog is modal; Buy Now opens the purchase dialog only after it closes.
                d.Run(mOwner);

                if (d.BuyNowClicked)
                {
                    using (PurchaseLicenseDialog purchaseDialog = new PurchaseLicenseDialog())
                    {
                        purchaseDialog.LicenseController = this;
                        purchaseDialog.ShowEvaulationKeyTitle = (licenseType == LicenseType.Evaluation);

                        if (mOwner != null && !mOwner.Visible)
                        {
                            purchaseDialog.StartPosition = FormStartPosition.CenterScreen;
                        }

                        purchaseDialog.Run(mOwner);
                    }
                }
            }

            // Recorded whenever the dialog was shown, whatever the user chose.
            mDataFile.LastSubscriptionWarning = DateTime.Now.Date;
        }


        /// <summary>
        /// Returns true when today is earlier than the stored activation date, meaning the clock
        /// was set back. In that case the user is told and the stored activation is cleared. Only
        /// dates are compared, so an earlier time on the same day passes.
        /// </summary>
        bool CheckActivationDate(LicenseType licType)
        {
            if (LicenseKey.IsSubscriptionKey(licType) || LicenseKey.IsEvaluationKey(licType))
            {
                DateTime? activationDate = mDataFile.ActivationDate;
                if (activationDate != null)
                {
                    TimeSpan ts = DateTime.Now.Date - mDataFile.ActivationDate.Value.Date;
                    if (ts.TotalSeconds < 0)
                    {
                        UserAssistent ua = new UserAssistent();
                        ua.Format(S.Get(161,
                            "The system clock has changed since you last used this product. To continue to use this product you must activate your license key online or contact a TorbeTra customer service representative."));
                        ua.ReportException();

                        ResetStoredActivationData();

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same test against the last run date that Start records: a last run on the 12th with the
        /// clock now on the 11th gives -1 day and clears the activation.
        /// </summary>
        bool CheckLastRunDate(LicenseType licType)
        {
            if (LicenseKey.IsSubscriptionKey(licType) || LicenseKey.IsEvaluationKey(licType))
            {
                DateTime? activationDate = mDataFile.LastRunDate;
                if (activationDate != null)
                {
                    TimeSpan ts = DateTime.Now.Date - mDataFile.LastRunDate.Value.Date;
                    if (ts.TotalSeconds < 0)
                    {
                        UserAssistent ua = new UserAssistent();
                        ua.Format(S.Get(161,
                            "The system clock has changed since you last used this product. To continue to use this product you must activate your license key online or contact a TorbeTra customer service representative."));
                        ua.ReportException();

                        ResetStoredActivationData();
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Deletes the reminder switch and its timestamp so that StartRegistration asks again;
        /// errors from the delete are ignored.
        /// </summary>
        public void ResetRegistrationCheck()
        {
            try
            {
                mUserRegistrationRegistry.DeleteValue(this.CheckRegistration);
                mUserRegistrationRegistry.DeleteValue(this.LastRegistrationCheck);
            }
            catch 
            {
                
            }
        }
    }

}
