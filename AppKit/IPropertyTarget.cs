using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// Something whose properties the pages of a PropertiesDialog show and set.
	/// </summary>
	public interface IPropertyTarget
	{
		object TryGetProperty(PropertyPath path, object defValue);
		void SetProperty(PropertyPath path, object value);
		object GetDefaultValue(PropertyPath path, object defValue);
	}
}
