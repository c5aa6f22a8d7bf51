/*
 * Holds the result of one activation attempt: a status code, the activation code string, an
 * optional expiry date and two optional counters. Each member is a plain field behind a read-write
 * property, and nothing is checked on set.
 */
using System;

namespace TELTATRO.ActivationCommonKit
{
	public class AppActivation
	{
		#region Member Data

		private ActivationStatusCode mStatus;
		private string mActivationCode;
		private DateTime? mExpireDate;
		private int? mWarnSubscriptionDaysLeft;
		private int? mEvaluationOnlineActivationChecks;

		#endregion

		#region Properties

		public ActivationStatusCode Status
		{
			get { return this.mStatus; }
			set { this.mStatus = value; }
		}

		public string ActivationCode
		{
			get { return this.mActivationCode; }
			set { this.mActivationCode = value; }
		}

		public DateTime? ExpiredDate
		{
			get { return this.mExpireDate; }
			set { this.mExpireDate = value; }
		}

		public int? WarnSubscriptionDaysLeft
		{
			get { return this.mWarnSubscriptionDaysLeft; }
			set { this.mWarnSubscriptionDaysLeft = value; }
		}

		public int? EvaluationOnlineActivationChecks
		{
			get { return this.mEvaluationOnlineActivationChecks; }
			set { this.mEvaluationOnlineActivationChecks = value; }
		}
		
		#endregion

		#region Constructors

		/// <summary>
		/// The parameterless constructor leaves Status at None, ActivationCode null and all three
		/// nullable members without a value.
		/// </summary>
		public AppActivation()
		{
			// Note: still here just for serialization
		}

		/// <summary>
		/// Passes null for both counters to the full constructor, so they read as having no value.
		/// </summary>
		public AppActivation(string activationCode, ActivationStatusCode status, DateTime? expireDate)
			: this(activationCode, status, expireDate, null, null)
		{
		}

		public AppActivation(string activationCode, ActivationStatusCode status, DateTime? expireDate,
			int? warnSubscriptionDaysLeft, int? evaluationOnlineActivationChecks)
		{
			this.mActivationCode = activationCode;
			this.mStatus = status;
			this.mExpireDate = expireDate;
			this.mWarnSubscriptionDaysLeft = warnSubscriptionDaysLeft;
			this.mEvaluationOnlineActivationChecks = evaluationOnlineActivationChecks;
		}
		#endregion
	}
}
