using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// Something whose properties a PropertyChange reads and sets, by path.
	/// </summary>
	public interface IPropertyHolder
	{
		object TryGetProperty(PropertyPath path, object defValue);
		void SetProperty(PropertyPath path, object value);
	}
}
