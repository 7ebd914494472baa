/*
 * Places and manages context-help tip windows, the first-use hint balloon, the flashing status
 * panes, the microphone level meter and the collapse/expand animation of the toolbar's wings. It
 * also routes voice commands to menu items. Each public `_ThreadSafe` method only queues its
 * private partner on the window's dispatcher with `BeginInvoke`, so SDK and hook callbacks can
 * arrive on any thread while all UI work runs on the UI thread. Delayed work goes through
 * `DoLater`, which snapshots a counter in `mDoLaterTickets`; bumping that counter later makes the
 * queued callback skip itself. The tip window's life runs from `OnDragonBarShowTip` to
 * `AbortTipWindow` or the window's `Closed` event, and both end in `OnTipWindowClosed`, which
 * resets the tip state and reports it to the model. `AnimateWings` sets
 * `_bSizeAnimationInProgress` until `SizeAnimationCompleted`, and `_waitForSizeAnimation` pumps
 * the dispatcher until that flag clears.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using dragonbar.View;
using dragonbar.Model;
using Interop.DNSSDK;
using SDKWrapper;
using System.Windows.Threading;
using DragonbarUtils;
using System.Threading;
using System.Globalization;
using Microsoft.Win32;
using System.Windows.Interop;

namespace dragonbar
{
    public partial class SmallDragonBar : System.Windows.Window
    {
        /// <summary>
        /// Builds, positions and shows one tip from a property bag sent by the tip manager. Every
        /// failure path goes through AbortTipWindow, so the model is always told the tip ended.
        /// </summary>
        private void OnDragonBarShowTip(object vProps)
        {
            // Outside context-help mode, or when the view is hidden, it returns without aborting,
            // so no tip state is reported.
            if ((this._vm.LastDragonBarMode != DgnDragonBarModeConstants.xmodeContextHelp)
                || !this._vm.LastViewVisibility)
            {
                return;
            }
            if (!this.IsLoaded)
            {
                this.AbortTipWindow();
                return;
            }
            // This is a direct cast: only a null argument reaches the null branch below, and an
            // object of another type throws here.
            IPropertyBag vBag = (IPropertyBag)vProps;
            if (vBag == null)
            {
                this.AbortTipWindow();
                return;
            }
            // bCanFlip stays true for the arrow-aimed placements; only the centred-on-application
            // placement clears it. If the later screen fit has to move an arrow-aimed tip, the
            // arrow would no longer point at its anchor, so the tip is aborted instead.
            bool bCanFlip = true;
            this.OnDragonBarHideContextHelpNow();
            this.m_nTipId = PropertyBagUtils.GetUint(vBag, "TipMgr.TipID");
            // An ID with no entry in _tipNameMap still shows text: ID 42 becomes "Tip ID=42". Its
            // example string stays empty.
            string str = SmallDragonBar._GetTipString(this.m_nTipId);
            if (str == "")
            {
                str = "Tip ID=" + this.m_nTipId;
            }
            string sTipExampleString;
            sTipExampleString = SmallDragonBar._GetTipExamplesString(this.m_nTipId);
            // The window is reused while it exists; OnTipWindowClosed sets the field to null, so
            // the next tip after a close gets a new InterventionWnd.
            if (null == this.m_tipWindow)
            {
                this.m_tipWindow = new InterventionWnd(this.m_nTipId, this);
            }
            this.m_activeTipWindow = this.m_tipWindow;
            // All arrows start hidden; only the placement code below turns one back on.
            this.m_tipWindow.RightArrow.Visibility = Visibility.Collapsed;
            this.m_tipWindow.LeftArrow.Visibility = Visibility.Collapsed;
            this.m_tipWindow.TopArrow.Visibility = Visibility.Collapsed;

            // The text is laid out before any positioning, presumably so the window's size is
            // known when the position is computed. A failed layout aborts the tip.
            if (!this.m_tipWindow.LayoutOffscreen(
                str
                , sTipExampleString
                ))
            {
                this.AbortTipWindow();
                return;
            }
            SDKWrapper.DgnContextHelpViewConstants enumPositionHint;
            // Tip IDs 1, 8 and 9 are anchored to the toolbar and ID 10 to the text caret. Every
            // other ID is anchored to the application window.
            switch (this.m_nTipId)
            {
                case 8:
                case 9:
                case 1:
                    enumPositionHint = SDKWrapper.DgnContextHelpViewConstants.xhelpViewToolbar;
                    break;
                case 10:
                    enumPositionHint = SDKWrapper.DgnContextHelpViewConstants.xhelpViewEditingPoint;
                    break;
                default:
                    enumPositionHint = SDKWrapper.DgnContextHelpViewConstants.xhelpViewApplication;
                    break;
            }
            switch (enumPositionHint)
            {
                case DgnContextHelpViewConstants.xhelpViewApplication:
                    {
                        // An application tip needs AppRect in the bag, and that rect must overlap
                        // the working area of the screen that holds its top-left corner. Otherwise
                        // nothing could point at it.
                        Rect appRect = new Rect();
                        if (!_UnpackRect(vBag, "AppRect.", ref appRect))
                        {
                            this.AbortTipWindow();
                            return;
                        }
                        Rect screenRect = this.GetScreenWorkingArea(appRect.X, appRect.Y);
                        if (!screenRect.IntersectsWith(appRect))
                        {
                            this.AbortTipWindow();
                            return;
                        }
                        // Tip 7 tries a left arrow first; a right arrow is tried only if the left
                        // one fails (short-circuit &&). Every other application tip is centred
                        // horizontally on the app with its top at the app's top: AppRect X=100,
                        // Width=800 and a tip Width=300 give VLeft = 100 + 400 - 150 = 350.
                        if (this.m_nTipId == 7u)
                        {
                            if (!this.m_tipWindow.AimArrowLeft(appRect) && !this.m_tipWindow.AimArrowRight(appRect))
                            {
                                this.AbortTipWindow();
                                return;
                            }
                        }
                        else
                        {
                            bCanFlip = false;
                            m_tipWindow.VLeft = appRect.X + (appRect.Width / 2.0) - (m_tipWindow.Width / 2.0);
                            m_tipWindow.VTop = appRect.Y;
                        }
                    }
                    break;
                case DgnContextHelpViewConstants.xhelpViewToolbar:
                    {
                        // Toolbar tips are allowed only in DragonBar or ContextHelp display mode.
                        if (_vm.mSdk.DisplayMode != DgnDragonBarModeConstants.xmodeDragonBar)
                        {
                            if (_vm.mSdk.DisplayMode != DgnDragonBarModeConstants.xmodeContextHelp)
                            {
                                this.AbortTipWindow();
                                return;
                            }
                        }
                        // While the bar is hidden, the speech-options tip is the only toolbar tip
                        // that can still be shown.
                        if (!this.IsVisible && this.m_nTipId != Convert.ToUInt32(ContextHelpStrings.TipID.ShowSpeechOptionsTip))
                        {
                            this.AbortTipWindow();
                            return;
                        }
                        // For the speech-options tip, the pending flicker-prevention resize is
                        // cancelled by bumping its ticket, and the bar is switched out of the
                        // small state before the tip is measured against it.
                        if (this.m_nTipId == Convert.ToUInt32(ContextHelpStrings.TipID.ShowSpeechOptionsTip))
                        {
                            this.CancelResize();
                            this.SetNubby(false);

                            // Up arrow
                            m_tipWindow.TopArrow.Visibility = Visibility.Visible;
                        }

                        // hack to wait some ms for the dragonbar to expand/collapse
                        _waitForSizeAnimation(50);

                        // Show the tip balloon below the left bottom microphone.
                        Point p = GetScreenPosition(MicIconName);
                        // The tip is centred under the mic icon and sits just below micElipse,
                        // with both sizes scaled by xx.ScaleY. For example, p.X=500, icon width
                        // 30, scale 1 and tip width 200 give VLeft = 500 + 15 - 100 = 415.
                        Point q = GetScreenPosition(micElipse);
                        this.m_tipWindow.VLeft = p.X + MicIconName.ActualWidth * xx.ScaleY / 2.0 - this.m_tipWindow.Width / 2.0;
                        this.m_tipWindow.VTop = q.Y + micElipse.ActualHeight * xx.ScaleY;
                    }
                    break;
                case DgnContextHelpViewConstants.xhelpViewEditingPoint:
                    {
                        Rect rcCaret = new Rect();
                        Rect rcSelection = new Rect();
                        Rect rcResult = new Rect();
                        Rect rcApp = new Rect();
                        // The return values of these unpacks are not checked; the nonzero-size
                        // tests below decide which rect is used.
                        _UnpackRect(vBag, "CaretRect.", ref rcCaret);
                        _UnpackRect(vBag, "SelRect.", ref rcSelection);
                        _UnpackRect(vBag, "ResultRect.", ref rcResult);
                        _UnpackRect(vBag, "AppRect.", ref rcApp);
                        Rect rcPoint;
                        // The anchor is the first rect with both width and height nonzero, in the
                        // order caret, selection, result. If none qualifies, an empty rect at 0,0
                        // is used.
                        if (rcCaret.Width != 0 && rcCaret.Height != 0)
                        {
                            rcPoint = rcCaret;
                        }
                        else if (rcSelection.Width != 0 && rcSelection.Height != 0)
                        {
                            rcPoint = rcSelection;
                        }
                        else if (rcResult.Width != 0 && rcResult.Height != 0)
                        {
                            rcPoint = rcResult;
                        }
                        else
                        {
                            rcPoint = new Rect();
                        }
                        // Placement falls through top, left and right arrows, then centring on the
                        // app rect. Each is tried only if the one before it fails, and the tip
                        // aborts if all four fail.
                        if (!this.m_tipWindow.AimArrowTop(rcPoint)
                            && !this.m_tipWindow.AimArrowLeft(rcPoint)
                            && !this.m_tipWindow.AimArrowRight(rcPoint)
                            && !this.m_tipWindow.CenterTop(rcApp)
                            )
                        {
                            this.AbortTipWindow();
                            return;
                        }
                    }
                    break;
            }
            try
            {
                // The visible rect can differ from VLeft/VTop; the offset between them is kept
                // when the window is shifted. For example, visible Left 1900 with VLeft 1890
                // (offset 10), adjusted to 1600, gives VLeft = 1590.
                Rect rcWnd = this.m_tipWindow.GetVisRect();
                Rect rcAdjusted = rcWnd;
                if (this._AdjustWindowRectPos(ref rcAdjusted))
                {
                    if (bCanFlip)
                    {
                        // moved it away from all anchor points
                        this.AbortTipWindow();
                        return;
                    }
                    if (rcAdjusted.Left != rcWnd.Left)
                    {
                        double aveLeftOffset = rcWnd.Left - this.m_tipWindow.VLeft;

                        this.m_tipWindow.VLeft = rcAdjusted.Left - aveLeftOffset;
                    }
                    if (rcAdjusted.Top != rcWnd.Top)
                    {
                        double aveTopOffset = rcWnd.Top - this.m_tipWindow.VTop;

                        this.m_tipWindow.VTop = rcAdjusted.Top - aveTopOffset;
                    }
                }
                // State 1 is reported only after the tip is moved onscreen. An exception in this
                // block aborts the tip, which reports state 0 instead.
                this.m_tipWindow.MoveOnscreen();

                this._vm.NotifyTipState(this.m_nTipId, 1);
            }
            catch (Exception)
            {
                this.AbortTipWindow();
                return;
            }
            // The Closed handler is attached only on success, because every failure path above has
            // already returned.
            this.m_tipWindow.Closed += new EventHandler(this._mTipWnd_Closed);
        }

        /// <summary>
        /// Modifies a Window's location to ensure that it fits on screens
        /// </summary>
        /// <param name="wnd">The Window to adjust</param>
        private void _AdjustWindowsPos(Window wnd)
        {
            // get the containing rect
            Rect rcWnd = new Rect(wnd.Left, wnd.Top, wnd.Width, wnd.Height);
            // Only Left and Top are changed; the window keeps its size. The working area used is
            // the one for the window's own rect.
            Rect rcScreen = GetScreenWorkingArea(wnd.Left, wnd.Top, wnd.Width, wnd.Height);
            Rect rcAdjusted;
            if (this.GetAdjustedRect(rcScreen, rcWnd, out rcAdjusted))
            {
                wnd.Left = rcAdjusted.Left;
                wnd.Top = rcAdjusted.Top;
            }
        }

        /// <summary>
        /// This runs even when no tip window exists. It then still reports state 0 for the current
        /// m_nTipId through OnTipWindowClosed.
        /// </summary>
        private void AbortTipWindow()
        {
            if (this.m_tipWindow != null)
            {
                this.m_tipWindow.Cancel();
            }
            this.OnTipWindowClosed(0);
        }

        /// <summary>
        /// In this file, nState is 0 for an abort and 2 for a close, while OnDragonBarShowTip
        /// reports 1 when a tip is shown. The model is notified before m_nTipId is cleared, because
        /// the notification needs the ID.
        /// </summary>
        private void OnTipWindowClosed(uint nState)
        {
            this.m_tipWindow = null;
            // Clears bit 0x20 of the auto-collapse override, the same value _mGotItWnd_Closed
            // names AutoCollapseOverride_GotItBalloon.
            this._autoCollapseOverride &= ~0x00000020u;
            this.UpdateTopMenus();
            this._vm.NotifyTipState(this.m_nTipId, nState);
            this.m_nTipId = 0;
        }


        // return true if adjusted
        private bool _AdjustWindowRectPos(ref Rect rcWnd)
        {
            // Returns true only when GetAdjustedRect reports that it moved the rect. The new rect
            // keeps the original width and height, so callers can compare only Left and Top.
            Rect rcScreen = GetScreenWorkingArea(rcWnd.Left, rcWnd.Top, rcWnd.Width, rcWnd.Height);
            Rect rcAdjusted;
            if (this.GetAdjustedRect(rcScreen, rcWnd, out rcAdjusted))
            {
                Rect newrcWnd = new Rect(rcAdjusted.Left, rcAdjusted.Top, rcWnd.Width, rcWnd.Height);
                rcWnd = newrcWnd;
                return true;
            }
            return false;
        }

        private void _mTipWnd_Closed(object sender, EventArgs e)
        {
            // A tip closed through its own window is reported as state 2.
            this.OnTipWindowClosed(2);
        }


        private static string _GetTipString(uint id)
        {
            string str;
            // The map yields a resource name; the example text is looked up under that name with
            // "_Example" appended. An unmapped ID returns "" from both methods.
            if (SmallDragonBar._tipNameMap.TryGetValue(id, out str))
            {
                return ResourceHelper.GetString(str, true);
            }
            return "";
        }

        private static string _GetTipExamplesString(uint id)
        {
            string str;
            if (SmallDragonBar._tipNameMap.TryGetValue(id, out str))
            {
                return ResourceHelper.GetString(str + "_Example", false);
            }
            return "";
        }


        /// <summary>
        /// Hook events arrive here on the UI thread through the callback set up in
        /// _AssureHookMgrReady. Any mouse click or keystroke hides the context help, unless it
        /// belongs to the speech-options view.
        /// </summary>
        private void OnHookEvent(HookMgr.HookEventType hookEventType)
        {
            if (HookMgr.HookEventType.MouseClick == hookEventType)
            {
                // The position is taken relative to _SpeechOptionsView, so a hit area at 0,0 with
                // the view's size covers exactly that view.
                Point mousePosition = Mouse.GetPosition(_SpeechOptionsView);
                Rect hitTestArea = new Rect(0, 0, _SpeechOptionsView.ActualWidth, _SpeechOptionsView.ActualHeight);
                if (hitTestArea.Contains(mousePosition))
                { // in this case, the user is interacting with the _SpeechOptionsView window, so 
                    // don't want to dispatch the hook message here.
                    return;
                }
            }
            else if (HookMgr.HookEventType.Keystroke == hookEventType)
            {
                // special case, checking if Options Panel is focused first
                if (SDKWrapper.Utils.GetForegroundWindow() == new WindowInteropHelper(_SpeechOptionsView).Handle)
                {
                    return;
                }
            }

            this.OnDragonBarHideContextHelpNow();
        }

        #region Thread-safe Dispatcher functions
        /// <summary>
        /// BeginInvoke returns at once. Actions queued at the same priority run in the order they
        /// were posted.
        /// </summary>
        public void OnDragonBarAction_ThreadSafe(XBarActionConstants action)
        {
            this.Dispatcher.BeginInvoke(new System.Action<XBarActionConstants>(OnDragonBarAction)
                , action);
        }

        private void OnDragonBarAction(XBarActionConstants action)
        {
            // Action values other than these three are ignored.
            switch (action)
            {
                case XBarActionConstants.xbarActionActivate:
                    {
                        LogDebug("xbarActionActivate");
                        this.Activate();
                    }
                    break;
                case XBarActionConstants.xbarActionExpand:
                    {
                        DoAction_Expand();
                    }
                    break;
                case XBarActionConstants.xbarActionCollapse:
                    {
                        DoAction_Collapse();
                    }
                    break;
            }
        }

        public void SetMicBrush_ThreadSafe(string key)
        {
            this.Dispatcher.BeginInvoke(new System.Action<string>(SetMicBrush)
                , key);
        }

        private void SetMicBrush(string key)
        {
            // TryFindResource returns null for a missing key, and `as` returns null for a
            // non-Brush. Either way Fill becomes null and the ellipse draws no fill.
            Brush brush = TryFindResource(key) as Brush;

            micEllipse.Fill = brush;
        }

        /// <summary>
        /// Replays the last stored flags with null text, which keeps the current message.
        /// SizeAnimationCompleted uses it to bring back a sticky message after a wing animation hid
        /// it.
        /// </summary>
        private void FlashMessage()
        {
            this.FlashMessage(mMessageFlags, null);
        }

        // flags: see DGN_MESSAGE_XXX
        // @param text: new message, or null to keep using the old one.
        //
        private void FlashMessage(MessageConstants flags, string text)
        {
            bool isSpaceOnRight = true;
            // Either bit of 0x00050000 makes the message sticky, and bit 0x00020000 marks it
            // non-sticky. When neither kind of bit is set, the message is cleared below.
            IsStickyMessage = (((int)flags & 0x00050000) != 0);
            bool isNonSticky = ((int)flags & 0x00020000) != 0;
            //
            bool reuseOldText = false;
            bool clearMessageNow = false;
            // Null text reuses the current text, or does nothing if there is none. Empty text
            // requests a clear.
            if (null == text)
            {
                if (txtFlashDown.Text == null || txtFlashDown.Text == "")
                {
                    // message is empty. do nothing.
                    return;
                }
                reuseOldText = true;
            }
            else if (text == "")
            {
                clearMessageNow = true;
            }

            if (!IsStickyMessage && !isNonSticky)
                clearMessageNow = true;

            if (!reuseOldText && !clearMessageNow)
            {
                // All three text blocks get the text, so whichever pane is chosen below already
                // shows it.
                txtFlashDown.Text = text;
                txtFlashRight.Text = text;
                txtFlashLeft.Text = text;
            }

            // select the flasher to show the text
            //
            FrameworkElement msgPane;
            // With the wings in, a bar whose Left is within 540 of the working area's right edge
            // uses the left pane. For example, Right=1920 and Left=1500 > 1380 selects flashLeft,
            // and the opposite pane is hidden at once with a zero-length animation.
            if (WingsAreOut)
            {
                // wings are OUT, so show under the toolbar.
                msgPane = flashDown;
            }
            else
            {
                // see if we have space to the left of the toolbar
                //
                Rect workingArea = this.GetScreenWorkingArea();
                if (this.Left > (workingArea.Right - 540))
                {
                    isSpaceOnRight = false;
                }

                // show wings in
                if (isSpaceOnRight)
                {
                    AnimateOneThing(flashLeft, Window.OpacityProperty, flashLeft.Opacity, 0, 0);
                    msgPane = flashRight;
                }
                else
                {
                    AnimateOneThing(flashRight, Window.OpacityProperty, flashRight.Opacity, 0, 0);
                    msgPane = flashLeft;
                }
            }

            // A clear is delayed by _messageFlashTime under the fade-out ticket, so a message
            // shown before it runs cancels it. The delegate captures the pane chosen above.
            if (clearMessageNow)
            {
                Action clearMessageAction =
                    delegate
                    {
                        FadeElement(msgPane, false, _FadeInTime);
                        txtFlashDown.Text = txtFlashRight.Text = txtFlashLeft.Text = "";
                    };
                DoLater(clearMessageAction, _messageFlashTime, DoLaterTickets.MessageFadeoutTicket);
                return;
            }


            // flash it in.
            //
            CancelMessageFadeouts();
            // The CancelMessageFadeouts call just above bumps the fade-out ticket, so a fade-out
            // scheduled for an earlier message cannot hide this one.
            FadeElement(msgPane, true, _FadeInTime);
            if (!IsStickyMessage)
            {
                // Inside FadeOutLater, its aTime argument (here _FadeOutTime) is the wait before
                // fading, and its delayInMs argument (here _messageFlashTime) is the length of the
                // fade.
                FadeOutLater(msgPane, _messageFlashTime, DoLaterTickets.MessageFadeoutTicket, _FadeOutTime);
            }
        }

        /// <summary>
        /// Animates opacity from its current value to 1 or 0 over aTime ms, so a fade interrupted
        /// midway continues smoothly from where it stopped.
        /// </summary>
        private void FadeElement(FrameworkElement el, bool bFadeIn, int aTime = 100)
        {
            int opacity;
            if (bFadeIn)
            {
                opacity = 1;
            }
            else
            {
                opacity = 0;
            }

            AnimateOneThing(el, UIElement.OpacityProperty, el.Opacity, opacity, aTime);
        }

        /// <summary>
        /// Set by every FlashMessage call from its flags, and read by SizeAnimationCompleted to
        /// decide whether to replay the message.
        /// </summary>
        private bool IsStickyMessage { get; set; }

        public void UpdateMessage_ThreadSafe(MessageConstants flags, string text)
        {
            this.Dispatcher.BeginInvoke(new System.Action<MessageConstants, string>(UpdateMessage)
                , flags, text);
        }

        private void UpdateMessage(MessageConstants flags, string text)
        {
            // The flags are stored so that FlashMessage() can replay the same message later.
            this.mMessageFlags = flags;
            this.FlashMessage(flags, text);
        }


        public void UpdateVU_ThreadSafe(DgnMicVUConstants vUState, double level)
        {
            this.Dispatcher.BeginInvoke(new System.Action<DgnMicVUConstants, double>(UpdateVU)
                , vUState, level);
        }

        /// <summary>
        /// The level is mapped to one of six mask positions: below 0.1 gives 0, below 0.2 gives 1,
        /// below 0.4 gives 2, below 0.5 gives 3, below 0.7 gives 4, and anything higher gives 5.
        /// For example, 0.45 gives index 3 and Canvas.Top 29. A higher index means a smaller Top,
        /// so the mask moves up.
        /// </summary>
        private void UpdateVU(DgnMicVUConstants state, double level)
        {
            int barIndex;

            double[] vuBarTops = { 53, 45.60, 39, 29, 20.30, 10 };

            if (level < 0.1)
            {
                barIndex = 0;
            }
            else if (level < 0.2)
            {
                barIndex = 1;
            }
            else if (level < 0.4)
            {
                barIndex = 2;
            }
            else if (level < 0.5)
            {
                barIndex = 3;
            }
            else if (level < 0.7)
            {
                barIndex = 4;
            }
            else
            {
                barIndex = 5; // force top bar
            }

            // Muted always puts the mask at the top position (10), whatever the level. Any state
            // not listed here gets a new orange brush on every call.
            if (state == DgnMicVUConstants.xvuMuted)
            {
                vuMask2.Fill = _brushRed;
                barIndex = 5; // force top bar
            }
            else if (state == DgnMicVUConstants.xvuMonitor)
            {
                vuMask2.Fill = _brushGreen;
            }
            else if (state == DgnMicVUConstants.xvuIdle)
            {
                vuMask2.Fill = _brushBlueGray;
            }
            else if (state == DgnMicVUConstants.xvuDisabled)
            {
                vuMask2.Fill = _brushBlack;
            }
            else
            {
                vuMask2.Fill = new SolidColorBrush(Colors.Orange);
            }

            Canvas.SetTop(vuMask2, vuBarTops[barIndex]);
        }


        public void UpdateEnabledState_ThreadSafe(uint dwState)
        {
            this.Dispatcher.BeginInvoke(new System.Action<uint>(UpdateEnabledState)
                , dwState);
        }

        private void UpdateEnabledState(uint stateFlags)
        {
            // The raw flags are stored before any change below. Bit 0x8 alone decides whether the
            // close button can be clicked or focused.
            this.mStateFlags = stateFlags;
            uint enableState = (stateFlags & 0x00000008u);
            appbar_close.IsHitTestVisible = (enableState != 0);
            appbar_close.Focusable = (enableState != 0);

            bool bMicEnabled = testBits(stateFlags,
                DgnDragonBarEnableConstants.xbarEnableState_MicChecked, 0
                );
            // The mic icon is disabled even when checked if bit 0x00008000 is set and bit
            // 0x04000000 is clear.
            if (bMicEnabled
                && (stateFlags & 0x00008000u) != 0
                && (stateFlags & 0x04000000u) == 0)
            {
                bMicEnabled = false;
                stateFlags &= ~(uint)(DgnDragonBarEnableConstants.xbarEnableState_MicChecked);
            }
            MicIconName.IsEnabled = bMicEnabled; // mic icon
            this.UpdateTopMenus();
        }
        public void UpdateSpeakerLanguage_ThreadSafe(string isoLanguage)
        {
            this.Dispatcher.BeginInvoke(new System.Action<string>(UpdateSpeakerLanguage), isoLanguage);
        }

        private void UpdateSpeakerLanguage(string isoLanguage)
        {
            // Outside context-help mode the call returns early, and the culture is left unchanged.
            if (_vm.mSdk.DisplayMode != DgnDragonBarModeConstants.xmodeContextHelp)
            {
                return; // we don't care about displaying this info if we're not in contexthelp mode
            }

            // The CultureInfo constructor throws for a name it does not recognise, and in that
            // case the menus are not relocalized.
            ResourceHelper.Culture = new CultureInfo(isoLanguage);
            this.LocalizeAllMenusAndTitle();
        }

        // dispatch voice commands to modal windows
        //
        public void VoiceCommand_ThreadSafe(int id)
        {
            this.Dispatcher.BeginInvoke(new Action<int>(VoiceCommand),
                id);
        }

        private void VoiceCommand(int id)
        {
            // The id indexes mVCTList. Entries that are not MenuItems get a null from GetMenuItem
            // and are run through their VCT_Base handler if they have one.
            MenuItem mi = this.GetMenuItem(id);
            if (null == mi)
            {
                Object o = this.mVCTList[id];
                if (o is VCT_Base)
                {
                    ((VCT_Base)o).DoVoiceCommand(this, id);
                }
                return;
            }

            // A disabled item is ignored only while it is visible. A disabled item that is hidden
            // or collapsed is still acted on.
            if (!mi.IsEnabled && mi.Visibility == Visibility.Visible)
            {
                return;
            }

            // Command items are focused, given a 500 ms pause to redraw, then executed with their
            // CommandParameter. For the auto-collapse item, the grandparent menu is closed and
            // focused; this assumes both Parent levels are MenuItems.
            if (mi.Command != null)
            {
                // Button
                mi.Focus();
                this.Refresh(mi, 500); // 500 is redraw pause.
                mi.Command.Execute(mi.CommandParameter); // workaround: click a command item under "Accessibility" menu does not work
                if( mi.Name.ToString() == "mi_DB_AutoCollapse" ) // hanlde for the "AutoCollapse" item under "Accessibility" menu.
                {
                    ((MenuItem)((MenuItem)mi.Parent).Parent).IsSubmenuOpen = false; // to fix TFS-bug #59917: CL - CL 352: Nubby state causes grabber toolbar to remain open in Accessiblility mode when stratin text command executed.
                    ((MenuItem)((MenuItem)mi.Parent).Parent).Focus(); // to fix TFS-bug #59917: CL - CL 352: Nubby state causes grabber toolbar to remain open in Accessiblility mode when stratin text command executed.
                }
            }
            else if (mi.IsCheckable)
            {
                // CheckButton: set the default state, issue the event and update the screen.
                // Don't execute the Command, since this doesn't set the value of the item.
                mi.Focus();
                mi.IsChecked = !mi.IsChecked;
                this.Refresh(mi, 500); // 500 is redraw pause.
                mi.RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));
                if (mi.Name.ToString() == "cbiNormalS" || mi.Name.ToString() == "cbiDictationS" || mi.Name.ToString() == "cbiCommandsS" || mi.Name.ToString() == "cbiNumbersS" || mi.Name.ToString() == "cbiSpellS") // handle for the "switch speech mode" items under "Accessibility" menu.
                {
                    ((MenuItem)((MenuItem)mi.Parent).Parent).IsSubmenuOpen = false; // to fix TFS-bug #59917: CL - CL 352: Nubby state causes grabber toolbar to remain open in Accessiblility mode when stratin text command executed.
                    ((MenuItem)((MenuItem)mi.Parent).Parent).Focus(); // to fix TFS-bug #59917: CL - CL 352: Nubby state causes grabber toolbar to remain open in Accessiblility mode when stratin text command executed.
                }
            }
            else
            {
                // Items with no command that cannot be checked are treated as submenus and opened.
                MenuHelper.OpenMenuItem(mi);
            }
        }
        #endregion // Thread-safe Dispatcher functions

        /// <summary>
        /// HookMgr is created once, on first use. Its callback may run on the hook thread, so it
        /// only posts OnHookEvent to this window's dispatcher.
        /// </summary>
        private bool _AssureHookMgrReady()
        {
            if (_hookMgr == null)
            {
                this._hookMgr = new HookMgr(
                    (hookEventType) =>
                    {
                        this.Dispatcher.BeginInvoke(new System.Action<HookMgr.HookEventType>(OnHookEvent),
                            hookEventType);
                    });
            }
            return (null != _hookMgr);
        }

        public void StopHookThread()
        {
            // Does nothing if the hook manager was never created.
            if (this._hookMgr != null)
            {
                this._hookMgr.StopHookThread();
            }
        }

        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// While GotItVisFlag is set, every top menu is disabled; otherwise UpdateMenuState
        /// recalculates each one. It is called after tip and balloon changes, enable-state updates
        /// and wing toggles.
        /// </summary>
        private void UpdateTopMenus()
        {
            for (int i = 0; i < mTopMenus.Count; i++)
            {
                MenuItem item = mTopMenus[i];
                if (this.GotItVisFlag)
                {
                    // force them off if the GotIt dialog is up.
                    item.IsEnabled = false;
                }
                else
                {
                    this.UpdateMenuState(item, null);
                }
            }
        }

        // double arrow button clicked
        //
        private void ToggleShrink()
        {
            // The wings are animated first and the menus updated after, so UpdateMenuState sees
            // the new _wingsAreIn value.
            ToggleShrinkHelper();
            UpdateTopMenus();
        }


        private void ToggleShrinkHelper()
        {
            // WingsAreOut is read before _wingsAreIn flips, so the animation shrinks when the
            // wings are currently out. The new state is then mirrored into the model's IsNubby.
            AnimateWings(WingsAreOut);
            _wingsAreIn = !_wingsAreIn;
            this._vm.IsNubby = _wingsAreIn;
        }

        private void AnimateWings(bool shrink)
        {
            // Each call takes a new shrinkCount. A delayed visibility swap runs only if no later
            // AnimateWings call has started, so quick toggles never apply a stale swap.
            uint shrinkCount = ++this._shrinkCount;
            this._bSizeAnimationInProgress = true;

            // Flash panes are hidden at once because their sizes animate with the wings;
            // SizeAnimationCompleted brings a sticky message back.
            HideMessageNow();

            this._bSizeAnimationInProgress = true;
            // Expanding uses the shorter integer time _aTime / _aTimeRatio; for example, 300 and 2
            // give 150 ms.
            int aTime = shrink ? _aTime : _aTime / _aTimeRatio;

            double wingsCollapsedWidth = 40;
            double wingWidthBegin;
            double wingWidthEnd;
            double wingOpacityBegin;
            double wingOpacityEnd;
            double flashAndSpaceBegin;
            double flashAndSpaceEnd;

            // Shrinking narrows both wings from _widthOfWings to 40 and the flash/space elements
            // from 270 to 0. The large grid is hidden now, and the small grabber appears after the
            // animation. Expanding shows the tool grids at once and restores the large grid
            // afterwards.
            if (shrink)
            {
                wingWidthBegin = _widthOfWings;
                wingWidthEnd = wingsCollapsedWidth;

                wingOpacityBegin = 1.0;
                wingOpacityEnd = 0.500;
                flashAndSpaceBegin = 270;
                flashAndSpaceEnd = 0;
                grdFtc_Large.Opacity = 0.0;
                DoLater(delegate
                {
                    if (this._shrinkCount == shrinkCount)
                    {
                        grdTools.Visibility = Visibility.Collapsed;
                        grdSettings.Visibility = Visibility.Collapsed;
                        grdSmallGrabber.Visibility = Visibility.Visible;
                        grdFtc_Nubby.Opacity = 1.0;
                        leftWingCap1.Visibility = Visibility.Collapsed;
                        leftWingCap2.Visibility = Visibility.Visible;
                        rightWingCap1.Visibility = Visibility.Collapsed;
                        rightWingCap2.Visibility = Visibility.Visible;
                        endCap1b.Visibility = Visibility.Collapsed;
                        endCap1c.Visibility = Visibility.Collapsed;
                        grdQuestionMark.Visibility = Visibility.Collapsed;

                    }
                }, aTime);
            }
            else
            {
                wingWidthBegin = wingsCollapsedWidth;
                wingWidthEnd = _widthOfWings;

                wingOpacityBegin = 0.5;
                wingOpacityEnd = 1.0;
                flashAndSpaceBegin = 50;
                flashAndSpaceEnd = 270;
                grdFtc_Nubby.Opacity = 0.0;
                grdTools.Visibility = Visibility.Visible;
                grdSettings.Visibility = Visibility.Visible;
                grdSmallGrabber.Visibility = Visibility.Collapsed;
                DoLater(delegate
                {
                    if (this._shrinkCount == shrinkCount)
                    {
                        grdFtc_Large.Opacity = 1.0;
                        leftWingCap1.Visibility = Visibility.Visible;
                        leftWingCap2.Visibility = Visibility.Collapsed;
                        rightWingCap1.Visibility = Visibility.Visible;
                        rightWingCap2.Visibility = Visibility.Collapsed;
                        endCap1b.Visibility = Visibility.Visible;
                        endCap1c.Visibility = Visibility.Visible;
                        grdQuestionMark.Visibility = Visibility.Visible;

                    }
                }, aTime);
            }
            AnimateOneThing(wingLeft, FrameworkElement.WidthProperty, wingWidthBegin, wingWidthEnd, aTime);
            AnimateOneThing(wingRight, FrameworkElement.WidthProperty, wingWidthBegin, wingWidthEnd, aTime);
            AnimateOneThing(flashDown, FrameworkElement.WidthProperty, flashAndSpaceBegin, flashAndSpaceEnd, aTime);
            AnimateOneThing(SpaceHolder, FrameworkElement.WidthProperty, flashAndSpaceBegin, flashAndSpaceEnd, aTime);
            EventHandler onSizeAnimationCompleted = new EventHandler(SizeAnimationCompleted);
            // The Completed event of this SlideHelperProperty animation is the single point that
            // ends the size animation, through SizeAnimationCompleted.
            AnimateOneThing(Instance, SmallDragonBar.SlideHelperProperty, wingOpacityBegin, wingOpacityEnd, aTime, onSizeAnimationCompleted);

            // see if we need to move the dragonbar left, to fit on the screen
            //
            if (!shrink)
            {
                // when expanding the wings, we may have to move the bar to the left
                // so that it is not offscreen
                double newLeft = this.Left;
                double newTop = this.Top;
                // Only the horizontal move is animated here; AssureOnScreen corrects both
                // coordinates when the size animation completes.
                this.AdjustLocationToStayOnScreen(ref newLeft, ref newTop, SmallDragonBar.LocationAdjustmentType.FullRect);
                if (newLeft != this.Left)
                {
                    AnimateOneThing(Instance, SmallDragonBar.GoLeftRightHelperProperty, this.Left, newLeft, aTime);
                }
            }
        }

        private void AnimateOneThing(UIElement el, DependencyProperty prop, double from, double to, int aTime,
            EventHandler completionEvent = null
            )
        {
            // With HoldEnd the final value stays in force after the animation, and it overrides
            // local assignments to that property until another animation replaces it. A zero
            // duration sets the value at once.
            DoubleAnimation a = new DoubleAnimation();
            a.Duration = new Duration(TimeSpan.FromMilliseconds(aTime));
            a.From = from;
            a.To = to;
            a.FillBehavior = System.Windows.Media.Animation.FillBehavior.HoldEnd;
            if (null != completionEvent)
            {
                a.Completed += completionEvent;
            }
            el.BeginAnimation(prop, a);
        }

        // right after size animation ends, make sure we're onscreen
        //
        public void AssureOnScreen()
        {
            // Only coordinates that differ are assigned, so a window already onscreen is not
            // moved. The check uses the static Instance, not this.
            double left = Left;
            double top = Top;
            Instance.AdjustLocationToStayOnScreen(ref left, ref top, LocationAdjustmentType.FullRect);
            if (Left != left)
            {
                Left = left;
            }
            if (Top != top)
            {
                Top = top;
            }
        }

        private void SizeAnimationCompleted(object sender, EventArgs e)
        {
            // Clearing the flag here is what ends any _waitForSizeAnimation loop.
            this._bSizeAnimationInProgress = false;
            this.AssureOnScreen();

            if (this.IsStickyMessage)
            {
                this.FlashMessage();
            }
        }

        private void HideMessageNow()
        {
            AnimateOneThing(flashLeft, FrameworkElement.OpacityProperty, flashLeft.Opacity, 0.0, 0);
            AnimateOneThing(flashRight, FrameworkElement.OpacityProperty, flashRight.Opacity, 0.0, 0);
            AnimateOneThing(flashDown, FrameworkElement.OpacityProperty, flashDown.Opacity, 0.0, 0);
        }

        private void CancelMessageFadeouts()
        {
            // Bumping a ticket invalidates every DoLater callback that took the old value.
            // Callbacks scheduled after the bump are not affected.
            mDoLaterTickets[(uint)DoLaterTickets.MessageFadeoutTicket]++;
        }

        private void CancelResize()
        {
            mDoLaterTickets[(uint)DoLaterTickets.AutoSizeTicket]++;
        }

        private void CancelTicket(DoLaterTickets ticket)
        {
            // DummyTicket is never bumped here, so untracked DoLater calls cannot be cancelled
            // through this method.
            if (ticket != DoLaterTickets.DummyTicket)
            {
                mDoLaterTickets[(uint)ticket] += 1;
            }
        }

        /// <summary>
        /// run an event later, cancelling any previous 'fade' events.
        /// </summary>
        private void FadeOutLater(FrameworkElement el, int delayInMs, DoLaterTickets ticket, int aTime = 3000)
        {
            // Scheduled with the given ticket, so a later bump of that ticket drops the fade.
            DoLater(delegate
            {
                this.FadeElement(el, false, delayInMs);
            },
            aTime,
            ticket);
        }


        /// <summary>
        /// A one-shot Background-priority timer on the dispatcher. For example, if the ticket reads
        /// 3 when scheduled and CancelTicket raises it to 4 before the tick, the tick sees 4 != 3
        /// and skips the call. The timer stops after its first tick whether or not the call ran.
        /// </summary>
        private static void DoLater(
            Action functionToCall, int delayInMs, DoLaterTickets ticketIndex = DoLaterTickets.DummyTicket)
        {
            DispatcherTimer timer = new DispatcherTimer(DispatcherPriority.Background);
            timer.Interval = TimeSpan.FromMilliseconds(delayInMs);

            uint myTicket = mDoLaterTickets[(uint)ticketIndex];
            timer.Tick += (object s, EventArgs args) =>
            {
                uint currentTicket = mDoLaterTickets[(uint)ticketIndex];
                if (currentTicket == myTicket)
                {
                    functionToCall();
                }

                //this shouldn't be necessary, but doing it,
                //wmf leaks the timer. not sure why.
                timer.Stop();
            };
            timer.Start();
        }

        private void SmallDragonBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DataContext is expected to be the SmallDragonBarModel.
            SmallDragonBarModel model = this.DataContext as SmallDragonBarModel;
            model.RestoreForegroundDialog();
        }

        private void LogDebug(string sMsg)
        {
        }


        private void MicIconName_Click(object sender, RoutedEventArgs e)
        {
            if (this._vm.mSdk.MicState == DgnMicStateConstants.xmicEnabled)
            {
                // The high bit 0x8000 of GetAsyncKeyState means Ctrl is down, so only a Ctrl+click
                // on an enabled mic shrinks the bar and queues the hint balloon.
                int retValue = GetAsyncKeyState(VK_CONTROL);

                if ((retValue & 0x8000) != 0)
                {
                    SetNubby(true);
                    _expandedDragonbarDueToTouch = false;
                    this._waitForSizeAnimation();
                    this.ShowGotItBalloonLater(0);
                }
            }
        }

        /// <summary>
        /// Runs on any thread; the balloon is scheduled on the UI thread, still behind the 500 ms
        /// delay of ShowGotItBalloonLater.
        /// </summary>
        public void ShowGotItBalloon_ThreadSafe(int reserved)
        {
            this.Dispatcher.BeginInvoke(new Action<int>(ShowGotItBalloonLater), reserved);
        }

        private void _waitForSizeAnimation(int delay = 50)
        {
            // On the UI thread, a Background-priority Invoke makes the dispatcher first run
            // higher-priority queued work, including the animation whose Completed handler clears
            // the flag. Each pass sleeps for delay ms.
            while (this._bSizeAnimationInProgress)
            {
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Background,
                    new ThreadStart(delegate
                    {
                        System.Threading.Thread.Sleep(delay);
                    }));
            }
        }

        private void ShowGotItBalloonLater(int reserved)
        {
            // The pending request is cancelled before a new one is queued, so repeated calls
            // collapse into a single balloon 500 ms after the last call.
            this.CancelTicket(DoLaterTickets.GotItBalloonTicket);

            DoLater(delegate
            {
                ShowGotItBalloonNow(true);
            },
            500,
            DoLaterTickets.GotItBalloonTicket);

        }

        private void ShowGotItBalloonNow(bool bshow)
        {
            if (bshow)
            {
                // A balloon already showing is never duplicated. While the bar is hidden, the
                // request is re-queued every 500 ms until the bar becomes visible.
                if (GotItVisFlag) return;
                if (null != this._mGotItWnd) return;

                if (!this.IsVisible)
                {
                    this.ShowGotItBalloonLater(0);
                    return;
                }

                this._mGotItWnd = new GotITWnd();
                this._mGotItWnd.Closed += new EventHandler(_mGotItWnd_Closed);

                // The override bit is set before the bar expands; OnTipWindowClosed and
                // _mGotItWnd_Closed clear it again.
                this._autoCollapseOverride |= AutoCollapseOverride_GotItBalloon;

                this.CancelResize();
                // The bar is expanded and the size animation awaited first, so the mic position
                // read next is the expanded one. The balloon is then offset 26 left and 63 below
                // that point.
                this.SetNubby(false);
                this._expandedDragonbarDueToTouch = false;
                this._waitForSizeAnimation();
                location = GetMicControlPosition(MicIconName);

                this._mGotItWnd.Left = location.X - 26;
                this._mGotItWnd.Top = location.Y + 63;
                this._mGotItWnd.Owner = this;

                this._mGotItWnd.txtHeading.Text = ResourceHelper.GetString("GotIt_Heading", true);
                this._mGotItWnd.btnGotIt.Content = ResourceHelper.GetString("GotIt_Button", true);
                this._mGotItWnd.txbMessage.Text =  ResourceHelper.GetString("GotIt_MicHint", true);

                // The flag is set before UpdateTopMenus so every top menu is disabled while the
                // balloon shows.
                this.GotItVisFlag = true;
                this.UpdateTopMenus();
                this._mGotItWnd.Show();
            }
            else
            {
                this._mGotItWnd.Close();
            }
        }

        private void _mGotItWnd_Closed(object sender, EventArgs e)
        {
            const uint AutoCollapseOverride_GotItBalloon = 0x00000020;
            // Undoes what ShowGotItBalloonNow set up, in the same form as OnTipWindowClosed, and
            // re-enables the menus.
            this._autoCollapseOverride &= ~AutoCollapseOverride_GotItBalloon;
            this.GotItVisFlag = false;
            this.UpdateTopMenus();
            this._mGotItWnd = null;

            // Tip 8 is a special case, associated with the GotIt Bubble
            // so we close it here.
            //
            if (this.m_nTipId == (uint)ContextHelpStrings.TipID.ShowSpeechOptionsTip)
            {
                // State 2 is the same close code that _mTipWnd_Closed reports.
                this._vm.NotifyTipState(this.m_nTipId, 2);
                this.m_nTipId = 0;
            }
        }

        #region Accessibility Mode Properties

        public string VCI_ClickString
        {
            get
            {
                // Looked up on every read, so it follows the current ResourceHelper.Culture.
                return ResourceHelper.GetString("vciClick", true);
            }
        }

        private int GetVoiceCommandID(FrameworkElement item)
        {
            // Registers the item as a side effect if its name is new, so the ID is always a valid
            // index into mVCTList.
            MenuRules rules = this.GetMenuRules(item);
            return rules.ID;
        }


        /// <summary>
        /// Helper routine to find the hashtable entry for vct items.
        /// Will create the entry, or create new on in the list, depending
        /// on what's needed.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private MenuRules GetMenuRules(FrameworkElement item)
        {
            MenuRules rules;
            // Rules are keyed by item.Name, so items with the same name share one entry. A new
            // name gets the next list index: with 5 entries it gets ID 5. A negative ID is treated
            // as unregistered and replaced by a newly appended index.
            if (!mMenuRulesDictionary.TryGetValue(item.Name, out rules))
            {
                rules = new MenuRules();
                rules.ID = this.mVCTList.Count;
                this.mVCTList.Add(item);
                mMenuRulesDictionary[item.Name] = rules;
            } else if (rules.ID < 0)
            {
                rules.ID = this.mVCTList.Count;
                this.mVCTList.Add(item);
            }
            return rules;
        }

        /// <summary>
        /// Resolve the ambiguity between the 2 Dragonbar menus (for normal, and accessibility mode)
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        private MenuItem GetMenuItem(int i)
        {
            // The normal and accessibility DragonBar items stand in for each other: whichever one
            // is requested, the open state of mi_Settings_DragonBar's submenu decides which is
            // returned. Entries that are not MenuItems return null.
            Object o = this.mVCTList[i];
            if (o is MenuItem)
            {
                MenuItem mi = o as MenuItem;
                if (mi != null)
                {
                    if (mi == this.mi_DB_ModernSmall)
                    {
                        // Accessibility mode
                        if (!this.mi_Settings_DragonBar.IsSubmenuOpen)
                        {
                            return this.mi_Settings_DragonBar;
                        }
                    }
                    else if (mi == this.mi_Settings_DragonBar)
                    {
                        // Normal mode
                        if (this.mi_Settings_DragonBar.IsSubmenuOpen)
                        {
                            return this.mi_DB_ModernSmall;
                        }
                    }
                    return (MenuItem)o;
                }
            }
            return null;
        }

        public object GetVCTObjectByName(string name)
        {
            try
            {
                // A missing name or an index out of range throws inside the try, and the result is
                // null.
                return mVCTList[mMenuRulesDictionary[name].ID];
            }
            catch (Exception)
            {
            }
            return null;
        }
        #endregion //Accessibility Mode methods

    }
}
