/*
 * Builds the floating bar window, hooks it to system events and restores its state across session
 * locks and tablet mode. The constructor does all the wiring. It sets up dragging, subscribes to
 * display-settings and session-switch events, and starts a WMI watcher on the user's TabletMode
 * registry value. It also attaches mouse, touch and stylus enter/leave handlers to the inner grid
 * and fills the static normal and hover brush lists. Session lock and unlock share sMicState and
 * _prevState, and tablet-mode changes share _bReturnDragonBarToTray, so each pair of handlers
 * undoes what its partner did.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;
using dragonbar.View;
using dragonbar.Utilities;
using DragonbarUtils;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Management;
using System.Security.Principal;

namespace dragonbar
{
    //
    // SmallDragonBar is the main DragonBar window
    //
    public partial class SmallDragonBar : Window
    {
        /// <summary>
        /// Native Win32 calls; SM_CYCAPTION and VK_CONTROL below are the index and virtual-key
        /// values meant for these two functions.
        /// </summary>
        [DllImport("user32.dll")] static extern int GetSystemMetrics(int smIndex);
        [DllImport("user32.dll")] static extern int GetAsyncKeyState(int vKey);

        #region --- VARIABLES ---

        public const string VC_AppName = "DragonBar";
        /// <summary>
        /// Microphone state to reapply on unlock. The lock handler sets it to Sleeping only when
        /// the mic was On. The unlock handler applies it whenever it is not Off, then resets it to
        /// Off.
        /// </summary>
        public static Interop.DNSSDK.DgnMicStateConstants sMicState;
        
        /// <summary>
        /// Bit flags for _autoCollapseOverride; the nonzero values are distinct powers of two (0x10
        /// is 16, 0x20 is 32, 0x40 is 64), so several reasons can be OR-ed together and Off means
        /// no bit is set.
        /// </summary>
        const UInt32 AutoCollapseOverride_Off = 0;
        const UInt32 AutoCollapseOverride_Grabber = 1;
        const UInt32 AutoCollapseOverride_Metro = 4;
        const UInt32 AutoCollapseOverride_RunningState = 8;
        const UInt32 AutoCollapseOverride_ContextHelp = 0x10;
        const UInt32 AutoCollapseOverride_GotItBalloon = 0x20;
        const UInt32 AutoCollapseOverride_Touch = 0x40;

        const int _FadeInTime = 100;
        const int _FadeOutTime = 3000;

        /// <summary>
        /// Static handle to the window, assigned first in the constructor; constructing a second
        /// window replaces it.
        /// </summary>
        public static SmallDragonBar Instance = null;

        SmallDragonBarModel _vm_;

        private SolidColorBrush _brushRed = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
        private SolidColorBrush _brushGreen = new SolidColorBrush(Color.FromArgb(255, 147, 213, 36));
        private SolidColorBrush _brushYellow = new SolidColorBrush(Color.FromArgb(255, 251, 223, 39));
        private SolidColorBrush _brushBlueGray = new SolidColorBrush(Color.FromArgb(255, 154, 194, 183));
        private SolidColorBrush _brushBlack = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));

        private DragWindowHelper _dragHelper = null;
        private GotITWnd _mGotItWnd = null;
        public static RoutedCommand autoCollapseRoutedCommand = null;

        private bool _doingDrag = false;
        List<MenuItem> mTopMenus = new List<MenuItem>();
        bool _expandedDragonbarDueToTouch;
        bool _autoCollapseMode = true;
        UInt32 _autoCollapseOverride = 0;
        int _aTime = 600;
        int _aTimeRatio = 4;
        int _messageFlashTime = 1000;

        bool _wingsAreIn;
        uint _shrinkCount = 0;
        DispatcherTimer _deadmanTimer = new DispatcherTimer(DispatcherPriority.Background);  // to make sure an "auto-retract" eventually happens even if code is buggy
        int _shrinkDelayMS = 900;  // how many MS to wait after mouse leaves, before we really retract the dragonbar
        double _widthOfWings = 90;

        IntPtr mHwnd = IntPtr.Zero;

        /// <summary>
        /// Filled by the constructor in matching order, so the same index selects the same button
        /// in both lists: 0 flame, 1 profile, 2 tools, 3 vocab, 4 audio, 5 help, 6 settings.
        /// TryFindResource returns null for a missing key, so an entry can be null.
        /// </summary>
        public static List<DrawingBrush> HoverBrush = new List<DrawingBrush>();
        public static List<DrawingBrush> NormalBrush = new List<DrawingBrush>();
        bool _debugShowFocus = false;
        String _ttMicOff;
        String _ttMicOn;
        String _ttMicSleep;
        String _ttMicDisabled;
        String _ttMicDisabledNMSLogOff;
        /// <summary>
        /// Visibility captured at session lock, even when already hidden, and compared against on
        /// unlock.
        /// </summary>
        Visibility _prevState;
        bool _bScreenLocked = false;
        /// <summary>
        /// Set only when tablet mode forced a floating bar to minimized, so leaving tablet mode
        /// floats it again only in that case.
        /// </summary>
        bool _bReturnDragonBarToTray = false;
        double _posX;
        double _posY;
        IntPtr _hwndSpeechOptionTarget = IntPtr.Zero;
        Point location;
        bool GotItVisFlag = false;
        bool mRestoreGotIt = false;
        bool _LastSavedNubbyState = false;
        SpeechOptionsView _SpeechOptionsView;
        uint m_nTipId = 0;
        Window m_activeTipWindow; // window requesting tip display.
        InterventionWnd m_tipWindow;
        static Dictionary<uint, string> _tipNameMap;
        List<object> mVCTList = new List<object>();

        #endregion

        #region --- ENUMS ---

        /// <summary>
        /// Win32 message ids; the WA_ values are the activation codes carried in the low word of
        /// WM_ACTIVATE's wParam.
        /// </summary>
        const int WM_ACTIVATE = 6;
        const int WM_MOUSEACTIVATE = 33;
        const int WA_INACTIVE = 0;
        const int WA_ACTIVE = 1;
        const int WA_CLICKACTIVE = 2;
        /// <summary>
        /// WPF's device-independent baseline: pixels equal DIPs times dpi / 96, so at 144 dpi one
        /// DIP is 1.5 pixels.
        /// </summary>
        const double LogicalDPI  = 96.0;
        const int SM_CYCAPTION = 4;
        const int VK_CONTROL = 0x11;

        #endregion

        #region --- CONSTRUCTORS ---

        // constructor

        public SmallDragonBar()
        {
            // Set before anything else so the static handle is available as soon as construction
            // begins.
            Instance = this;

            InitializeComponent();

            _SpeechOptionsView = new SpeechOptionsView();
            
            _dragHelper = new DragWindowHelper(this, EndDrag); // this is how we make the window draggable

            // Flash overlays start invisible and the large layout starts shown over the hidden
            // nubby layout.
            flashLeft.Opacity = 0;
            flashRight.Opacity = 0;

            grdFtc_Large.Opacity = 1;
            grdFtc_Nubby.Opacity = 0;

            this.Loaded += SmallDragonBar_Loaded;

            this.MouseLeftButtonDown += SmallDragonBar_MouseLeftButtonDown;
            // SystemEvents are static, so these subscriptions keep this window reachable for as
            // long as they stay attached.
            SystemEvents.DisplaySettingsChanged += new EventHandler(SystemEvents_DisplaySettingsChanged);

            SystemEvents.SessionSwitch += new SessionSwitchEventHandler(onSessionSwitchEvents);

            // HKEY_CURRENT_USER cannot be watched through RegistryValueChangeEvent, so the query
            // addresses the user's hive under HKEY_USERS by SID; the doubled backslashes are WQL
            // string escapes, each becoming one separator in KeyPath.
            WindowsIdentity windowsIdentity = WindowsIdentity.GetCurrent();
            if (windowsIdentity != null && windowsIdentity.User != null)
            {
                EventQuery query = new EventQuery(
                    string.Format(@"SELECT * FROM RegistryValueChangeEvent WHERE Hive='HKEY_USERS' AND KeyPath='{0}\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\ImmersiveShell' AND ValueName='TabletMode'",
                    windowsIdentity.User.Value));
                ManagementEventWatcher watcher = new ManagementEventWatcher(query);
                watcher.EventArrived += new EventArrivedEventHandler(OnTabletModeChanged);
                this.Closed += (s, args) => { watcher.EventArrived -= OnTabletModeChanged; watcher.Stop(); watcher.Dispose(); };
                // If WMI refuses the query, the exception is swallowed and tablet-mode tracking is
                // simply inactive.
                try
                {
                    watcher.Start();
                } catch (Exception)
                {
                }
            }

            // Enter and leave events are hooked separately for mouse, touch and stylus, because
            // each input kind raises its own pair.
            innerGrid.MouseEnter += OnMouseEnter;
            innerGrid.MouseLeave += OnMouseLeave;

            innerGrid.TouchEnter+= OnTouchEnter;
            innerGrid.TouchLeave+= OnTouchLeave;

            innerGrid.StylusEnter += OnStylusEnter;
            innerGrid.StylusLeave += OnStylusLeave;

            innerGrid.ContextMenuOpening += OnContextMenuOpening;

            grdSmallGrabber.MouseEnter += OnMouseEnterSmallGrabber;
            grdSmallGrabber.MouseLeave += OnMouseLeaveSmallGrabber;

            this.PreviewMouseMove += SmallDragonBar_PreviewMouseMove;

            // Handler runs as the mic button's tooltip is about to open, before the tooltip text
            // is shown.
            MicIconName.AddHandler(ToolTipService.ToolTipOpeningEvent, new RoutedEventHandler(onMicToolTip));

            NormalBrush.Add((DrawingBrush)TryFindResource("Flame_normal_Key"));      // Dragon Flame normal
            NormalBrush.Add((DrawingBrush)TryFindResource("Profile_normal_Key"));    // Profile normal
            NormalBrush.Add((DrawingBrush)TryFindResource("Tools_normal_Key"));      // Tools normal
            NormalBrush.Add((DrawingBrush)TryFindResource("Vocab_normal_Key"));      // Vocab normal
            NormalBrush.Add((DrawingBrush)TryFindResource("Audio_normal_Key"));      // Audio normal
            NormalBrush.Add((DrawingBrush)TryFindResource("Help_normal_Key"));       // Help normal
            NormalBrush.Add((DrawingBrush)TryFindResource("Settings_normal_Key"));   // Settings normal

            HoverBrush.Add((DrawingBrush)TryFindResource("DragonBar_hover_Key"));
            HoverBrush.Add((DrawingBrush)TryFindResource("Profile_hover_Key"));
            HoverBrush.Add((DrawingBrush)TryFindResource("Tools_hover_Key"));
            HoverBrush.Add((DrawingBrush)TryFindResource("Vocab_hover_Key"));
            HoverBrush.Add((DrawingBrush)TryFindResource("Audio_hover_Key"));
            HoverBrush.Add((DrawingBrush)TryFindResource("Help_hover_Key"));
            HoverBrush.Add((DrawingBrush)TryFindResource("Settings_hover_Key"));

            MicIconName.Click += MicIconName_Click;

        }

        /// <summary>
        /// ManagementEventWatcher raises EventArrived on a thread-pool thread, not the UI thread.
        /// Example: the bar is floating and tablet mode turns on, so the flag is set and the bar is
        /// minimized. When tablet mode turns off, the flag is cleared and the bar floats again. A
        /// bar that was already minimized leaves the flag false and stays minimized.
        /// </summary>
        public void OnTabletModeChanged(object sender, EventArrivedEventArgs e)
        {
            _vm.IsTabletMode = _vm.ReadTabletModeFromRegistry() > 0;
            if (_vm.IsTabletMode) {
                if (_vm.mSdk.DisplayMode == Interop.DNSSDK.DgnDragonBarModeConstants.DgnDragonBarModeFloat) {
                    _bReturnDragonBarToTray = true;
                    _vm.mSdk.ChangeDisplayMode(Interop.DNSSDK.DgnDragonBarModeConstants.DgnDragonBarModeMinimized);
                }
            }
            else {
                if (_bReturnDragonBarToTray) {
                    _bReturnDragonBarToTray = false;
                    _vm.mSdk.ChangeDisplayMode(Interop.DNSSDK.DgnDragonBarModeConstants.DgnDragonBarModeFloat);
                }
            }
        }

        /// <summary>
        /// Lock and unlock are paired through sMicState and _prevState; each case logs the session
        /// change before acting.
        /// </summary>
        private void onSessionSwitchEvents(object sender, SessionSwitchEventArgs e)
        {
            switch (e.Reason)
            {
                case SessionSwitchReason.SessionLock:
                    _vm.mSdk.LogDragon("Info: WM_WTSSESSION_CHANGE received WTS_SESSION_LOCK (0x7)");
                    // Only an On mic is touched; any other state is left as is and is not recorded
                    // for restore.
                    if (_vm.mSdk.MicState == Interop.DNSSDK.DgnMicStateConstants.DgnMicStateOn)
                    {
                        // Silent and hot-mic options are changed before the mic goes Off.
                        _vm.mSdk.SetMicOption(Interop.DNSSDK.DgnMicOptionConstants.DgnMicOptionSilent, true);
                        _vm.mSdk.SetMicOption(Interop.DNSSDK.DgnMicOptionConstants.DgnMicOptionHotMic, false);
                        _vm.mSdk.MicState = Interop.DNSSDK.DgnMicStateConstants.DgnMicStateOff;
                        // Recorded as Sleeping rather than On, so an On mic at lock comes back
                        // asleep at unlock.
                        sMicState = Interop.DNSSDK.DgnMicStateConstants.DgnMicStateSleeping;
                    }
                    _prevState = this.Visibility;
                    if (this.Visibility != Visibility.Hidden)
                    {
                        // Hides only when needed; _bScreenLocked is set whether or not a hide
                        // happened.
                        UpdateVisibility_ThreadSafe(Visibility.Hidden, false);
                    }
                    _bScreenLocked = true;
                    break;

                case SessionSwitchReason.SessionUnlock:
                    _vm.mSdk.LogDragon("Info: WM_WTSSESSION_CHANGE received WTS_SESSION_UNLOCK (0x8)");
                    // After restoring, sMicState goes back to Off, so a later unlock with no
                    // On-mic lock before it leaves the mic alone.
                    if (sMicState != Interop.DNSSDK.DgnMicStateConstants.DgnMicStateOff)
                    {
                        _vm.mSdk.MicState = sMicState;
                        sMicState = Interop.DNSSDK.DgnMicStateConstants.DgnMicStateOff;
                    }
                    _bScreenLocked = false;
                    // Re-applies the saved visibility only when it differs from the current one.
                    if (_prevState != this.Visibility)
                    {
                        UpdateVisibility_ThreadSafe(_prevState, false);
                    }
                    break;

                default:
                    break;
            }
        }

        #endregion

        #region --- START UP ---

        bool _bSizeAnimationInProgress = false;

        #endregion

        #region --- MESSAGE HANDLING ---

        Interop.DNSSDK.MessageConstants mMessageFlags;
        uint mStateFlags = 0;

        HookMgr _hookMgr;

        #endregion

        /// <summary>
        /// This array is for tracking dolater tickets.
        /// We use them to kill dolater callbacks when we tear things down.
        /// We also use them during startup, to wait for all our initialization to complete.
        /// </summary>
        static uint[] mDoLaterTickets = null;

        bool mMenuToolTipsAreSuppressed = false;

        /// <summary>
        /// Static menu rules looked up by string key and shared by all instances.
        /// </summary>
        public static Dictionary<string, MenuRules> mMenuRulesDictionary;

        private bool mMenuToolTipsAreEnabled = true;


        #region Dependency Properties

        /// <summary>
        /// Attached properties registered on this class, so XAML can set
        /// SmallDragonBar.SlideHelper, GoToTopHelper or GoLeftRightHelper on any element. Each
        /// change is routed to its static callback, and the value type is object, so any value can
        /// be bound.
        /// </summary>
        public static readonly DependencyProperty SlideHelperProperty = DependencyProperty.RegisterAttached("SlideHelper", typeof(object),
            typeof(SmallDragonBar), new PropertyMetadata(new PropertyChangedCallback(OnSlideHelperChanged)));

        public static readonly DependencyProperty GoToTopHelperProperty = DependencyProperty.RegisterAttached("GoToTopHelper", typeof(object),
            typeof(SmallDragonBar), new PropertyMetadata(new PropertyChangedCallback(OnGoToTopHelperChanged)));

        public static readonly DependencyProperty GoLeftRightHelperProperty = DependencyProperty.RegisterAttached("GoLeftRightHelper", typeof(object),
            typeof(SmallDragonBar), new PropertyMetadata(new PropertyChangedCallback(OnGoLeftRightHelperChanged)));

        #endregion

    }
}
