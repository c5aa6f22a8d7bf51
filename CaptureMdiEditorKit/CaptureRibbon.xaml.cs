/*
 * Code-behind for a WPF Ribbon whose content comes from its paired XAML markup; the constructor
 * only loads that markup.
 */
using TELTATRO.CaptureControllerKit;
using TELTATRO.CaptureEditorKit;
using TELTATRO.CaptureProfileEditorKit;
using TELTATRO.CaptureEditorApi;
using TELTATRO.SpellCheckKit;
using TELTATRO.HelpViewerKit;
using System.Windows.Controls.Ribbon;
using System.Windows;
using System.Windows.Controls;
using TELTATRO.SpellDictionaryEditorKit;
namespace TELTATRO.CaptureMdiEditorKit
{
    public partial class CaptureRibbon: Ribbon
    {        
        public CaptureRibbon()
        {
            // Loads and connects the XAML markup; without this call, the ribbon shows none of the
            // elements that markup declares.
            InitializeComponent();
        }                  
    }
}
