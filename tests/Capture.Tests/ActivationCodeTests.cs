/*
 * Each test instance makes a fresh 1024-bit DSA key pair in its own temporary folder, writes both
 * halves as XML files, and signs one activation code with the private file. xUnit builds a new
 * instance for every fact and theory row, so the key generation and signing run before each case,
 * and Dispose deletes the folder afterwards. The fact verifies the code with the public file and
 * the same arguments. Each theory row changes one argument, drops the expiry, or swaps the code
 * for text that is not Base64, and expects verification to fail.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using TELTATRO.ActivationCommonKit;
using TELTATRO.CoreKit;
using Xunit;

namespace TELTATRO.Capture.Tests
{
	/// <summary>
	/// A1: activation codes signed with a DSA pair made here verify only for the arguments signed.
	/// </summary>
	public class ActivationCodeTests : IDisposable
	{
		/// <summary>
		/// Shared by the signing and the matching check; the theory's "2030-02-01" parses to this
		/// same date, so each row differs from the signed call only in the argument it changes.
		/// </summary>
		private static readonly DateTime smExpiry = new DateTime(2030, 2, 1);
		/// <summary>
		/// The "N" format gives 32 hex digits without dashes, so every test instance writes its
		/// keys into a folder of its own.
		/// </summary>
		private readonly string mFolder = Path.Combine(Path.GetTempPath(), "capture-a1-" + Guid.NewGuid().ToString("N"));
		private readonly Url mPublic;
		private readonly string mCode;

		public ActivationCodeTests()
		{
			Directory.CreateDirectory(mFolder);
			// ToXmlString(true) includes the private parameters and ToXmlString(false) only the
			// public ones. The provider is disposed once both are written, and only the files are
			// used afterwards.
			using (DSACryptoServiceProvider dsa = new DSACryptoServiceProvider(1024))
			{
				File.WriteAllText(Path.Combine(mFolder, "Private.xml"), dsa.ToXmlString(true));
				File.WriteAllText(Path.Combine(mFolder, "Public.xml"), dsa.ToXmlString(false));
			}
			mPublic = new Url(Path.Combine(mFolder, "Public.xml"));
			mCode = ActivationCode.GenerateActivationCode(new Url(Path.Combine(mFolder, "Private.xml")),
				"ABCD1-EFGHI", "user@example.com", "MACHINE-1", "CAPTURE", 3, smExpiry);
		}

		public void Dispose()
		{
			Directory.Delete(mFolder, true);
		}

		[Fact]
		public void SignedCodeVerifiesForTheSameArguments()
		{
			Assert.True(ActivationCode.IsValidActivationCode(mPublic, mCode, "ABCD1-EFGHI", "user@example.com", "MACHINE-1", "CAPTURE", 3, smExpiry));
		}

		[Theory]
		[InlineData(null, "ABCD1-EFGHX", "user@example.com", "MACHINE-1", "CAPTURE", 3, "2030-02-01")]
		[InlineData(null, "ABCD1-EFGHI", "other@example.com", "MACHINE-1", "CAPTURE", 3, "2030-02-01")]
		[InlineData(null, "ABCD1-EFGHI", "user@example.com", "MACHINE-2", "CAPTURE", 3, "2030-02-01")]
		[InlineData(null, "ABCD1-EFGHI", "user@example.com", "MACHINE-1", "EDITOR", 3, "2030-02-01")]
		[InlineData(null, "ABCD1-EFGHI", "user@example.com", "MACHINE-1", "CAPTURE", 4, "2030-02-01")]
		[InlineData(null, "ABCD1-EFGHI", "user@example.com", "MACHINE-1", "CAPTURE", 3, "2030-02-02")]
		[InlineData(null, "ABCD1-EFGHI", "user@example.com", "MACHINE-1", "CAPTURE", 3, null)]
		[InlineData("not base64!", "ABCD1-EFGHI", "user@example.com", "MACHINE-1", "CAPTURE", 3, "2030-02-01")]
		public void ChangedArgumentOrBadCodeFails(string code, string key, string email, string machine, string product, int version, string expiry)
		{
			// A null code means the code signed in the constructor. A null expiry becomes a null
			// DateTime?, so that row checks a code signed with an expiry against a call that
			// passes none.
			Assert.False(ActivationCode.IsValidActivationCode(mPublic, code ?? mCode, key, email, machine, product, version,
				expiry == null ? (DateTime?)null : DateTime.Parse(expiry)));
		}
	}
}
