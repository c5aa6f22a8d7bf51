/*
 * License kinds, numbered as the digit in a key's fifth character.
 */
namespace TELTATRO.ActivationCommonKit
{
	public enum LicenseType
	{
		Invalid = 0,
		Perpetual = 1,
		Subscription = 2,
		Floating = 3,
		FloatingSubscription = 4,
		Evaluation = 5,
		TrialExtender = 6
	}
}
