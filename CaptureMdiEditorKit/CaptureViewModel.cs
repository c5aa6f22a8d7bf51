/*
 * Exposes, as static properties, the control data that ribbon and menu markup binds to for a
 * screen-capture image editor. Nearly every getter is one call into CommonViewModel, given a
 * string key and, usually, a command type and the kind of control data wanted (MenuItemData,
 * ButtonData or ToggleButtonData). A few getters change the label and tooltip of the returned
 * object before handing it back. ProfilesGallery builds its own gallery entry in CommonViewModel's
 * shared ControlData dictionary under CommonViewModel.Lock. No state is kept in this class, and no
 * getter depends on another having run first.
 */
namespace TELTATRO.CaptureMdiEditorKit
{
    using System;
    using System.Linq;
    using System.Windows;

    using TELTATRO.AppKit;
    using TELTATRO.CommonDialogsKit;
    using TELTATRO.CaptureEditorApi;
    using TELTATRO.GradientEditorKit;
    using TELTATRO.RibbonKit;
    using TELTATRO.SpellCheckKit;

    /// <summary>
    /// Kit view model class for Capture or similar applications.
    /// </summary>
    public static class CaptureViewModel
    {
        #region -- group interface --

        /// <summary>
        /// Requests the entry keyed "Capture" and pairs it with FileNewCaptureRegionCommand, the
        /// same command type CaptureRegion uses under the key "CaptureRegion". Only the key tells
        /// the two apart, so changing either string changes which entry a binding receives.
        /// </summary>
        public static ControlData Capture
        {
            get
            {
                return CommonViewModel.GetControlData<FileNewCaptureRegionCommand, MenuItemData>("Capture");
            }
        }


        /// <summary>
        /// Pairs FileNewCaptureRegionCommand with MenuItemData under its own key. It shares its
        /// command type with Capture above.
        /// </summary>
        public static ControlData CaptureRegion
        {
            get
            {
                return CommonViewModel.GetControlData<FileNewCaptureRegionCommand, MenuItemData>("CaptureRegion");
            }
        }


        /// <summary>
        /// This getter and those down to CaptureSelectedShape each pair one FileNewCapture...
        /// command type with MenuItemData. Each passes a key string equal to its property name. The
        /// key is a literal, so renaming the property does not rename the key.
        /// </summary>
        public static ControlData CaptureMultiple
        {
            get
            {
                return CommonViewModel.GetControlData<FileNewCaptureMultipleCommand, MenuItemData>("CaptureMultiple");
            }
        }


        public static ControlData CaptureRestoreLast
        {
            get
            {
                return CommonViewModel.GetControlData<FileNewCaptureRestoreLastCommand, MenuItemData>("CaptureRestoreLast");
            }
        }


        public static ControlData CaptureLast
        {
            get
            {
                return CommonViewModel.GetControlData<FileNewCaptureLastCommand, MenuItemData>("CaptureLast");
            }
        }


        public static ControlData CaptureWindow
        {
            get
            {
                return CommonViewModel.GetControlData<FileNewCaptureWindowCommand, MenuItemData>("CaptureWindow");
            }
        }


        public static ControlData CaptureApplication
        {
            get
            {
                return CommonViewModel.GetControlData<FileNewCaptureApplicationCommand, MenuItemData>("CaptureApplication");
            }
        }


        /// <summary>
        /// The key matches the property name and the command type adds only the FileNew prefix and
        /// Command suffix, the same pattern as the other capture items.
        /// </summary>
        public static ControlData CaptureWindowWithAutoScroll
        {
            get
            {
                return CommonViewModel.GetControlData<FileNewCaptureWindowWithAutoScrollCommand, MenuItemData>("CaptureWindowWithAutoScroll");
            }
        }


        public static ControlData CaptureFullScreen
        {
            get
            {
                return CommonViewModel.GetControlData<FileNewCaptureFullScreenCommand, MenuItemData>("CaptureFullScreen");
            }
        }


        public static ControlData CaptureFullScreenWithoutTaskBar
        {
            get
            {
                return CommonViewModel.GetControlData<FileNewCaptureFullScreenWithoutTaskBarCommand, MenuItemData>("CaptureFullScreenWithoutTaskBar");
            }
        }


