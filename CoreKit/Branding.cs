namespace TELTATRO.CoreKit
{
	/// <summary>
	/// Which product this program is, and the product code the activation service knows it by.
	/// </summary>
	public static class Branding
	{
		#region Local Data
		private static Brand smName = Brand.Capture;
		#endregion

		#region Properties
		public static Brand Name
		{
			get { return smName; }
			set { smName = value; }
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// The file extension the brand uses for the program's extension; every brand keeps it.
		/// </summary>
		public static string GetExtension(string extension)
		{
			return extension;
		}

		public static string GetProductCodeForBrand(Brand brand)
		{
			return brand.ToString().ToUpperInvariant();
		}
		#endregion
	}
}
