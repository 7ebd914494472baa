/*
 * Runs the WPF side of the compact bar: it builds the microphone tooltip from SDK state, expands
 * and collapses the bar, keeps it on a monitor and places the context-help panel. Collapse
 * decisions flow from window messages (through the WndProc hook) and from mouse, touch and stylus
 * events into AutoCollapseHelper, often through the delayed AutoSizeLater, and end in SetNubby.
 * Any set bit in _autoCollapseOverride (grabber, touch, running state, context help) blocks them.
 * Positions are clamped by converting between WPF units and device pixels, finding the monitor
 * under an object's center and shifting a point or rectangle inside it. Each _ThreadSafe method
 * queues its worker on the window's Dispatcher; until Loaded runs, positions are only stored and
 * collapse settings are not applied.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using SDKWrapper;
using System.Windows.Automation.Peers; // for AutomationPeer
using System.Windows.Automation.Provider; // for IInvokeProvider
using System.Windows.Automation; // for AutomationElement

using System.Runtime.InteropServices;
using System.Windows.Threading;
using System.Windows.Interop;
using SDKWrapper.Design;
using System.Windows.Media.Animation;
using DragonbarBroker;
using DragonbarUtils;
using System.Management;
using System.Xml.Serialization;
using DragonbarUtils.Serialization;
using Interop.DNSSDK;

namespace dragonbar
{
    /// <summary>
    /// Interaction logic for SmallDragonBar.xaml
    /// </summary>
    public partial class SmallDragonBar
    {
        // The Mic menu button tooltip differs according to state.
        private void onMicToolTip(object sender, RoutedEventArgs e)
        {
            // When the mic is off and no user is loaded, the state is rewritten to disabled, so
            // the switch below takes the disabled branch and its flag test instead of the off
            // text.
            bool userLoaded = _vm.mSdk.IsUserLoaded;
            DgnMicStateConstants micState = _vm.mSdk.MicState;
            if (micState == DgnMicStateConstants.dgnmicOff && !userLoaded)
            {
                micState = DgnMicStateConstants.dgnmicDisabled;
            }

            // If a user is loaded but the cached dictation source name is blank, the name is
            // fetched directly for this tooltip, and a refresh of the cached name is requested as
            // well.
            string dictationSource = _vm.mSdk.DictationSourceName;
            if (userLoaded && string.IsNullOrWhiteSpace(dictationSource))
            {
                dictationSource = _vm.mSdk.getDictationSourceName();
                _vm.mSdk.RefreshDictationSourceName();
            }

            string stateText;
            switch (micState)
            {
                case DgnMicStateConstants.dgnmicOff:
                    stateText = _ttMicOff;
                    break;
                case DgnMicStateConstants.dgnmicOn:
                    stateText = _ttMicOn;
                    break;
                case DgnMicStateConstants.dgnmicSleeping:
                    stateText = _ttMicSleep;
                    break;
                case DgnMicStateConstants.dgnmicDisabled:
                    // The disabled text has a variant chosen by two bits of mStateFlags: the first
                    // must be set and the second clear. Any other combination gives the plain
                    // disabled text.
                    if ((mStateFlags & 0x40000000u) != 0 && (mStateFlags & 0x400u) == 0)
                        stateText = _ttMicDisabledNMSLogOff;
                    else
                        stateText = _ttMicDisabled;
                    break;
                default:
                    stateText = _ttMicDisabled;
                    break;
            }

            // Falls back to the cached property, which the refresh call above may have filled when
            // the direct lookup returned blank.
            if (string.IsNullOrWhiteSpace(dictationSource))
            {
                dictationSource = _vm.mSdk.DictationSourceName;
            }

            string tipText;
            // Example: with a user loaded and a source name "X", the tip is "X", a line break,
            // then the state text; without a user or a name it is the state text alone.
            if (userLoaded && !string.IsNullOrWhiteSpace(dictationSource))
                tipText = dictationSource + "\n" + stateText;
            else
                tipText = stateText;

            // No text could be built, so the existing tooltip is left untouched.
            if (string.IsNullOrWhiteSpace(tipText))
                return;

            // The handler may be raised by the button itself or by its ToolTip. Exact type checks
            // are used, so subclasses of Button or ToolTip match neither branch.
            if (sender.GetType() == typeof(Button))
            {
                Button button = (Button)sender;
                button.ToolTip = tipText;
                return;
            }

            if (sender.GetType() == typeof(ToolTip))
            {
                ToolTip toolTip = (ToolTip)sender;
                // The text is written to the button that owns the tooltip, reached through the
                // parent Popup's placement target. The casts throw if the parent is not a Popup or
                // the target is not a Button.
                var popup = (System.Windows.Controls.Primitives.Popup)toolTip.Parent;
                Button target = (Button)popup.PlacementTarget;
                target.ToolTip = tipText;
            }
        }

        public void Init()
        {
            // Registers voice command targets for the two buttons, then fills mTopMenus with the
            // three top menus; the loop below walks that list to hook each menu.
            InitButtonVoiceCommand("LearnMore");
            InitButtonVoiceCommand("GotIt");

            
            mTopMenus.Add(mi_Tools);
            mTopMenus.Add(mi_Settings);
            mTopMenus.Add(mi_Help);
            LocalizeAllMenusAndTitle();

            for (int i = 0; i < mTopMenus.Count; i++)
            {
                RegisterTopLevelMenuEvents(mTopMenus[i]);
            }
        }

        /// <summary>
        /// Override the regular control events
        /// </summary>
        /// <param name="sName"></param>
        /// <returns></returns>
        int InitButtonVoiceCommand(string sName)
        {
            // The ID returned by AddVoiceCommandTarget is stored on the target itself before it is
            // returned.
            var vct = new VCT_Button(sName);
            vct.ID = AddVoiceCommandTarget(vct, sName);

            return vct.ID;
        }

        void RegisterTopLevelMenuEvents(MenuItem item)
        {
            item.PreviewKeyDown += new KeyEventHandler(MenuItem_PreviewKeyDown);

            // Submenu handling.
            //
            // NOTES
            //
            // The submenu is a tree-like structure of menu items, submenu items, and separators.  None of the
            // related MenuItem, MenuItemAutomationPeer, or MenuAutomationPeer implement IInvokeProvider.  Use
            // the event model (e.g., key events, mouse events, etc.) to work with submenus.
            //
            // item.SubMenuClosed -- Fired for-each(sub-menu in submenu) once a submenu is closed.
            // item.SubMenuOpened -- Fired once when the submenu opens.
            // 
            item.SubmenuOpened += new RoutedEventHandler(MenuItem_SubmenuOpened);
            item.SubmenuClosed += new RoutedEventHandler(MenuItem_SubmenuClosed);
        }

        #region "Navigation Helpers"

        public SmallDragonBarModel _vm
        {
            get
            {
                // Resolves the view model from DataContext on first read and caches it, so later
                // DataContext changes are not seen unless the setter is used. If DataContext is
                // not a SmallDragonBarModel, the result stays null and each read tries the cast
                // again.
                if (_vm_ == null)
                {
                    _vm_ = DataContext as SmallDragonBarModel;
                }

                return _vm_;
            }

            set
            {
                if (value != _vm_)
                {
                    _vm_ = value;
                }
            }
        }

        #endregion

        private bool WingsAreIn
        {
            get
            {
                // The expanded or collapsed state lives only in _wingsAreIn; WingsAreOut is its
                // exact negation. SetNubby compares the requested shrink against this value.
                return _wingsAreIn;
            }
        }

        private bool WingsAreOut
        {
            get
            {
                return !_wingsAreIn;
            }
        }

        public void UpdateVisibility_ThreadSafe(Visibility vis, bool bForceActive)
        {
            // BeginInvoke queues the change on the UI thread and returns at once, so this can be
            // called from any thread but the change is not applied yet on return.
            object[] args = { vis, bForceActive };
            Dispatcher.BeginInvoke(new Action<Visibility, bool>(UpdateVisibilityS), args);
        }

        /// <summary>
        /// Helper... not to be called directly.  Changes visibility of the dragonbar.
        /// bForceActive resizes to full size, and gives focus to the view.
        /// </summary>
        /// <param name="vis"></param>
        /// <param name="bForceActive"></param>
        private void UpdateVisibilityS(Visibility vis, bool bForceActive)
        {
            // While the screen is locked, only hide requests go through; any other request is
            // stored in _prevState instead of being applied.
            if (!_bScreenLocked || vis == Visibility.Hidden)
            {
                if (vis != this.Visibility)
                {
                    // On a loaded window, a visibility change first re-clamps the position with
                    // the full rectangle so the bar appears on a monitor.
                    if (IsLoaded)
                    {
                        UpdatePosition(Left, Top, LocationAdjustmentType.FullRect);
                    }

                    this.Visibility = vis;

                    // Showing clears mRestoreGotIt. Hiding sets it when the GotIt flag is set, and
                    // leaves it as it was when the flag is clear.
                    if (vis == Visibility.Visible)
                    {
                        mRestoreGotIt = false;
                    }
                    else if (GotItVisFlag)
                    {
                        mRestoreGotIt = true;
                    }
                }

                // Runs even when visibility did not change: activates the window, expands the bar,
                // clears the touch-expansion marker and moves keyboard focus to the Tools menu.
                if (bForceActive)
                {
                    Activate();
                    SetNubby(false);
                    _expandedDragonbarDueToTouch = false;
                    mi_Tools.Focus();
                }
            }
            else
            {
                // Remember the requested state while the screen is locked
                _prevState = vis;
            }
        }

        private void OnReallyActivated(bool byClick)
        {
            // Called from WndProc on WM_ACTIVATE. It acts only when the window is loaded and
            // really in the foreground. Keyboard activation first asks the view model to restore
            // the foreground dialog. A drag or any override bit stops the expansion, and with a
            // modal dialog up the expansion is queued after _FadeInTime instead of done now.
            LogDebug("SmallDragonBar_Activated");
            if (!IsLoaded)
                return;

            if (!IsReallyActive)
                return;

            if (!byClick)
            {
                _vm.RestoreForegroundDialog();
            }

            if (_doingDrag || _autoCollapseOverride != 0)
                return;

            if (IsModalDialogUp)
            {
                AutoSizeLater(false, _FadeInTime);
                return;
            }

            AutoCollapseHelper(false);
        }

        private void OnReallyDeactivated()
        {
            // Runs on WA_INACTIVE. A collapse is queued after 10 ms only when auto-collapse is on,
            // the window is no longer foreground, no drag is running and no override bit is set.
            if (!IsLoaded)
                return;

            if (IsReallyActive)
                return;

            if (!_autoCollapseMode || _doingDrag || _autoCollapseOverride != 0)
                return;

            AutoSizeLater(true, 10);
        }

        public bool IsReallyActive
        {
            get
            {
                // Compares the native foreground window with the handle captured in
                // SmallDragonBar_Loaded.
                IntPtr hwndForeground = SDKWrapper.Utils.GetForegroundWindow();
                return mHwnd == hwndForeground;
            }
        }

        public bool IsModalDialogUp
        {
            get
            {
                // Reports a modal dialog whenever the 0x8 flag is clear, so a flags value of 0
                // also counts as a dialog being up.
                return 0 == (mStateFlags & 8u);
            }
        }

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            // Entering over the leftmost 15 units of leftWingCap1 does not expand the bar; any
            // other entry tries to expand it.
            if (Mouse.GetPosition(leftWingCap1).X < 15)
                return;

            AutoCollapseHelper(false);
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving with the mouse queues a collapse after _shrinkDelayMS only when another
            // window is foreground; an active bar stays expanded.
            if (!IsReallyActive)
            {
                AutoSizeLater(true, _shrinkDelayMS);
            }
        }

        private void OnTouchEnter(object sender, TouchEventArgs e)
        {
            // Touch and stylus contact set the touch override bit. It blocks AutoCollapseHelper
            // until contact ends or the next WM_ACTIVATE clears it.
            _autoCollapseOverride |= AutoCollapseOverride_Touch;
        }
        private void OnTouchLeave(object sender, TouchEventArgs e)
        {
            // Clears only the touch bit; any other override bits stay set.
            _autoCollapseOverride &= ~AutoCollapseOverride_Touch;
        }
        private void OnStylusEnter(object sender, StylusEventArgs e)
        {
            _autoCollapseOverride |= AutoCollapseOverride_Touch;
        }
        private void OnStylusLeave(object sender, StylusEventArgs e)
        {
            _autoCollapseOverride &= ~AutoCollapseOverride_Touch;
        }

        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Drops any pending resize and expands the bar. Marking the event handled stops WPF
            // from opening the default context menu.
            CancelResize();
            SetNubby(false);
            _expandedDragonbarDueToTouch = false;
            e.Handled = true;
        }

        private void OnMouseEnterSmallGrabber(object sender, MouseEventArgs e)
        {
            // Over the small grabber, bit 1 of the override blocks auto-collapse and any queued
            // resize is dropped.
            CancelResize();
            _autoCollapseOverride |= 1;
        }

        private void OnMouseLeaveSmallGrabber(object sender, MouseEventArgs e)
        {
            // The earlier value is read first, so an expand is queued only if this grabber had set
            // bit 1. The expand waits half of _shrinkDelayMS and still does nothing if another
            // override bit is set when it fires.
            uint prev = _autoCollapseOverride;
            CancelResize();
            _autoCollapseOverride &= ~1u;
            if ((prev & 1) != 0)
            {
                AutoSizeLater(false, _shrinkDelayMS / 2);
            }

        }

        private void AutoCollapseHelper(bool shrink)
        {
            // Central auto-collapse decision. Any pending resize is cancelled first, and nothing
            // happens while an override bit is set or auto-collapse mode is off. Shrinking needs
            // the bar to be inactive and either not under the mouse or expanded only by touch.
            // Expanding needs the mouse over the bar or the bar active. The touch marker is
            // cleared on every expand attempt, even if the bar stays collapsed.
            CancelResize();
            if (_autoCollapseOverride != 0)
                return;

            if (shrink)
            {
                if (!_autoCollapseMode)
                    return;
                if ((!IsMouseOver || _expandedDragonbarDueToTouch) && !IsReallyActive)
                {
                    _expandedDragonbarDueToTouch = false;
                    SetNubby(true);
                }
            }
            else
            {
                if (!_autoCollapseMode)
                    return;

                if (IsMouseOver || IsReallyActive)
                {
                    SetNubby(false);
                }

                _expandedDragonbarDueToTouch = false;
            }
        }


        private void SetNubby(bool shrink)
        {
            // Ignored during a drag. ToggleShrink runs only when the requested state differs from
            // WingsAreIn, so repeated calls with the same value change nothing.
            if (_doingDrag)
                return;

            // See if we are already in the desired mode.
            if (shrink == WingsAreIn)
                return;

            bool reallyActiveForDebug = IsReallyActive;

            ToggleShrink();
        }

        private void AutoSizeLater(bool shrink, int delay)
        {
            // The request is queued under AutoSizeTicket after CancelResize. AutoCollapseHelper
            // decides when the delay ends, using the mouse, activation and override state at that
            // moment.
            CancelResize();
            DoLater(() =>
                        {
                            AutoCollapseHelper(shrink);
                        }, delay, DoLaterTickets.AutoSizeTicket);
        }


        // Routed to (sender), the SmallDragonBar Window,
        // and handled in SmallDragonBar.xaml.cs
        private void AutoCollapseCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // sender is expected to be this window. The toggled mode is copied into the menu check
            // mark and saved through the view model, but the bar is not resized here.
            SmallDragonBar mWindow = sender as SmallDragonBar;

            // toggle
            mWindow._autoCollapseMode = !mWindow._autoCollapseMode;
            mWindow.mi_DB_AutoCollapse.IsChecked = mWindow._autoCollapseMode;
            _vm.saveAutoCollapse(mWindow._autoCollapseMode);
        }

        // Routed to (sender), the commandtarget window
        private void AutoCollapseCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            // always enabled, but it would be easy to
            // toggle a variable when the target goes away
        }

        // MenuItem
        private void OnAutoCollapseModeMenuClick(object sender, RoutedEventArgs e)
        {
            MenuItem item = sender as MenuItem;
            // The menu item's check state becomes the new mode and is saved; the bar's current
            // size is not changed here.
            _autoCollapseMode = item.IsChecked;
            
            _vm.saveAutoCollapse(_autoCollapseMode);
        }

        void OnDeadmanTimer_Tick(object sender, EventArgs e)
        {
            // Only with _debugShowFocus set: each tick paints the left wing tan while WPF reports
            // the window active, and with the BasicBlackKey brush otherwise.
            if (_debugShowFocus)
            {
                var focusedO = IsKeyboardFocusWithin;
                var focusControl = IsFocused;
                var tmp = (SolidColorBrush)Brushes.Black;
                if (IsActive)
                {
                    tmp = Brushes.Tan;
                }
                else
                {
                    tmp = ((SolidColorBrush)FindResource("BasicBlackKey"));
                }
                wingLeft.Background = tmp;
            }
        }
        #region positioning

        // this calls through a dispatcher
        public void UpdatePosition_ThreadSafe(double X, double Y, LocationAdjustmentType adjustmentType = LocationAdjustmentType.Default)
        {
            // Queues UpdatePosition on the UI thread. Callers here get Default, which clamps only
            // the center point, whereas a direct UpdatePosition call defaults to FullRect.
            object[] args = { X, Y, adjustmentType };
            Dispatcher.BeginInvoke(new Action<double, double, LocationAdjustmentType>(UpdatePosition), args);
        }

        private void UpdatePosition(double X, double Y, LocationAdjustmentType adjustmentType = LocationAdjustmentType.FullRect)
        {
            // NaN in either coordinate drops the request. Before load, the values are only stored
            // in _posX/_posY, and SmallDragonBar_Loaded applies them.
            if (double.IsNaN(Y)) // Top
                return;

            if (double.IsNaN(X)) // Left
                return;

            if (!IsLoaded)
            {
                _posX = X;
                _posY = Y;
                return;
            }

            try
            {
                AdjustLocationToStayOnScreen(ref X, ref Y, adjustmentType);
            }
            catch (Exception)
            {
                // something didn't work; keep the requested position
            }

            Top = Y;
            Left = X;
        }

        public Size GetAppSize()
        { // in WPF device independent pixels
            // Prefers the rendered size. Before layout, when either actual dimension is 0, it
            // falls back to the declared Width and Height, which may be NaN if they were never
            // set.
            if (ActualWidth != 0 && ActualHeight != 0)
                return new Size(ActualWidth, ActualHeight);
            return new Size(Width, Height);
        }

        private void AdjustLocationToStayOnScreen(ref double X, ref double Y, LocationAdjustmentType adjustmentType)
        {
            // Finds the monitor under the window's center, snaps Y to that monitor's top, then
            // clamps by adjustmentType. Example for FullRect: a 400-wide bar at X=1700 on a
            // monitor spanning 0..1920 has its right edge pulled to 1919 and moves to X=1519.
            var rect = new Rect(new Point(X, Y), GetAppSize());

            var workingArea = GetScreenWorkingArea(X, Y, rect.Width, rect.Height);

            // Vertical location snaps to the top of the working area, no matter what.
            Y = workingArea.Top;

            // Re-position left/top inside working area.
            Point centerPt = new Point(X + rect.Width / 2, Y + rect.Height / 2);
            switch (adjustmentType)
            {
                // Keeps only the window's center inside the monitor, so up to half the bar can
                // hang off an edge.
                case SmallDragonBar.LocationAdjustmentType.Default:
                case SmallDragonBar.LocationAdjustmentType.CenterPoint:
                    {
                        Point adjCenter;
                        if (GetAdjustedPoint(workingArea, centerPt, out adjCenter))
                        {
                            X = adjCenter.X - rect.Width / 2;
                            Y = adjCenter.Y - rect.Height / 2;
                        }
                    }
                    break;

                case SmallDragonBar.LocationAdjustmentType.FullRect:
                    {
                        Rect adjRect;
                        if (GetAdjustedRect(workingArea, rect, out adjRect))
                        {
                            X = adjRect.Left;
                            Y = adjRect.Top;
                        }
                    }
                    break;

                case SmallDragonBar.LocationAdjustmentType.NubbieRect:
                    {
                        // Clamps only the middle part between the wings (the rectangle narrowed by
                        // _widthOfWings on each side), then adds the wing width back, so the wings
                        // may extend past an edge.
                        var rcInputNubbie = new Rect(new Point(X + _widthOfWings, Y),
                                                     new Size(rect.Width - 2 * _widthOfWings, rect.Height));
                        Rect rcOutputNubbie;
                        if (GetAdjustedRect(workingArea, rcInputNubbie, out rcOutputNubbie))
                        {
                            X = rcOutputNubbie.Left - _widthOfWings;
                            Y = rcOutputNubbie.Top;
                        }
                    }
                    break;
            }
        }

        //
        // Get this SmallDragonBar's monitor.  The primary monitor
        // may not always be the monitor the SmallDragonBar
        // is on.  While dragging, the window is temporarily
        // on a different monitor, but there's no point re-calcing
        // this as we're dragging because we know the taskbar 
        // isn't going to move to the left anyways.
        // 
        public Rect GetScreenWorkingArea()
        {
            return GetScreenWorkingArea(Left, Top); // assume view is not dragging
        }

        /// <summary>
        /// Get the working area of the screen given the upper left hand corner
        /// of an object at coordinates X and Y (in WPF Units), using this
        /// window's size measured in WPF units
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <returns></returns>
        public Rect GetScreenWorkingArea(double X, double Y)
        {
            // Same fallback as GetAppSize, but chosen per dimension: a non-zero actual width is
            // used even when the actual height is still 0.
            double width = ActualWidth != 0 ? ActualWidth : Width;
            double height = ActualHeight != 0 ? ActualHeight : Height;
            return GetScreenWorkingArea(X, Y, width, height);
        }


        /// <summary>
        /// Get the working area of the screen given the upper left hand corner
        /// of an object at coordinates X and Y (in WPF units), and knowing
        /// W (width) and H (height) of the object measured in WPF units
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <param name="W"></param>
        /// <param name="H"></param>
        /// <returns></returns>
        static public Rect GetScreenWorkingArea(double X, double Y, double W, double H)
        {
            // The monitor is picked by the object's center, converted to device pixels;
            // Screen.FromPoint returns the nearest screen when the point lies on none. The result
            // is that monitor's working area, taskbar area excluded, converted back to WPF units.
            var pt = new Point(X + W / 2, Y + H / 2);
            var ptpix = WpfToRealPixels(pt);
            var screen = System.Windows.Forms.Screen.FromPoint(ptpix);
            return RealPixelsToWpf(screen.WorkingArea);
        }

        /// <summary>
        /// Get the bounds rectangle in WPF coordinates that covers all
        /// screens concatenated together.  This is the rectangle
        /// that we can allow Dragonbar to be located in
        /// </summary>
        /// <returns></returns>
        static public Rect GetDesktopBounds()
        {
            // The seed starts at int.MaxValue, so the first union takes its left and top from the
            // first screen.
            var allBounds = new System.Drawing.Rectangle(int.MaxValue, int.MaxValue, int.MinValue, int.MinValue);
            foreach (var scr in System.Windows.Forms.Screen.AllScreens)
            {
                allBounds = System.Drawing.Rectangle.Union(allBounds, scr.Bounds);
            }
            return RealPixelsToWpf(allBounds);
        }


        /// <summary>
        /// Helper that calculates how to adjust a point given a working rectangle
        /// </summary>
        /// <param name="workingArea"></param>
        /// <param name="ptInput"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        static public bool GetAdjustedPoint(Rect workingArea, Point ptInput, out Point pt)
        {
            // Clamps each axis on its own. Values below the left or top edge go to the edge
            // itself, values beyond right or bottom go one unit inside it, and a value exactly on
            // Right or Bottom is kept. Example: in an area spanning 0..1920, X=2000 becomes 1919
            // and X=-5 becomes 0. Returns true only when a coordinate moved.
            pt = new Point(ptInput.X, ptInput.Y);

            // Horizontal
            if (pt.X < workingArea.Left)
            {
                pt.X = workingArea.Left;
            }
            else if (pt.X > workingArea.Right)
            {
                pt.X = workingArea.Right - 1;
            }

            // Vertical
            if (pt.Y < workingArea.Top)
            {
                pt.Y = workingArea.Top;
            }
            else if (pt.Y > workingArea.Bottom)
            {
                pt.Y = workingArea.Bottom - 1;
            }

            return (pt != ptInput);
        }

        /// <summary>
        /// The window is placed to maximize its presence in the 
        /// working area.  We can inch it a little bit towards the
        /// upper left corner (in case of screen rez changes and such)
        /// 
        /// </summary>
        /// <param name="workingArea"></param>
        /// <param name="rcInput"></param>
        /// <param name="rcOut"></param>
        /// <returns></returns>
        bool GetAdjustedRect(Rect workingArea, Rect rcInput, out Rect rcOut)
        {
            // The bottom-right corner is clamped first and the rectangle shifted by the same
            // amount, then the top-left. Because the top-left goes second, an oversized rectangle
            // ends aligned to the left or top edge. Example: 300 wide at X=0 in an area spanning
            // 0..200: the right edge 300 becomes 199, shifting the left edge to -101, then the
            // left edge is clamped back to 0.
            bool bChanged = false;

            // This accounts for the following items, in order:
            // Moving the window "onto" the screen if the window does not fit
            // onto the screen (it gets moved to the left)
            // To compensate for the screen resolution changing (this algorithm gets rerun to work
            // around this)
            rcOut = new Rect(rcInput.TopLeft, rcInput.BottomRight);
            Point ptOut;
            if (GetAdjustedPoint(workingArea, rcOut.BottomRight, out ptOut))
            {
                rcOut.Offset(ptOut.X - rcOut.Right, ptOut.Y - rcOut.Bottom);
                bChanged = true;
            }

            if (GetAdjustedPoint(workingArea, rcOut.TopLeft, out ptOut))
            {
                rcOut.Offset(ptOut.X - rcOut.Left, ptOut.Y - rcOut.Top);
                bChanged = true;
            }
            return bChanged;
        }

        public void SaveWindowPosition_ThreadSafe()
        {
            // Queues SaveWindowPosition on the UI thread; the view model does the actual save.
            Dispatcher.BeginInvoke(new Action(SaveWindowPosition), new Object[] { });
        }

        public void SaveWindowPosition()
        {
            _vm.saveWindowPosition();
        }

        private Point GetMicControlPosition(Control myControl)
        {
            // get the position of the control relative to its parent window            
            var posCtrl = myControl.PointToScreen(new Point(0, 0));
            // PointToScreen gives device pixels, and TransformFromDevice converts them back to WPF
            // units with the DPI of the control's own presentation source. PointToScreen throws if
            // the control is not connected to a presentation source.
            var source = PresentationSource.FromVisual(myControl);

            return source.CompositionTarget.TransformFromDevice.Transform(posCtrl);

        }

        /// <summary>
        /// Get the position of an arbitrary UI element relative to its parent window
        /// </summary>
        /// <param name="myElement"></param>
        /// <returns></returns>
        public Point GetScreenPosition(Visual myElement)
        {
            // get the position of the control relative to its parent window            
            var posCtrl = myElement.PointToScreen(new Point(0, 0));
            // Same conversion as GetMicControlPosition, for any Visual.
            var source = PresentationSource.FromVisual(myElement);

            return source.CompositionTarget.TransformFromDevice.Transform(posCtrl);
        }

        #endregion

        private void winSmallDragonBar_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void SmallDragonBar_Loaded(object sender, RoutedEventArgs e)
        {
            // Order matters: the hook is registered and mHwnd captured before ApplyCollapseMode,
            // which reads IsReallyActive and so compares against mHwnd. The position stored while
            // unloaded is applied here with full-rectangle clamping.
            const int GWL_STYLE = -16;
            const int WS_SYSMENU = 0x00080000;

            // We want our own translation key here:
            Title = ResourceHelper.GetString("AppTitleSmall", allowFallbackToParentCulture: true);

            RegisterWndProc();

            // Remove the system menu from the window style
            mHwnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            // Clears WS_SYSMENU from the window style, which removes the system menu.
            Int32 val = SDKWrapper.Utils.GetWindowLong(mHwnd, GWL_STYLE);
            SDKWrapper.Utils.SetWindowLong(mHwnd, GWL_STYLE, val & ~WS_SYSMENU);

            // valid positioning?
            UpdatePosition(_posX, _posY, LocationAdjustmentType.FullRect);

            mi_DB_AutoCollapse.IsChecked = _autoCollapseMode;

            // A one-second timer drives OnDeadmanTimer_Tick, which only does something while
            // _debugShowFocus is set.
            _deadmanTimer.Interval = new System.TimeSpan(0, 0, 1); // 1 second
            _deadmanTimer.Tick += OnDeadmanTimer_Tick;
            _deadmanTimer.Start();

            _vm.OnViewLoaded();

            Activate();

            ApplyCollapseMode();

            _AssureHookMgrReady();
        }



        #region IsActive tracking

        private void RegisterWndProc()
        {
            // Hooks this window's message loop so WM_ACTIVATE and WM_MOUSEACTIVATE reach WndProc.
            // FromVisual returns null for a visual not hosted in a window yet.
            HwndSource mainWindowSrc = (HwndSource)HwndSource.FromVisual(this);
            mainWindowSrc.AddHook(new HwndSourceHook(WndProc));
        }

        // Track whether the dragonbar is really active, and note
        // activations that come from touch input
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            const int WM_ACTIVATE = 0x0006;
            const ushort WA_INACTIVE = 0;
            const ushort WA_ACTIVE = 1;
            const ushort WA_CLICKACTIVE = 2;

            switch (msg)
            {
                case WM_ACTIVATE:
                    {
                        // The low word of wParam holds the activation kind; the ushort cast drops
                        // the high word. Every WM_ACTIVATE clears the touch bit only after
                        // dispatch, so OnReallyActivated still sees a touch bit set by
                        // WM_MOUSEACTIVATE and skips the expansion.
                        ushort wa = (ushort)(int)wParam;
                        switch (wa)
                        {
                            case WA_INACTIVE:
                                OnReallyDeactivated();
                                break;
                            case WA_ACTIVE:
                                OnReallyActivated(false);
                                break;
                            case WA_CLICKACTIVE:
                                OnReallyActivated(true);
                                break;
                        }
                        _autoCollapseOverride &= ~AutoCollapseOverride_Touch;
                        break;
                    }

                case WM_MOUSEACTIVATE:
                    {
                        // The high word of lParam is the mouse message that caused the activation.
                        // A match sets the touch override before the WM_ACTIVATE that follows.
                        // handled is never set, so WPF still processes every message.
                        ushort wp = (ushort)(lParam.ToInt32() >> 16);
                        if (wp == 0x0246) // touch events
                        {
                            _autoCollapseOverride |= AutoCollapseOverride_Touch;
                        }
                        break;
                    }

                default:
                    break;
            }
            return IntPtr.Zero;
        }

        #endregion


        /// <summary>
        /// Converts generic "device independent" resolution on the screen (assuming WPF 4.0)
        /// where 1 unit = 1/96 inch into one based on the primary screen in real world unit p
        /// Always rounds to closest pixel
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static Point RealPixelsToWpf(System.Drawing.Point p, bool bRounded = true)
        {
            // Call FromHwnd passing in zero to get the screen instead of a window.
            var dst = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);

            // WPF treats em units (default 12pt font) as R = 96 pixels/inch, L = 12pt/inch
            // for high detail screens, 1 em 
            double x = ((double)p.X) / (double)dst.DpiX * LogicalDPI;
            double y = ((double)p.Y) / (double)dst.DpiX * LogicalDPI;
            dst.Dispose();

            // Convert.ToInt32 rounds halves to even: 2.5 becomes 2 and 3.5 becomes 4.
            if (bRounded)
                return new Point(Convert.ToInt32(x), Convert.ToInt32(y));
            return new Point(x, y);
        }

        /// <summary>
        /// Converts a rectangle in object-relative real-world pixel units
        /// to WPF units 
        /// </summary>
        /// <param name="rcReal"></param>
        /// <returns></returns>
        public static Rect RealPixelsToWpf(System.Drawing.Rectangle rcReal)
        {
            // The two corners are converted separately, so width and height come from the rounded
            // corners rather than from scaling the size.
            var pt1 = RealPixelsToWpf(rcReal.Location, true);
            var pt2 = RealPixelsToWpf(new System.Drawing.Point(rcReal.Right, rcReal.Bottom), true);
            return new Rect(pt1, pt2);
        }
        /// <summary>
        /// Inverse of RealPixelsToWpf: x_px = x_wpf / LogicalDPI * DpiX for both coordinates,
        /// always rounded to whole pixels with Convert.ToInt32.
        /// </summary>
        public static System.Drawing.Point WpfToRealPixels(Point p)
        {
            // Call FromHwnd passing in zero to get the screen instead of a window.

            var dst = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);

            // WPF treats em units (default 12pt font) as R = 96 pixels/inch, L = 12pt/inch
            // for high detail screens
            double x = p.X / LogicalDPI * ((double)dst.DpiX);
            double y = p.Y / LogicalDPI * ((double)dst.DpiX);
            dst.Dispose();

            return new System.Drawing.Point(Convert.ToInt32(x), Convert.ToInt32(y));
        }

        public void UpdateCollapseMode_ThreadSafe(bool nubby, bool autoCollapse)
        {
            object[] parameters = { nubby, autoCollapse };
            // Queues the worker on the UI thread; OnUpdateCollapseMode first refreshes the
            // running-state override bit.
            Dispatcher.BeginInvoke(new Action<bool, bool>(OnUpdateCollapseMode), parameters);
        }

        private void OnUpdateCollapseMode(bool nubby, bool autoCollapse)
        {
            // In the listed result, selecting, question and recording states, override bit 0x8
            // blocks auto-collapse. Any other state clears only that bit.
            switch (_vm.mSdk.RunningState)
            {
                case DgnDragonBarRunningState.DRAGONBAR_STATE_RESULTS:
                case DgnDragonBarRunningState.DRAGONBAR_STATE_SELECTING:
                case DgnDragonBarRunningState.DRAGONBAR_STATE_QUESTION:
                case DgnDragonBarRunningState.DRAGONBAR_STATE_RECORDING:
                case DgnDragonBarRunningState.DRAGONBAR_STATE_RECORDING_SELECTED:
                    _autoCollapseOverride |= 0x8;
                    break;
                default:
                    _autoCollapseOverride &= ~0x8u;
                    break;

            }
            UpdateCollapseMode(nubby, autoCollapse);

        }
        
        /// <summary>
        /// Calls the base window's onchange... has to be called in the main thread.
        /// </summary>
        /// <param name="nubby"></param>
        /// <param name="autoCollapse"></param>
        private void UpdateCollapseMode(bool nubby, bool autoCollapse)
        {
            // Remember the value set from options since we can move between modes.
            _LastSavedNubbyState = nubby;

            // Remember author setting
            _autoCollapseMode = autoCollapse;

            // Settings have been concatenated (OR'd) to create the correct setting now. Apply them.
            ApplyCollapseMode();

        }

        // Has to be called on main thread
        private void ApplyCollapseMode()
        {
            // Before load this does nothing. SmallDragonBar_Loaded calls it again, and the fields
            // stored by UpdateCollapseMode are applied then.
            if (!IsLoaded)
            {
                LogDebug("ApplyCollapseMode called when view not loaded");
                return;
            }
            mi_DB_AutoCollapse.IsChecked = _autoCollapseMode;

            // In auto-collapse mode the size follows activation: an inactive bar is asked to
            // shrink and an active one to expand, still subject to the override bits. Otherwise
            // the nubby state saved from options is applied directly, and the override bits do not
            // apply.
            if (_autoCollapseMode)
            {
                bool isActive = IsReallyActive;
                LogDebug("ApplyCollapseMode IsActive = " + isActive.ToString());
                AutoCollapseHelper(!isActive);
            }
            else
            {
                SetNubby(_LastSavedNubbyState);
            }
        }

        private void DoAction_Expand()
        {
            // In auto-collapse mode the bar is expanded through activation (WM_ACTIVATE, then
            // OnReallyActivated); otherwise it is expanded directly.
            if (_autoCollapseMode)
            {
                Activate();
            }
            else
            {
                SetNubby(false);
                _expandedDragonbarDueToTouch = false;

            }
        }
        private void DoAction_Collapse()
        {
            // In auto-collapse mode collapsing is handed to an SDK operation instead of shrinking
            // here.
            if (_autoCollapseMode)
            {
                _vm.mSdk.PerformSDKOperation((SDKOperation) 29); //DRAGONSDK_FORCEDRAGONBARACTIVE
            }
            else
            {
                SetNubby(true);
                _expandedDragonbarDueToTouch = false;
            }
        }
        #region Context Help

        public void OnDragonBarShowContextHelp_ThreadSafe(object vProps)
        {
            // Both context-help entry points queue their handler on the UI thread, with the
            // property bag as the only argument.
            Dispatcher.BeginInvoke(new Action<object>(OnDragonBarShowContextHelp), new Object[] { vProps });
        }
        public void OnDragonBarShowTip_ThreadSafe(object vProps)
        {
            Dispatcher.BeginInvoke(new Action<object>(OnDragonBarShowTip), new Object[] { vProps });
        }

        // Get rect from props, convert to our coordinate space
        bool _UnpackRect(IPropertyBag props, string sPrefix, ref Rect rcOut)
        {
            // Reads a device-pixel rectangle under the given key prefix and converts it to WPF
            // units; rcOut is left unchanged when the read fails.
            System.Drawing.Rectangle rc = new System.Drawing.Rectangle();
            if (PropertyBagUtils.UnpackRect(props, sPrefix, ref rc))
            {
                rcOut = RealPixelsToWpf(rc);
                return true;
            }
            return false;
        }

        // Calculate the starting point in our coordinates given a rectangle relative to a context help focus point
        void _GetRelativeContentHelpPos(Rect rcRelativeTo, ref Point ptOut)
        {
            // By default place it under the mic itself,  with the left edge of
            // the speechPanel bar match the mic

            ptOut.X = rcRelativeTo.Left;
            // Starts below the reference rectangle, left-aligned with it, then clamps the panel
            // onto the monitor that holds the reference rectangle.
            ptOut.Y = rcRelativeTo.Bottom;

            Rect speechRect = new Rect(ptOut.X, ptOut.Y, _SpeechOptionsView.Width, _SpeechOptionsView.Height);

            // results must be visible on this screen
            // All screens except the one the TextControl is in are considered inaccessible
            var screenRect = GetScreenWorkingArea(rcRelativeTo.Left, rcRelativeTo.Top, rcRelativeTo.Width, rcRelativeTo.Height);

            Rect adjRect;
            if (GetAdjustedRect(screenRect, speechRect, out adjRect))
            {
                ptOut.X = adjRect.Left;
                // If clamping kept the panel at or below the rectangle's bottom, the clamped top
                // is used. If clamping moved it up, the panel goes above the rectangle instead.
                // Example: rectangle top 900, height 20, panel 300 high: Y goes from 920 to 920 -
                // 320 = 600.
                if (adjRect.Top >= ptOut.Y)
                {
                    ptOut.Y = adjRect.Top;
                    return;
                }
                // else - speech panel overlays the entire dragonbar, so instead, flip it to above the selrect
                ptOut.Y -= (_SpeechOptionsView.Height + rcRelativeTo.Height);    // selRect is our coord space
            }
        }

        /// <summary>
        /// Clamps the panel at ptPos onto the monitor under the panel's own center, unlike
        /// _GetRelativeContentHelpPos, which uses the reference rectangle's monitor.
        /// </summary>
        void _AdjustContextHelpPos(ref Point ptPos)
        {
            // results must be visible on this screen
            Rect tmpRect = new Rect(ptPos.X, ptPos.Y, _SpeechOptionsView.Width, _SpeechOptionsView.Height);

            // All screens except the one the TextControl is in are considered inaccessible

            var screenRect = GetScreenWorkingArea(ptPos.X, ptPos.Y, _SpeechOptionsView.Width, _SpeechOptionsView.Height);

            Rect adjRect;
            if (GetAdjustedRect(screenRect, tmpRect, out adjRect))
            {
                ptPos.X = adjRect.Left;
                ptPos.Y = adjRect.Top;
            }


        }

        // Get the initial topleft point for contextual help relative to context help pt and focus rects
        // Put help window ABOUT 10 pixels away from the selection or text line top to avoid overlap
        void _GetContextHelpPos(IPropertyBag props, ref Point ptPos)
        {
            // Placement priority: with FullTextControl and both AppRect and ResultRect present,
            // the panel is anchored to the result rectangle; otherwise to the selection, then the
            // caret, then the application window. Every path ends in _AdjustContextHelpPos.
            Rect selRect = new Rect();

            // Microsoft Word has an issue where it's giving us "window in release build" as the 
            // ContextHelp TEXT, but "recordprose2.wav" as the FullText 
            // So give FullText higher priority!
            if (_vm.FullTextControl)
            {
                Rect rcArea = new Rect();
                Rect rcResult = new Rect();
                // Both rectangles must unpack for this branch; if either is missing, the rules
                // below are used.
                if (_UnpackRect(props, "AppRect.", ref rcArea) && _UnpackRect(props, "ResultRect.", ref rcResult))
                {
                    _GetRelativeContentHelpPos(rcResult, ref ptPos);
                    // If the panel ended up at or above the result's top and the result lies
                    // inside the app window, it is moved to sit just above the selection, or else
                    // the caret. With neither present it keeps that position.
                    if (ptPos.Y <= rcResult.Y && rcArea.Contains(rcResult))
                    {
                        // Place it above the selection or caret instead

                        if (_UnpackRect(props, "SelRect.", ref selRect))
                        {
                            ptPos.Y = selRect.Top - _SpeechOptionsView.Height;
                        }
                        else if (_UnpackRect(props, "CaretRect.", ref selRect))
                        {
                            ptPos.Y = selRect.Top - _SpeechOptionsView.Height;
                        }
                    }
                    _AdjustContextHelpPos(ref ptPos);
                    return;
                }
            }

            // These use the same place-below-then-flip rule around the selection or the caret.
            if (_UnpackRect(props, "SelRect.", ref selRect))
            {
                _GetRelativeContentHelpPos(selRect, ref ptPos);
            }
            else if (_UnpackRect(props, "CaretRect.", ref selRect))
            {
                _GetRelativeContentHelpPos(selRect, ref ptPos);
            }
            else if (_UnpackRect(props, "AppRect.", ref selRect))
            {
                // Center the speech options panel over the target window
                if (_hwndSpeechOptionTarget != mHwnd)
                {
                    // For another application's window, the panel is centered horizontally and its
                    // center placed a third of the way down, but never above the window top plus
                    // the caption height. Example: window top 100, height 900, panel 300 high: Y =
                    // 100 + 300 - 150 = 250.
                    ptPos.X = selRect.Left + (selRect.Width / 2) - _SpeechOptionsView.Width / 2;
                    ptPos.Y = selRect.Top + selRect.Height / 3 - _SpeechOptionsView.Height / 2;

                    // Make sure top stays past the caption
                    int caption_height = GetSystemMetrics(SM_CYCAPTION);

                    if (ptPos.Y < selRect.Top + caption_height)
                        ptPos.Y = selRect.Top + caption_height;
                }
                else  // speech option panel coming up for the dragonbar itself
                {
                    // For the bar itself, the panel is centered on the app rectangle and placed
                    // under the mic icon. The ContextHelp override bit keeps the bar from
                    // auto-collapsing until OnDragonBarHideContextHelpNow clears it.
                    var ptMicPosBottom = GetScreenPosition(MicIconName);
                    ptPos.X = selRect.Left + (selRect.Width / 2) - _SpeechOptionsView.Width / 2;
                    ptPos.Y = ptMicPosBottom.Y + MicIconName.ActualHeight;

                    _autoCollapseOverride |= AutoCollapseOverride_ContextHelp;
                }
            }

            // don't allow overlap with gotit window
            if (_mGotItWnd != null && _mGotItWnd.IsVisible)
            {
                // If the panel would overlap a visible GotIt window, it moves so its right edge
                // meets the GotIt window's left edge; the final clamp may push it back.
                Rect gotitrect = new Rect(_mGotItWnd.Left, _mGotItWnd.Top, _mGotItWnd.ActualWidth, _mGotItWnd.ActualHeight);
                Rect thisrect = new Rect(ptPos.X, ptPos.Y, _SpeechOptionsView.Width, _SpeechOptionsView.Height);
                if (gotitrect.IntersectsWith(thisrect))
                    ptPos.X = gotitrect.Left - _SpeechOptionsView.Width;
            }

            _AdjustContextHelpPos(ref ptPos);
        }



        // Override current pos of visible window
        void _SetContextHelpPos(IPropertyBag props)
        {
            // Called only while the panel is hidden, so an open panel keeps its place when its
            // content changes.
            Point pos = new Point();

            // Initialize controlPoint, relative to which we will position the context help window
            _GetContextHelpPos(props, ref pos);

            _SpeechOptionsView.Left = pos.X;
            _SpeechOptionsView.Top = pos.Y;
        }

        void OnDragonBarShowContextHelp(object vProps)
        {
            // Nothing is shown until the hook manager reports ready, or while the mic icon has no
            // presentation source.
            if (!_AssureHookMgrReady())
                return; // defer initial show (?)

            var wnpMic = PresentationSource.FromVisual(MicIconName);
            if (wnpMic == null)
                return;

            // Shows the separate context help window but does not explicitly show the results
            // The context help message is the question mark "_?_"
            CancelTicket(DoLaterTickets.CloseSpeechOptionTicket); //Cancel pending teardown of injected models if any

            IPropertyBag props = (IPropertyBag)vProps;
            if (props == null)
                return;

            // We are taking over their process; let them know, for key-hook purposes
            // Window on whom we have stolen the foreground
            object o = System.IntPtr.Zero;
            props.Read("ForegroundWindow", ref o, System.IntPtr.Zero);
            System.IntPtr hwndTarg = (IntPtr)(UInt32)o;

            // The bag's foreground window becomes the speech-option target; hiding resets it to
            // zero.
            _hwndSpeechOptionTarget = hwndTarg;

            // The content is updated on every call, but the position only when the panel is
            // hidden.
            _SpeechOptionsView.SetContextHelp(props);

            // Do this before we show it, so it's helpful pre-show
            if (!_SpeechOptionsView.IsVisible)
                _SetContextHelpPos(props);

            // Because of VTMicAddin__KeyboardInterception, I can steal the exclusive
            // keyboard as long as I am the foreground window.
            _SpeechOptionsView.Show();
            // After the panel is shown, the foreground goes back to the target window and the hook
            // callback is turned on; OnDragonBarHideContextHelpNow turns it off again.
            SDKWrapper.Utils.SetForegroundWindow(_hwndSpeechOptionTarget);
            _hookMgr.IsCallbackEnabled = true;
        }
        public void OnDragonBarHideContextHelp_ThreadSafe(uint msDelay)
        {
            Dispatcher.BeginInvoke(new Action<UInt32>(OnDragonBarHideContextHelp), new Object[] { msDelay });

        }
        private void OnDragonBarHideContextHelp(uint msDelay)
        {
            // A zero delay hides at once. Otherwise the hide is queued under
            // CloseSpeechOptionTicket, which the next show cancels, so a show arriving within the
            // delay keeps the panel open.
            if (msDelay == 0)
            {
                OnDragonBarHideContextHelpNow();
                return;
            }

            System.Action dnowp = null;
            if (dnowp == null)
            {
                dnowp = () => { OnDragonBarHideContextHelpNow(); };
            }

            DoLater(dnowp, (int)msDelay, DoLaterTickets.CloseSpeechOptionTicket);
        }

        void OnDragonBarHideContextHelpNow()
        {//target window requesting hide
            // Cancels a queued hide, clears the ContextHelp override bit, disables the hook
            // callback and forgets the target, even when the panel is already hidden.
            CancelTicket(DoLaterTickets.CloseSpeechOptionTicket);
            // Prepare for move to our window
            _autoCollapseOverride &= ~AutoCollapseOverride_ContextHelp;
            // Move away from our window
            if (_hookMgr != null)
                _hookMgr.IsCallbackEnabled = false;

            _hwndSpeechOptionTarget = IntPtr.Zero;
            if (_SpeechOptionsView.Visibility != Visibility.Visible)
                return;

            _SpeechOptionsView.Hide();
        }

        #endregion
    }

}