        public static ControlData CaptureClipboard
        {
            get
            {
                return CommonViewModel.GetControlData<FileNewCaptureClipboardCommand, MenuItemData>("CaptureClipboard");
            }
        }


        public static ControlData CaptureSelectedShape
        {
            get
            {
                return CommonViewModel.GetControlData<FileNewCaptureSelectedShapeCommand, MenuItemData>("CaptureSelectedShape");
            }
        }


        /// <summary>
        /// The only capture-related entry here that asks for ToggleButtonData rather than
        /// MenuItemData. Its command type also comes from the View family, not FileNew.
        /// </summary>
        public static ControlData ToggleDelayedCapture
        {
            get
            {
                return CommonViewModel.GetControlData<ViewToggleDelayedCaptureCommand, ToggleButtonData>("ToggleDelayedCapture");
            }
        }


        /// <summary>
        /// Reuses FileNewCommand under the key "NewFromProfile" and replaces its label, tooltip
        /// title and tooltip description on every read of the property.
        /// </summary>
        public static ControlData NewFromProfile
        {
            get
            {
                var controlData = CommonViewModel.GetControlData<FileNewCommand, MenuItemData>("NewFromProfile");

                // Must run before SetToolTipTitle, because the next call reads controlData.Label
                // to build the title.
                controlData.Label = "New from Profile";

                // The cast needs controlData.Command to hold a Command. A null Command gives a
                // NullReferenceException when ShortcutKeys is read, and any other type gives an
                // InvalidCastException.
                controlData.SetToolTipTitle(controlData.Label, ((Command)controlData.Command).ShortcutKeys);

                // Written on each access, so any description set elsewhere on this object is
                // replaced whenever the property is read.
                controlData.ToolTipDescription = "Create a new blank image from an image profile";

                return controlData;
            }
        }


        /// <summary>
        /// NewBatchJob, NewProfile and NewPalette follow the plain pattern: FileNew... command
        /// type, MenuItemData, key equal to the property name.
        /// </summary>
        public static ControlData NewBatchJob
        {
            get
            {
                return CommonViewModel.GetControlData<FileNewBatchJobCommand, MenuItemData>("NewBatchJob");
            }
        }


        public static ControlData NewProfile
        {
            get
            {
                return CommonViewModel.GetControlData<FileNewProfileCommand, MenuItemData>("NewProfile");
            }
        }


        public static ControlData NewPalette
        {
            get
            {
                return CommonViewModel.GetControlData<FileNewPaletteCommand, MenuItemData>("NewPalette");
            }
        }


        /// <summary>
        /// The key "OpenFolder" is shorter than the command type name
        /// FileOpenContainingFolderCommand. Bindings depend on the key, not the command name.
        /// </summary>
        public static ControlData OpenFolder
        {
            get
            {
                return CommonViewModel.GetControlData<FileOpenContainingFolderCommand, MenuItemData>("OpenFolder");
            }
        }


        /// <summary>
        /// Pairs FileSavePrintFormatCommand with the key "SavePrint". The key leaves out the word
        /// Format.
        /// </summary>
        public static ControlData SavePrint
        {
            get
            {
                return CommonViewModel.GetControlData<FileSavePrintFormatCommand, MenuItemData>("SavePrint");
            }
        }


        /// <summary>
        /// The key is singular "SaveTarget" while the command type is FileSaveTargetsCommand.
        /// </summary>
        public static ControlData SaveTarget
        {
            get
            {
                return CommonViewModel.GetControlData<FileSaveTargetsCommand, MenuItemData>("SaveTarget");
            }
        }


        public static ControlData Rename
        {
            get
            {
                return CommonViewModel.GetControlData<FileRenameCommand, MenuItemData>("Rename");
            }
        }


        public static ControlData PageSetup
        {
            get
            {
                return CommonViewModel.GetControlData<FilePrintPageSetupCommand, MenuItemData>("PageSetup");
            }
        }


        /// <summary>
        /// Plain menu entry pairing FileSendToClipboardCommand with MenuItemData.
        /// </summary>
        public static ControlData SendToClipboard
        {
            get
            {
                return CommonViewModel.GetControlData<FileSendToClipboardCommand, MenuItemData>("SendToClipboard");
            }
        }


