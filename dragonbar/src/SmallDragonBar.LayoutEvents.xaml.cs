/*
 * Connects the compact bar's elements to handlers so that mouse and touch input can shrink it,
 * drag it, open its menus and switch recognition modes. HookLayoutEvents subscribes to each named
 * element directly, so those elements must already exist when it runs.
 */
using SpeechMicrophone;

using DragonReference;
using ProfileReference;
using DragonStatusReference;

using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;




namespace dragonbar
{
    /// <summary>
    /// Small Dragon Bar.
    /// </summary>
    public partial class SmallDragonBar : Window
    {
        #region layout events
        void HookLayoutEvents()
        {
            // Keeps this window in winSmallDragonBar, through which Loaded is then subscribed.
            winSmallDragonBar = this;
            winSmallDragonBar.Loaded += winSmallDragonBar_Loaded;

            outerGrid.TouchDown += OuterGridTouchDown;

            // endCap1b and bdrSmallGrabber shrink the bar, while endCap1c, both wings and
            // rctSmallGrabber start a drag.
            endCap1b.MouseLeftButtonDown += OnShrink1;
            endCap1c.MouseLeftButtonDown += OnStartDrag;
            wingLeft.MouseLeftButtonDown += OnStartDrag;
            wingRight.MouseLeftButtonDown += OnStartDrag;
            bdrSmallGrabber.MouseLeftButtonDown += OnShrink1;
            rctSmallGrabber.MouseLeftButtonDown += OnStartDrag;

            // The menus and the recognition-mode text share one preview handler, which sees touch
            // before the element itself handles it.
            mi_Tools.PreviewTouchDown += OnMenuPreviewTouchDown;
            mi_Settings.PreviewTouchDown += OnMenuPreviewTouchDown;
            txtRecognitionModeS.PreviewTouchDown += OnMenuPreviewTouchDown;
            mi_Microphone.PreviewTouchDown += OnMenuPreviewTouchDown;
            mi_Profile.PreviewTouchDown += OnMenuPreviewTouchDown;
            mi_Help.PreviewTouchDown += OnMenuPreviewTouchDown;

            MicIconName.TouchDown += OnMicTouchDown;

            // Each mode item ending in S reuses the click handler named for its mode without that
            // suffix.
            cbiNormalS.Click += cbiNormal_Click;
            cbiDictationS.Click += cbiDictation_Click;
            cbiCommandsS.Click += cbiCommands_Click;
            cbiNumbersS.Click += cbiNumbers_Click;
            cbiSpellS.Click += cbiSpell_Click;
        }
        #endregion layout events

    }
}
