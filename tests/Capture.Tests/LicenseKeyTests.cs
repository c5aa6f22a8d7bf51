using TELTATRO.ActivationCommonKit;
using Xunit;

namespace TELTATRO.Capture.Tests
{
	/// <summary>
	/// A2: the licence type is the fifth character of a key; dashes go every five characters.
	/// </summary>
	public class LicenseKeyTests
	{
		[Theory]
		[InlineData("ABCD0FGHIJ", LicenseType.Invalid)]
		[InlineData("ABCD1FGHIJ", LicenseType.Perpetual)]
		[InlineData("ABCD2FGHIJ", LicenseType.Subscription)]
		[InlineData("ABCD3FGHIJ", LicenseType.Floating)]
		[InlineData("ABCD4FGHIJ", LicenseType.FloatingSubscription)]
		[InlineData("ABCD5-FGHIJ", LicenseType.Evaluation)]
		[InlineData("ABCD6FGHIJ", LicenseType.TrialExtender)]
		[InlineData(null, LicenseType.Invalid)]
		[InlineData("ABC1", LicenseType.Invalid)]
		[InlineData("ABCDEFGHIJ", LicenseType.Invalid)]
		public void GetLicenseTypeReadsTheFifthCharacter(string key, LicenseType expected)
		{
			Assert.Equal(expected, LicenseKey.GetLicenseType(key));
		}

		[Fact]
		public void InjectDividersPutsADashEveryFiveCharacters()
		{
			Assert.Equal("ABCDE-FGHIJ-KLMNO-PQ", LicenseKey.InjectDividers("ABCDEFGHIJKLMNOPQ"));
		}

		[Theory]
		[InlineData("ABCD1", false, false, false, false)]
		[InlineData("ABCD2", true, false, false, false)]
		[InlineData("ABCD3", false, false, true, false)]
		[InlineData("ABCD4", true, false, true, false)]
		[InlineData("ABCD5", false, true, false, false)]
		[InlineData("ABCD6", false, false, false, true)]
		public void PredicatesFollowTheType(string key, bool subscription, bool evaluation, bool floating, bool trialExtender)
		{
			Assert.Equal(new[] { subscription, evaluation, floating, trialExtender }, new[] { LicenseKey.IsSubscriptionKey(key),
				LicenseKey.IsEvaluationKey(key), LicenseKey.IsFloatingKey(key), LicenseKey.IsTrialExtendingKey(key) });
		}
	}
}