        /// <summary>
        /// Like NewFromProfile, it relabels the entry and rebuilds the tooltip title from the new
        /// label and the command's shortcut keys. Unlike NewFromProfile, it leaves
        /// ToolTipDescription untouched.
        /// </summary>
        public static ControlData ImageProperties
        {
            get
            {
                var controlData = CommonViewModel.GetControlData<FilePropertiesCommand, MenuItemData>("ImageProperties");
                // One local feeds both Label and the tooltip title, so the two cannot drift apart.
                var label = "Image Properties";

                controlData.Label = label;

                // Uses the same cast as NewFromProfile, with the same need for Command to be a
                // non-null Command instance.
                controlData.SetToolTipTitle(label, ((Command)controlData.Command).ShortcutKeys);

                return controlData;
            }
        }


        /// <summary>
        /// Uses the key-only overload, with no command or control-data type. The same overload
        /// serves the other group headings: Insert, Background, Profile, Object, Order, Appearance,
        /// Alignment, Rotation, Text, Zoom and Grid.
        /// </summary>
        public static ControlData Edit
        {
            get
            {
                return CommonViewModel.GetControlData("Edit");
            }
        }


        public static ControlData Insert
        {
            get
            {
                return CommonViewModel.GetControlData("Insert");
            }
        }


        /// <summary>
        /// InsertCaptureRegionMenu and InsertCaptureRegion both pair InsertCaptureRegionCommand
        /// with ButtonData. They differ only in key.
        /// </summary>
        public static ControlData InsertCaptureRegionMenu
        {
            get
            {
                return CommonViewModel.GetControlData<InsertCaptureRegionCommand, ButtonData>("InsertCaptureRegionMenu");
            }
        }


        public static ControlData InsertCaptureRegion
        {
            get
            {
                return CommonViewModel.GetControlData<InsertCaptureRegionCommand, ButtonData>("InsertCaptureRegion");
            }
        }


        /// <summary>
        /// Plain ButtonData entry for InsertCaptureWindowCommand. From here the entries ask for
        /// ButtonData rather than the MenuItemData used above.
        /// </summary>
        public static ControlData InsertCaptureWindow
        {
            get
            {
                return CommonViewModel.GetControlData<InsertCaptureWindowCommand, ButtonData>("InsertCaptureWindow");
            }
        }


        /// <summary>
        /// NewImage and NewCursorFile use Edit-family commands with ButtonData. The key
        /// "NewCursorFile" reorders the words of EditNewCursorFromFileCommand.
        /// </summary>
        public static ControlData NewImage
        {
            get
            {
                return CommonViewModel.GetControlData<EditNewImageCommand, ButtonData>("NewImage");
            }
        }


        public static ControlData NewCursorFile
        {
            get
            {
                return CommonViewModel.GetControlData<EditNewCursorFromFileCommand, ButtonData>("NewCursorFile");
            }
        }


        public static ControlData Background
        {
            get
            {
                return CommonViewModel.GetControlData("Background");
            }
        }


        /// <summary>
        /// FileCropModeCommand is paired with ButtonData, not ToggleButtonData, even though the
        /// command name mentions a mode.
        /// </summary>
        public static ControlData Crop
        {
            get
            {
                return CommonViewModel.GetControlData<FileCropModeCommand, ButtonData>("Crop");
            }
        }


        /// <summary>
        /// Pairs EditMaximizeCropRectangleCommand with ButtonData under a shorter key.
        /// </summary>
        public static ControlData MaximizeCrop
        {
            get
            {
                return CommonViewModel.GetControlData<EditMaximizeCropRectangleCommand, ButtonData>("MaximizeCrop");
            }
        }


        /// <summary>
        /// Recapture and ReplaceBackground are File-family commands requested as ButtonData.
        /// </summary>
        public static ControlData Recapture
        {
            get
            {
                return CommonViewModel.GetControlData<FileRecaptureCommand, ButtonData>("Recapture");
            }
        }


        public static ControlData ReplaceBackground
        {
            get
            {
                return CommonViewModel.GetControlData<FileReplaceBackgroundCommand, ButtonData>("ReplaceBackground");
            }
        }


