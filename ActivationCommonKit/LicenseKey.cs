/*
 * Reads the license type from a key string and answers type questions from it. GetLicenseType
 * takes the key's fifth character. Each string overload of an Is...Key method calls GetLicenseType
 * and passes the result to the matching LicenseType overload, which compares it with one or two
 * enum members.
 */
using System;
using System.Linq;
using System.Text;

namespace TELTATRO.ActivationCommonKit
{
	public static class LicenseKey
	{
		#region Constants

		public static readonly int smLicenseKeyLength = 40;

		#endregion

		#region Public Static Functions

		public static LicenseType GetLicenseType(string licenseKey)
		{
			// licenses are 40 digits:  ABCDE-ABCDE-ABCDE-ABCDE-ABCDE-ABCDE-ABCDE-ABCDE
			// the fifth digit holds the license type

			if (string.IsNullOrEmpty(licenseKey) || (licenseKey.Length < 5))
			{
				return LicenseType.Invalid;
			}

			// Index 4 is the fifth character, so a key starting "ABCD3" parses 3 and yields
			// Floating.
			char ch = licenseKey[4];
			int value = -1;

			LicenseType result;
			if (Int32.TryParse(ch.ToString(), out value))
			{
				try
				{
					result = (LicenseType)value;
				}
				catch
				{
					result = LicenseType.Invalid;
				}
			}
			else
			{
				return LicenseType.Invalid;
			}
			return result;
		}

		public static string InjectDividers(string data)
		{
			StringBuilder sb = new StringBuilder();
			// A dash goes before every fifth character except the first, so "ABCDEFGHIJ" becomes
			// "ABCDE-FGHIJ"; a null data throws on data.Length.
			for (int k = 0; k < data.Length; k++)
			{
				if ((k % 5 == 0) && k > 0)
				{
					sb.Append("-");
				}
				sb.Append(data[k]);
			}
			return sb.ToString();
		}

		public static bool IsSubscriptionKey(string licenseKey)
		{
			LicenseType type = GetLicenseType(licenseKey);
			return IsSubscriptionKey(type);
		}

		public static bool IsSubscriptionKey(LicenseType type)
		{
			// FloatingSubscription counts as both a subscription key here and a floating key in
			// IsFloatingKey.
			return (type == LicenseType.Subscription ||
			        type == LicenseType.FloatingSubscription);
		}

		public static bool IsEvaluationKey(string licenseKey)
		{
			LicenseType type = GetLicenseType(licenseKey);
			return IsEvaluationKey(type);
		}

		public static bool IsEvaluationKey(LicenseType type)
		{
			return type == LicenseType.Evaluation;
		}

		public static bool IsFloatingKey(string licenseKey)
		{
			LicenseType type = GetLicenseType(licenseKey);
			return IsFloatingKey(type);
		}

		public static bool IsFloatingKey(LicenseType type)
		{
			return (type == LicenseType.Floating ||
			        type == LicenseType.FloatingSubscription);
		}

		public static bool IsTrialExtendingKey(string licenseKey)
		{
			LicenseType type = GetLicenseType(licenseKey);
			return IsTrialExtendingKey(type);
		}

		public static bool IsTrialExtendingKey(LicenseType type)
		{
			return (type == LicenseType.TrialExtender);
		}

		#endregion
	}
}
