// Stand-in for an interface of the capture editor's view (TELTATRO.CaptureEditorKit); none of its
// members is used by the kits here.
namespace TELTATRO.CaptureEditorKit
{
	public interface IDialogService
	{
	}
}