        /// <summary>
        /// Group key "Profile" without a colon. SelectProfile below uses "Profile:" with a colon,
        /// which is a different key string.
        /// </summary>
        public static ControlData Profile
        {
            get
            {
                return CommonViewModel.GetControlData("Profile");
            }
        }


        /// <summary>
        /// ImportProfile, DetachProfile and ViewImageProfile are plain ButtonData entries.
        /// ViewImageProfile's command comes from the View family.
        /// </summary>
        public static ControlData ImportProfile
        {
            get
            {
                return CommonViewModel.GetControlData<FileImportProfileCommand, ButtonData>("ImportProfile");
            }
        }


        public static ControlData DetachProfile
        {
            get
            {
                return CommonViewModel.GetControlData<FileDetachProfileCommand, ButtonData>("DetachProfile");
            }
        }


        public static ControlData ViewImageProfile
        {
            get
            {
                return CommonViewModel.GetControlData<ViewImageProfileCommand, ButtonData>("ViewImageProfile");
            }
        }


        /// <summary>
        /// The key "CaptureSpellCheckWindow" differs from the property name. The getter then
        /// relabels the entry and replaces its tooltip on each read, in the same order as
        /// NewFromProfile.
        /// </summary>
        public static ControlData SpellCheckWindow
        {
            get
            {
                // Looking up "SpellCheckWindow" instead would ask CommonViewModel for a different
                // key, so the prefixed string has to stay as written.
                var controlData = CommonViewModel.GetControlData<ToolsSpellCheckPaneCommand, ButtonData>("CaptureSpellCheckWindow");

                controlData.Label = "Check Spelling";

                // The label is set just above, so the tooltip title uses "Check Spelling" together
                // with the command's shortcut keys.
                controlData.SetToolTipTitle(controlData.Label, ((Command)controlData.Command).ShortcutKeys);

                controlData.ToolTipDescription = "Open the spell check window and perform a spell check";

                return controlData;
            }
        }


        /// <summary>
        /// The key is text with spaces, "New Screen Capture Options", rather than an identifier
        /// like the others, and it goes to the key-only overload.
        /// </summary>
        public static ControlData Capturing
        {
            get
            {
                return CommonViewModel.GetControlData("New Screen Capture Options");
            }
        }


        /// <summary>
        /// Uses the overload with a single type argument, the command type only, so no control-data
        /// kind is named here. The key is "Profile:", with the colon.
        /// </summary>
        public static ControlData SelectProfile
        {
            get
            {
                return CommonViewModel.GetControlData<FileSelectProfileCommand>("Profile:");
            }
        }


        /// <summary>
        /// Built by hand, not through GetControlData, because the entry must be a
        /// GalleryData&lt;DialogItem&gt; holding a FileSelectProfileCommand and one category. The
        /// first read creates and stores it. Later reads return the stored object.
        /// </summary>
        public static ControlData ProfilesGallery
        {
            get
            {
                var key = "ProfilesGallery";

                // The existence check, the creation and the final read all run while
                // CommonViewModel.Lock is held. Two threads therefore cannot both find the key
                // missing and store two different galleries.
                lock (CommonViewModel.Lock)
                {
                    // When the key already exists, that stored value is returned as it is, even if
                    // something other than this getter put it there.
                    if (!CommonViewModel.ControlData.ContainsKey(key))
                    {
                        var galleryData = new GalleryData<DialogItem>();

                        galleryData.Command = new FileSelectProfileCommand();

                        // A single category is created and nothing is added to it here, so the
                        // gallery starts with one empty category.
                        var categoryData = new GalleryCategoryData<DialogItem>();

                        galleryData.CategoryDataCollection.Add(categoryData);
                        // Stored before the return below reads it back. The indexer read that
                        // follows then always finds the key.
                        CommonViewModel.ControlData[key] = galleryData;
                    }

                    // Returned typed as ControlData. Callers that need gallery members must cast
                    // to GalleryData<DialogItem>.
                    return CommonViewModel.ControlData[key];
                }
            }
        }


        /// <summary>
        /// Group heading keyed "Object". ViewObject further down passes the same "Object" key.
        /// </summary>
        public static ControlData Object
        {
            get
            {
                return CommonViewModel.GetControlData("Object");
            }
        }


