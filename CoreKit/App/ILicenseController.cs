namespace TELTATRO.CoreKit.App
{
	/// <summary>
	/// The licence check the application runs before its main window.
	/// </summary>
	public interface ILicenseController
	{
		bool Start(object refw);
		bool RunDialog(object refw);
		void RegisterUser(object owner);
		void StartRegistration(object owner);
		void Shutdown();
	}
}
