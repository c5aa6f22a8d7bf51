using System;
using System.Security.Cryptography;
using System.Text;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// The program's globals, set by the start.
	/// </summary>
	public static class GlobalVariables
	{
		#region Local Data
		private static string smProgramTitle = "";
		private static string smProgramVersion = "";
		private static string smCompany = "TorbeTra";
		private static DateTime smApplicationReleaseDate = new DateTime(2010, 1, 1);
		private static string smMachineFingerprint = null;
		#endregion

		#region Properties
		public static string ProgramTitle
		{
			get { return smProgramTitle; }
			set { smProgramTitle = value; }
		}

		/// <summary>
		/// The version as text, e.g. "V6".
		/// </summary>
		public static string ProgramVersion
		{
			get { return smProgramVersion; }
			set { smProgramVersion = value ?? ""; }
		}

		/// <summary>
		/// The digits of ProgramVersion as a number ("V6" gives 6), 0 when there are none.
		/// </summary>
		public static int ProgramVersionValue
		{
			get
			{
				StringBuilder digits = new StringBuilder();
				foreach (char c in smProgramVersion)
					if (char.IsDigit(c))
						digits.Append(c);
				int value;
				return int.TryParse(digits.ToString(), out value) ? value : 0;
			}
		}

		public static string Company
		{
			get { return smCompany; }
			set { smCompany = value; }
		}

		public static DateTime ApplicationReleaseDate
		{
			get { return smApplicationReleaseDate; }
			set { smApplicationReleaseDate = value; }
		}

		/// <summary>
		/// True where WPF (.NET 3 and later: HD Photo, XPS) can be loaded; false under Mono.
		/// </summary>
		public static bool IsDotNetThreeAvailable
		{
			get { return Type.GetType("System.Windows.Media.Imaging.BitmapSource, PresentationCore, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35", false) != null; }
		}

		public static bool InTrial { get; set; }

		public static bool InFreeReview { get; set; }

		public static ReleaseStatus ReleaseStatus { get; set; } = ReleaseStatus.Release;

		/// <summary>
		/// An id of this machine that stays the same between runs: a hash of the machine name.
		/// </summary>
		public static string MachineFingerprint
		{
			get
			{
				if (smMachineFingerprint == null)
				{
					using (SHA1 sha = SHA1.Create())
					{
						byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName.ToUpperInvariant()));
						smMachineFingerprint = BitConverter.ToString(hash, 0, 10).Replace("-", "");
					}
				}
				return smMachineFingerprint;
			}
		}
		#endregion
	}
}