        /// <summary>
        /// NewCursor through NewOutsideBlurredRectangle each pair an EditNew... command with
        /// ToggleButtonData, as do SelectMode and ToggleHandMode.
        /// </summary>
        public static ControlData NewCursor
        {
            get
            {
                return CommonViewModel.GetControlData<EditNewCursorCommand, ToggleButtonData>("NewCursor");
            }
        }


        public static ControlData NewTextRectangle
        {
            get
            {
                return CommonViewModel.GetControlData<EditNewRectangleTextCommand, ToggleButtonData>("NewTextRectangle");
            }
        }


        public static ControlData NewBubble
        {
            get
            {
                return CommonViewModel.GetControlData<EditNewBubbleCommand, ToggleButtonData>("NewBubble");
            }
        }


        public static ControlData NewArrow
        {
            get
            {
                return CommonViewModel.GetControlData<EditNewArrowCommand, ToggleButtonData>("NewArrow");
            }
        }


        public static ControlData NewRectangle
        {
            get
            {
                return CommonViewModel.GetControlData<EditNewRectangleCommand, ToggleButtonData>("NewRectangle");
            }
        }


        public static ControlData NewLoop
        {
            get
            {
                return CommonViewModel.GetControlData<EditNewLoopCommand, ToggleButtonData>("NewLoop");
            }
        }


        public static ControlData NewPolyline
        {
            get
            {
                return CommonViewModel.GetControlData<EditNewPolylineCommand, ToggleButtonData>("NewPolyline");
            }
        }


        public static ControlData NewPolygon
        {
            get
            {
                return CommonViewModel.GetControlData<EditNewPolygonCommand, ToggleButtonData>("NewPolygon");
            }
        }


        public static ControlData NewOval
        {
            get
            {
                return CommonViewModel.GetControlData<EditNewOvalCommand, ToggleButtonData>("NewOval");
            }
        }


        /// <summary>
        /// The key word order differs from the command name: "NewZoomedRectangle" pairs with
        /// EditNewRectangleZoomedCommand. NewShadedRectangle and NewGrayScaledRectangle follow the
        /// same reordering.
        /// </summary>
        public static ControlData NewZoomedRectangle
        {
            get
            {
                return CommonViewModel.GetControlData<EditNewRectangleZoomedCommand, ToggleButtonData>("NewZoomedRectangle");
            }
        }


        public static ControlData NewShadedRectangle
        {
            get
            {
                return CommonViewModel.GetControlData<EditNewRectangleShadedCommand, ToggleButtonData>("NewShadedRectangle");
            }
        }


        public static ControlData NewGrayScaledRectangle
        {
            get
            {
                return CommonViewModel.GetControlData<EditNewRectangleGrayScaledCommand, ToggleButtonData>("NewGrayScaledRectangle");
            }
        }


        /// <summary>
        /// Pairs EditNewRectangleBlurredInsideCommand with the key "NewInsideBlurredRectangle".
        /// </summary>
        public static ControlData NewInsideBlurredRectangle
        {
            get
            {
                return CommonViewModel.GetControlData<EditNewRectangleBlurredInsideCommand, ToggleButtonData>("NewInsideBlurredRectangle");
            }
        }


        /// <summary>
        /// Pairs EditNewRectangleBlurredCommand, which has no Outside in its name, with the key
        /// "NewOutsideBlurredRectangle".
        /// </summary>
        public static ControlData NewOutsideBlurredRectangle
        {
            get
            {
                return CommonViewModel.GetControlData<EditNewRectangleBlurredCommand, ToggleButtonData>("NewOutsideBlurredRectangle");
            }
        }


        /// <summary>
        /// SelectMode and ToggleHandMode ask for ToggleButtonData, like the drawing tools above.
        /// </summary>
        public static ControlData SelectMode
        {
            get
            {
                return CommonViewModel.GetControlData<EditSelectModeCommand, ToggleButtonData>("SelectMode");
            }
        }


        public static ControlData ToggleHandMode
        {
            get
            {
                return CommonViewModel.GetControlData<EditToggleHandModeCommand, ToggleButtonData>("ToggleHandMode");
            }
        }


        public static ControlData Order
        {
            get
            {
                return CommonViewModel.GetControlData("Order");
            }
        }


