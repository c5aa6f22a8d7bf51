using System;
using System.Linq;
using System.Text;
using TELTATRO.XmlKit;
using TELTATRO.CoreKit;
using System.Xml;
using System.Security.Cryptography;

namespace TELTATRO.ActivationCommonKit
{
	/// <summary>
	/// Signs and checks activation codes bound to a license, email, machine, product and optional
	/// expiry.
	/// </summary>
	public static class ActivationCode
	{
		/// <summary>
		/// Version of the activation request that this kit sends with each activation and validation.
		/// </summary>
		public const int CurrentActivationRequestVersion = 2;

		#region Public Static Functions

		/// <summary>
		/// privateFile must hold a DSA key in XML form that includes the private part, or signing
		/// cannot work. Every argument feeds the signed string, so each one must match exactly when
		/// the code is checked later.
		/// </summary>
		public static string GenerateActivationCode(IUrl privateFile, string licenseKey,
		                                            string emailAddress, string machineID,
		                                            string productCode, int productVersion, 
		                                            DateTime? expireDate)
		{
			XmlDocument doc = new XmlDocument();
			XmlDocumentWrapper.Load(doc, privateFile);

			string key = doc.DocumentElement.OuterXml;

			using (DSACryptoServiceProvider dsa = new DSACryptoServiceProvider())
			{
				//load private key
				dsa.FromXmlString(key);

				//activation info hash
				string machineHash = GetMachineHash(licenseKey, emailAddress, machineID, productCode, productVersion, expireDate);

				//converts activation info string to bytes
				byte[] activationBytes = Encoding.Unicode.GetBytes(machineHash);
				byte[] digest = null;
				using (SHA1CryptoServiceProvider sha = new SHA1CryptoServiceProvider())
				{
					//create SHA-1 hash from activation info bytes
					digest = sha.ComputeHash(activationBytes);
				}

				//create digital signature 
				byte[] sigBytes = dsa.SignData(digest);

				//strings key made up of the signed activation info
				string activationCode = Convert.ToBase64String(sigBytes);
				return activationCode;
			}
		}

		/// <summary>
		/// Returns false when the code is not valid base64 or the signature does not match.
		/// Failures to load the key file or parse the key are not caught here.
		/// </summary>
		public static bool IsValidActivationCode(IUrl publicFile, string activationCode, string licenseKey,
		                                         string emailAddress, string machineID, string productCode,
		                                         int productVersion, DateTime? expireDate)
		{
			XmlDocument doc = new XmlDocument();
			XmlDocumentWrapper.Load(doc, publicFile);
			string key = doc.DocumentElement.OuterXml;
			// The arguments must equal those given to GenerateActivationCode, including
			// expireDate, because a null date and a set date produce different strings.
			string machineHash = GetMachineHash(licenseKey, emailAddress, machineID, productCode, productVersion, expireDate);

			//converts activation info string to bytes
			byte[] activationBytes = Encoding.Unicode.GetBytes(machineHash);
			byte[] digest = null;
			using (SHA1CryptoServiceProvider sha = new SHA1CryptoServiceProvider())
			{
				//create SHA-1 hash from activation info bytes
				digest = sha.ComputeHash(activationBytes);
			}

			//load public key
			using (DSACryptoServiceProvider dsa = new DSACryptoServiceProvider())
			{
				dsa.FromXmlString(key);
				bool bValid = false;
				try
				{
					//verify the signed activation info to the public key
					byte[] sigBytes = Convert.FromBase64String(activationCode);
					bValid = dsa.VerifyData(digest, sigBytes);
				}
				catch (Exception)
				{
					//nada - invalid signature, return false
					return false;
				}
				return bValid;
			}
		}
		#endregion

		#region Helper Functions

		/// <summary>
		/// Builds the string that gets signed. For example, key K, product P, version 3, email e,
		/// machine m and 1 Feb 2024 give "K-P3-e-m-02-01-2024".
		/// </summary>
		private static string GetMachineHash(string licenseKey, string emailAddress, string machineID,
			string productCode, int productVersion, DateTime? expireDate)
		{
			if (expireDate.HasValue)
			{
				// The date is formatted month first, so the expiry date shapes the signed text
				// only at whole-day precision.
				return string.Format("{0}-{1}{2}-{3}-{4}-{5:MM-dd-yyyy}",
							licenseKey, productCode, productVersion, emailAddress, machineID, expireDate.Value);
			}
			return string.Format("{0}-{1}{2}-{3}-{4}",
				licenseKey, productCode, productVersion, emailAddress, machineID);

		}

		#endregion
	}
}
