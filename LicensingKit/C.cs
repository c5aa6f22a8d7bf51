namespace TELTATRO.LicensingKit
{
	/// <summary>
	/// String ids for S.Get, named after the id and the dialog that first used them.
	/// </summary>
	internal static class C
	{
		public const int eEnterLicense7EnterLicense_01 = 7;
		public const int eEnterLicense8EnterLicense_01 = 8;
		public const int eEnterLicense9EnterLicense_01 = 9;
		public const int eEnterLicense11EnterLicense_01 = 11;
		public const int eEnterLicense12EnterLicense_01 = 12;
		public const int eEnterLicense13EnterLicense_01 = 13;
		public const int eEnterLicense15EnterLicense_01 = 15;
		public const int eEnterLicense163EnterLicense_01 = 163;
		public const int eRegUser15RegisterUser_01 = 15;
		public const int eRegUser63RegisterUser_01 = 63;
		public const int eRegUser115RegisterUser_01 = 115;
		public const int eRegUser116RegisterUser_01 = 116;
	}
}