        /// <summary>
        /// SinkObject through FloatObjectToTop map EditDepth... commands to ButtonData. Each key
        /// uses Object where the command name does not.
        /// </summary>
        public static ControlData SinkObject
        {
            get
            {
                return CommonViewModel.GetControlData<EditDepthSinkCommand, ButtonData>("SinkObject");
            }
        }


        public static ControlData SinkObjectToBottom
        {
            get
            {
                return CommonViewModel.GetControlData<EditDepthSinkToBottomCommand, ButtonData>("SinkObjectToBottom");
            }
        }


        public static ControlData FloatObject
        {
            get
            {
                return CommonViewModel.GetControlData<EditDepthFloatCommand, ButtonData>("FloatObject");
            }
        }


        public static ControlData FloatObjectToTop
        {
            get
            {
                return CommonViewModel.GetControlData<EditDepthFloatToTopCommand, ButtonData>("FloatObjectToTop");
            }
        }


        /// <summary>
        /// SameLeft through SameSize each pair an EditRectangleSame... command with ButtonData.
        /// Each key is the command name without the EditRectangle prefix and Command suffix.
        /// </summary>
        public static ControlData SameLeft
        {
            get
            {
                return CommonViewModel.GetControlData<EditRectangleSameLeftCommand, ButtonData>("SameLeft");
            }
        }


        public static ControlData SameRight
        {
            get
            {
                return CommonViewModel.GetControlData<EditRectangleSameRightCommand, ButtonData>("SameRight");
            }
        }


        public static ControlData SameWidth
        {
            get
            {
                return CommonViewModel.GetControlData<EditRectangleSameWidthCommand, ButtonData>("SameWidth");
            }
        }


        public static ControlData SameTop
        {
            get
            {
                return CommonViewModel.GetControlData<EditRectangleSameTopCommand, ButtonData>("SameTop");
            }
        }


        public static ControlData SameBottom
        {
            get
            {
                return CommonViewModel.GetControlData<EditRectangleSameBottomCommand, ButtonData>("SameBottom");
            }
        }


        public static ControlData SameHeight
        {
            get
            {
                return CommonViewModel.GetControlData<EditRectangleSameHeightCommand, ButtonData>("SameHeight");
            }
        }


        public static ControlData SameHorizontalCenter
        {
            get
            {
                return CommonViewModel.GetControlData<EditRectangleSameHorizontalCenterCommand, ButtonData>("SameHorizontalCenter");
            }
        }


        public static ControlData SameVerticalCenter
        {
            get
            {
                return CommonViewModel.GetControlData<EditRectangleSameVerticalCenterCommand, ButtonData>("SameVerticalCenter");
            }
        }


        public static ControlData SameSize
        {
            get
            {
                return CommonViewModel.GetControlData<EditRectangleSameSizeCommand, ButtonData>("SameSize");
            }
        }


        public static ControlData Appearance
        {
            get
            {
                return CommonViewModel.GetControlData("Appearance");
            }
        }


        /// <summary>
        /// The only entry under Appearance, requested as ToggleButtonData.
        /// </summary>
        public static ControlData EnableShadow
        {
            get
            {
                return CommonViewModel.GetControlData<FormatEnableShadowCommand, ToggleButtonData>("EnableShadow");
            }
        }


        public static ControlData Alignment
        {
            get
            {
                return CommonViewModel.GetControlData("Alignment");
            }
        }


        /// <summary>
        /// The three canvas-centering entries use EditRectangle... commands. The VerticalAlign
        /// entries after them use Format... commands. All are ButtonData.
        /// </summary>
        public static ControlData CenteredOnCanvas
        {
            get
            {
                return CommonViewModel.GetControlData<EditRectangleCenteredOnCanvasCommand, ButtonData>("CenteredOnCanvas");
            }
        }


        public static ControlData HorizontallyCenteredOnCanvas
        {
            get
            {
                return CommonViewModel.GetControlData<EditRectangleHorizontallyCenteredOnCanvasCommand, ButtonData>("HorizontallyCenteredOnCanvas");
            }
        }


        public static ControlData VerticallyCenteredOnCanvas
        {
            get
            {
                return CommonViewModel.GetControlData<EditRectangleVerticallyCenteredOnCanvasCommand, ButtonData>("VerticallyCenteredOnCanvas");
            }
        }


