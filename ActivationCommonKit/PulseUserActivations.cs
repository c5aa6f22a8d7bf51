namespace TELTATRO.ActivationCommonKit
{
	/// <summary>
	/// Server reply with the number of users a floating key allows, outside and inside the domain.
	/// </summary>
	public class PulseUserActivations
	{
		#region Member Data

		private int mExternalUsersCount;
		private int mInternalUsersCount;

		#endregion

		#region Properties

		public int ExternalUsersCount
		{
			get { return this.mExternalUsersCount; }
			set { this.mExternalUsersCount = value; }
		}

		public int InternalUsersCount
		{
			get { return this.mInternalUsersCount; }
			set { this.mInternalUsersCount = value; }
		}

		#endregion

		#region Constructors

		public PulseUserActivations()
		{
		}

		public PulseUserActivations(int externalUsersCount, int internalUsersCount)
		{
			this.mExternalUsersCount = externalUsersCount;
			this.mInternalUsersCount = internalUsersCount;
		}

		#endregion
	}
}