        public static ControlData VerticalAlignTop
        {
            get
            {
                return CommonViewModel.GetControlData<FormatVerticalAlignTopCommand, ButtonData>("VerticalAlignTop");
            }
        }


        public static ControlData VerticalAlignMiddle
        {
            get
            {
                return CommonViewModel.GetControlData<FormatVerticalAlignMiddleCommand, ButtonData>("VerticalAlignMiddle");
            }
        }


        public static ControlData VerticalAlignBottom
        {
            get
            {
                return CommonViewModel.GetControlData<FormatVerticalAlignBottomCommand, ButtonData>("VerticalAlignBottom");
            }
        }


        public static ControlData Rotation
        {
            get
            {
                return CommonViewModel.GetControlData("Rotation");
            }
        }


        /// <summary>
        /// The six rotation entries pair FormatRotate... commands with ButtonData. Each key repeats
        /// the angle and direction in the command name.
        /// </summary>
        public static ControlData Rotate45Clockwise
        {
            get
            {
                return CommonViewModel.GetControlData<FormatRotate45ClockwiseCommand, ButtonData>("Rotate45Clockwise");
            }
        }


        public static ControlData Rotate90Clockwise
        {
            get
            {
                return CommonViewModel.GetControlData<FormatRotate90ClockwiseCommand, ButtonData>("Rotate90Clockwise");
            }
        }


        public static ControlData Rotate1Clockwise
        {
            get
            {
                return CommonViewModel.GetControlData<FormatRotate1ClockwiseCommand, ButtonData>("Rotate1Clockwise");
            }
        }


        public static ControlData Rotate45CounterClockwise
        {
            get
            {
                return CommonViewModel.GetControlData<FormatRotate45CounterClockwiseCommand, ButtonData>("Rotate45CounterClockwise");
            }
        }


        public static ControlData Rotate90CounterClockwise
        {
            get
            {
                return CommonViewModel.GetControlData<FormatRotate90CounterClockwiseCommand, ButtonData>("Rotate90CounterClockwise");
            }
        }


        public static ControlData Rotate1CounterClockwise
        {
            get
            {
                return CommonViewModel.GetControlData<FormatRotate1CounterClockwiseCommand, ButtonData>("Rotate1CounterClockwise");
            }
        }


        /// <summary>
        /// Pairs FormatRotateResetCommand with ButtonData under the key "RotateReset".
        /// </summary>
        public static ControlData RotateReset
        {
            get
            {
                return CommonViewModel.GetControlData<FormatRotateResetCommand, ButtonData>("RotateReset");
            }
        }


        public static ControlData Text
        {
            get
            {
                return CommonViewModel.GetControlData("Text");
            }
        }


        /// <summary>
        /// MakeGroup through ShapeProperties are ButtonData entries. All except DeletePoint use
        /// EditShape... commands. DeletePoint uses EditDeletePointCommand.
        /// </summary>
        public static ControlData MakeGroup
        {
            get
            {
                return CommonViewModel.GetControlData<EditShapeMakeGroupCommand, ButtonData>("MakeGroup");
            }
        }


        public static ControlData DeletePoint
        {
            get
            {
                return CommonViewModel.GetControlData<EditDeletePointCommand, ButtonData>("DeletePoint");
            }
        }


        public static ControlData UseDefaultLook
        {
            get
            {
                return CommonViewModel.GetControlData<EditShapeUseDefaultLookCommand, ButtonData>("UseDefaultLook");
            }
        }


        public static ControlData SetDefaultLook
        {
            get
            {
                return CommonViewModel.GetControlData<EditShapeSetDefaultLookCommand, ButtonData>("SetDefaultLook");
            }
        }


        public static ControlData MakeAllLookTheSame
        {
            get
            {
                return CommonViewModel.GetControlData<EditShapeMakeAllLookTheSameCommand, ButtonData>("MakeAllLookTheSame");
            }
        }


        public static ControlData PickStyle
        {
            get
            {
                return CommonViewModel.GetControlData<EditShapePickStyleCommand, ButtonData>("PickStyle");
            }
        }


        public static ControlData ShapeProperties
        {
            get
            {
                return CommonViewModel.GetControlData<EditShapePropertiesCommand, ButtonData>("ShapeProperties");
            }
        }


        public static ControlData Zoom
        {
            get
            {
                return CommonViewModel.GetControlData("Zoom");
            }
        }


        /// <summary>
        /// The five scale entries pair ViewScale... commands with ButtonData. Each key drops only
        /// the View prefix and Command suffix.
        /// </summary>
        public static ControlData ScaleIncrease
        {
            get
            {
                return CommonViewModel.GetControlData<ViewScaleIncreaseCommand, ButtonData>("ScaleIncrease");
            }
        }


        public static ControlData ScaleDecrease
        {
            get
            {
                return CommonViewModel.GetControlData<ViewScaleDecreaseCommand, ButtonData>("ScaleDecrease");
            }
        }


        public static ControlData Scale100
        {
            get
            {
                return CommonViewModel.GetControlData<ViewScale100Command, ButtonData>("Scale100");
            }
        }


        public static ControlData ScaleToFitWidth
        {
            get
            {
                return CommonViewModel.GetControlData<ViewScaleToFitWidthCommand, ButtonData>("ScaleToFitWidth");
            }
        }


        public static ControlData ScaleToFitHeight
        {
            get
            {
                return CommonViewModel.GetControlData<ViewScaleToFitHeightCommand, ButtonData>("ScaleToFitHeight");
            }
        }


        /// <summary>
        /// Passes the key "Object", the same key the Object property passes, to the key-only
        /// overload.
        /// </summary>
        public static ControlData ViewObject
        {
            get
            {
                return CommonViewModel.GetControlData("Object");
            }
        }


        /// <summary>
        /// ToggleShowConditions, TogglePreviewConditions and ToggleShowAnchorControls each pair a
        /// ViewToggle... command with ToggleButtonData.
        /// </summary>
        public static ControlData ToggleShowConditions
        {
            get
            {
                return CommonViewModel.GetControlData<ViewToggleShowConditionsCommand, ToggleButtonData>("ToggleShowConditions");
            }
        }


        public static ControlData TogglePreviewConditions
        {
            get
            {
                return CommonViewModel.GetControlData<ViewTogglePreviewConditionsCommand, ToggleButtonData>("TogglePreviewConditions");
            }
        }


        public static ControlData ToggleShowAnchorControls
        {
            get
            {
                return CommonViewModel.GetControlData<ViewToggleShowAnchorControlsCommand, ToggleButtonData>("ToggleShowAnchorControls");
            }
        }


        public static ControlData Grid
        {
            get
            {
                return CommonViewModel.GetControlData("Grid");
            }
        }


        /// <summary>
        /// ShowGrid and EnableGrid are ToggleButtonData. EditGrid between them is ButtonData.
        /// </summary>
        public static ControlData ShowGrid
        {
            get
            {
                return CommonViewModel.GetControlData<ViewShowGridCommand, ToggleButtonData>("ShowGrid");
            }
        }


        public static ControlData EditGrid
        {
            get
            {
                return CommonViewModel.GetControlData<ViewEditGridCommand, ButtonData>("EditGrid");
            }
        }


        public static ControlData EnableGrid
        {
            get
            {
                return CommonViewModel.GetControlData<ViewEnableGridCommand, ToggleButtonData>("EnableGrid");
            }
        }


        /// <summary>
        /// OpenPaletteViewer, OpenShapesPane and OpenProfilesEditor pair ViewOpen... commands with
        /// ButtonData.
        /// </summary>
        public static ControlData OpenPaletteViewer
        {
            get
            {
                return CommonViewModel.GetControlData<ViewOpenPaletteViewerCommand, ButtonData>("OpenPaletteViewer");
            }
        }


        public static ControlData OpenShapesPane
        {
            get
            {
                return CommonViewModel.GetControlData<ViewOpenShapesPaneCommand, ButtonData>("OpenShapesPane");
            }
        }


        public static ControlData OpenProfilesEditor
        {
            get
            {
                return CommonViewModel.GetControlData<ViewOpenProfilesEditorCommand, ButtonData>("OpenProfilesEditor");
            }
        }

        #endregion
    }
}
