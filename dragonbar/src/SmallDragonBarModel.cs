/*
 * Mirrors the state of a speech recognition engine in a small floating bar and forwards user
 * actions back to it. The constructor refuses a second instance, subscribes handlers to the engine
 * connection's events, starts a one-second dispatcher timer and connects. Once the connection is
 * reported, the bar restores its position and collapse state, pulls the current display, mic,
 * message and language state, then signals a named event and initializes the view. From then on
 * the timer checks the engine's liveness event, clears a stale level meter, saves moved positions,
 * polls tablet mode and pumps engine events. The process shuts itself down when the liveness check
 * fails.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Input;
using System.IO;
using System.Threading;
using SDKWrapper;
using Interop.DNSSDK;
using dgncounter;
using System.Security.AccessControl;
using Microsoft.Win32;

namespace dragonbar
{
    /// <summary>
    /// Exposes bindable state through PropertyChanged and commands through ICommand properties,
    /// while engine callbacks update the view directly through its thread-safe methods.
    /// </summary>
    public class SmallDragonBarModel : INotifyPropertyChanged
    {
        public delegate void InvokeDelegate();

        /// <summary>
        /// One timer tick per second. The tablet-mode countdown below is measured in these ticks,
        /// so a tablet check runs about every 10 seconds while polling is on.
        /// </summary>
        private const string sIconPath = @"..\Images\";
        private const int mTimerPollInterval_sec = 1;
        private const int _tabletModeTimerCountdown = 10;
        
        /// <summary>
        /// These names identify kernel objects shared with the engine process: one event the engine
        /// keeps signaled while it runs, one event this process sets after connecting, and one
        /// semaphore that marks the bar as already running.
        /// </summary>
        private const string DDWIN_UNIQUE_PREFIX = "Dragon NaturallySpeaking 1.0 -> ";	
        private const string DDWIN_SMALLDRAGONBAR_CONNECT_EVENT = DDWIN_UNIQUE_PREFIX + "SmallDragonBar Connect";        
        private const string DDWIN_SMALLDRAGONBAR_CONNECTED_EVENT = DDWIN_UNIQUE_PREFIX + "SmallDragonBar Connected";        
        private const string DDWIN_SMALLDRAGONBAR_APP_SEMAPHORE = DDWIN_UNIQUE_PREFIX + "SmallDragonBar"; 
        /// <summary>
        /// Default window coordinates, used whenever the engine's saved position is 0,0.
        /// </summary>
        private const double INITIAL_X_POSITION = 60;
        private const double INITIAL_Y_POSITION = 20;

        /// <summary>
        /// Bit tested in mdwState; when it is set, the bar counts as inactive, and
        /// RestoreForegroundDialog and OnDragonBarStateChanged depend on it.
        /// </summary>
        private const uint DGNSDK_STATE_INACTIVE = 8;
        
        // Soft prefix on all our menu counters.
        private const string COUNTER_KEY = "DragonBar::Menu::";
        
        #region Properties
        /// <summary>
        /// The single engine connection. Every query, setting and operation in this class goes
        /// through it.
        /// </summary>
        public SDKWrapper.DNSSDKConnection mSdk;
        
        private SmallDragonBar _view {get; set;  } 
       
      
        /// <summary>
        /// Set by the view once it has loaded. Until then, the timer does not read or save the
        /// window position and OnSpeakerClosing skips saving.
        /// </summary>
        private bool _isViewLoaded = false;    
        public void OnViewLoaded()
        {
            _isViewLoaded = true;            
        }
        
        private void VerboseLog(string sMsg)
        {
        }
        
        private double _PositionY = INITIAL_Y_POSITION;// 20;
        /// <summary>
        /// Bound window top. The setter raises PropertyChanged only on a real change, so the timer
        /// can assign it every tick without flooding bindings.
        /// </summary>
        public double PositionY
        {
            get
            {
                return _PositionY;
            }
            set
            {
                try
                {
                    if (_PositionY != value)
                    {
                        _PositionY = value;
                        VerboseLog("PositonY: " + _PositionY.ToString());
                        RaisePropertyChanged("PositionY");
                    }
                }
                catch(Exception ex)
                {
                    mSdk.LogDragon("PositionY Exception Message = {0}", ex.Message);
                }
                
            }
        }
        private double _PositionX = INITIAL_X_POSITION;// 60;
        /// <summary>
        /// Bound window left, with the same change-only notification as PositionY.
        /// </summary>
        public double PositionX
        {
            get
            {
                return _PositionX;
            }
            set
            {
                if (_PositionX != value)
                {
                    _PositionX = value;
                    VerboseLog("PositonX: " + _PositionX.ToString());
                    RaisePropertyChanged("PositionX");
                }
            }
        }

        /// <summary>
        /// Last position written through the view's save. The timer compares against these to save
        /// only after the window has moved.
        /// </summary>
        private double _PrePositionY;
        private double _PrePositionX;

        private string _DragonBarMessage;
        /// <summary>
        /// Read-only mirror of the last engine message; OnDragonBarMessageChanged writes the field
        /// without raising PropertyChanged.
        /// </summary>
        public string DragonBarMessage
        {
            get
            {
                return _DragonBarMessage;
            }
        }

        private MessageConstants _MessageFlags;
        public MessageConstants DragonBarMessageFlags
        {
            get
            {
                return _MessageFlags;
            }
        }

        private Visibility _windowVisibility;
        public Visibility WindowVisibility
        {
            get { return _windowVisibility; }
            set
            {
                if (_windowVisibility != value)
                {
                    _windowVisibility = value;
                    RaisePropertyChanged("WindowVisibility");
                }

            }
        }

        int _recognitionMode_Normal;
        /// <summary>
        /// The five recognitionMode_* properties act as a one-hot set:
        /// OnDragonBarRecognitionModeChanged_FromSdk always leaves exactly one of them at 1 and the
        /// rest at 0.
        /// </summary>
        public int recognitionMode_Normal
        {
            get
            {
                return _recognitionMode_Normal;
            }
            set
            {
                if (_recognitionMode_Normal != value)
                {
                    _recognitionMode_Normal = value;
                    RaisePropertyChanged("recognitionMode_Normal");
                }
            }
        }

        int _recognitionMode_Dictation;
        public int recognitionMode_Dictation
        {
            get
            {
                return _recognitionMode_Dictation;
            }
            set
            {
                if (_recognitionMode_Dictation != value)
                {
                    _recognitionMode_Dictation = value;
                    RaisePropertyChanged("recognitionMode_Dictation");
                }
            }
        }

        int _recognitionMode_Command;
        public int recognitionMode_Command
        {
            get
            {
                return _recognitionMode_Command;
            }
            set
            {
                if (_recognitionMode_Command != value)
                {
                    _recognitionMode_Command = value;
                    RaisePropertyChanged("recognitionMode_Command");
                }
            }
        }

        int _recognitionMode_Number;
        public int recognitionMode_Number
        {
            get
            {
                return _recognitionMode_Number;
            }
            set
            {
                if (_recognitionMode_Number != value)
                {
                    _recognitionMode_Number = value;
                    RaisePropertyChanged("recognitionMode_Number");
                }
            }
        }

        int _recognitionMode_Spell;
        public int recognitionMode_Spell
        {
            get
            {
                return _recognitionMode_Spell;
            }
            set
            {
                if (_recognitionMode_Spell != value)
                {
                    _recognitionMode_Spell = value;
                    RaisePropertyChanged("recognitionMode_Spell");
                }
            }
        }
        
        bool _fullTextControl;
        public bool FullTextControl
        {
            get
            {
                return _fullTextControl;
            }

            set
            {
                if (_fullTextControl != value)
                {
                    _fullTextControl = value;
                    RaisePropertyChanged("FullTextControl");
                }
            }
        }
       
        bool _isNubby;        
        /// <summary>
        /// Collapsed-state flag. The setter stores the new value in the engine before updating the
        /// field and notifying, so the persisted state changes even if a binding handler throws.
        /// </summary>
        public bool IsNubby
        {
            get
            {
                return _isNubby;
            }
            set
            {
                if (_isNubby != value)
                {
                    saveCollapseState(value);
                    _isNubby = value;
                    RaisePropertyChanged("IsNubby");
                }
            }
        }
        
        bool _isTabletMode = false;        
        public bool IsTabletMode
        {
            get
            {
                return _isTabletMode;
            }
            set
            {
                if (_isTabletMode != value)
                {
                    _isTabletMode = value;
                    RaisePropertyChanged("IsTabletMode");
                }
            }
        }
        // bring the dragon (main) window windows to the foreground as our app might be sitting in front of it.
        // do nothing if the dragon bar is inactive
        public bool RestoreForegroundDialog()
        {
            // Bit clear means active. Example: mdwState 0x0C has bit 8 set, so nothing is raised
            // and false is returned; 0x04 raises the main window and returns true.
            if ((mdwState & DGNSDK_STATE_INACTIVE) == 0)
            {
                mSdk.PerformSDKOperation(SDKOperation.SDKOperation_BringUpFirstWindow);
                return true;
            }
            return false;
        }
        #endregion
        private IntPtr _hWndDragonBar = System.IntPtr.Zero;
        /// <summary>
        /// The handle is cached only once it is nonzero, so a lookup made before the process has a
        /// main window is retried on the next access.
        /// </summary>
        public IntPtr MainWindowHandle
        {
            get
            {
                if (_hWndDragonBar == System.IntPtr.Zero)
                {
                    _hWndDragonBar = Process.GetCurrentProcess().MainWindowHandle;    
                }

                return _hWndDragonBar;
            }
        }

        /// <summary>
        /// Starts at -1 so that, unless the engine reports a mode with that value, the first
        /// SmallDock notification compares unequal and starts the show animation.
        /// </summary>
        private DgnDragonBarModeConstants mLastDragonBarMode = (DgnDragonBarModeConstants)(-1);
        public DgnDragonBarModeConstants LastDragonBarMode
        {
            get { return mLastDragonBarMode; }
        }

        /// <summary>
        /// The last mode seen that is neither a metro mode nor SmallDock. OnShowDragonBarExecute
        /// returns to it when the metro-normal item is chosen.
        /// </summary>
        private DgnDragonBarModeConstants mLastClassicDragonBarMode;

        private DispatcherTimer mTimerPoll;

        // Constructor                            
        #region Constructor
        public SmallDragonBarModel(SmallDragonBar view)        
        {          
            // A second copy exits at once with code -2, before any engine connection or timer
            // exists.
            if (!isOnlyInstance())
            {
                System.Environment.Exit(-2);
            }

            _view = view;
            
            // Handlers are attached before connectToDNS so that no event raised during or right
            // after connecting is lost.
            mSdk = new SDKWrapper.DNSSDKConnection();

            mSdk.MicStateChanged_Event += new SDKWrapper.MicStateChanged_EventHandler(OnMicStateChanged);
            mSdk.DragonBarMessageChanged_Event +=new DragonBarMessageChanged_EventHandler(OnDragonBarMessageChanged);
            mSdk.VUMeterChanged_Event += new VUMeterChanged_EventHandler(OnVUMeterChanged);
            mSdk.DragonBarDisplayModeChanged_Event += new DragonBarDisplayModeChanged_EventHandler(OnDisplayModeChanged);
            mSdk.DragonBarRecognitionModeChanged_Event += new DragonBarRecognitionModeChanged_EventHandler(OnDragonBarRecognitionModeChanged_FromSdk);
            mSdk.SpeakerOpened_Event += new SpeakerOpened_EventHandler(OnSpeakerOpened);
            mSdk.SpeakerClosing_Event += new SpeakerClosing_EventHandler(OnSpeakerClosing);
            mSdk.DragonBarSwitched_Event += new DNSSDKConnection.DragonBarSwitched_EventHandler(OnDragonBarSwitched);
            mSdk.DragonBarEnableStateChanged_Event += new DNSSDKConnection.DragonBarEnableStateChanged_EventHandler(OnDragonBarStateChanged);
            mSdk.SDKConnected_Event += new SDKConnected_EventHandler(SDKConnected_Event);
            mSdk.SpeakerLanguageISOChanged_Event += new SpeakerLanguageISOChanged_EventHandler(OnSpeakerLanguageISOChanged);
            mSdk.TrackingCommand_Event += new DNSSDKConnection.TrackingCommand_EventHandler(onTrackingCommandRecognize);
            mSdk.DragonBarShowContextHelp_Event += new DNSSDKConnection.DragonBarShowContextHelp_EventHandler(OnDragonBarShowContextHelp);
            mSdk.DragonBarHideContextHelp_Event += new DNSSDKConnection.DragonBarHideContextHelp_EventHandler(OnDragonBarHideContextHelp);
            mSdk.DragonBarStartDictationMode_Event += new DNSSDKConnection.DragonBarStartDictationMode_EventHandler(OnDragonStartDictationModeEvent);
            mSdk.DragonBarAction_Event += new DNSSDKConnection.DragonBarAction_EventHandler(OnDragonBarAction);
            mSdk.CompatibilityStatusChanged_Event += new DragonBarCompatibilityStatusChanged_EventHandler(OnCompatibilityStatusChanged);
            mSdk.DragonBarRunningStateChanged_Event += new DNSSDKConnection.DragonBarRunningStateChanged_EventHandler(OnDragonRunningStateChanged);

            mSdk.DragonBarShowTip_Event += new DNSSDKConnection.DragonBarShowTip_EventHandler(OnDragonBarShowTip);

            mSdk.AutoCollapseRefresh_Event += OnAutoCollapseRefresh_Event;  

            //initalize dispatchTimer
            mTimerPoll = new DispatcherTimer();
            // The DispatcherTimer ticks on the dispatcher of the thread that builds the model, so
            // onTimerPoll_Elapsed can touch the view directly.
            mTimerPoll.Tick += new EventHandler(onTimerPoll_Elapsed);
            mTimerPoll.Interval = new TimeSpan(0, 0, mTimerPollInterval_sec);
            mTimerPoll.Start(); 
            
            mSdk.connectToDNS();

            // Alt+F4 does not close the window here. It saves the collapse state when docked
            // small, asks the engine to exit the bar and cancels the close.
            _view.Closing += new System.ComponentModel.CancelEventHandler((s, e) =>
                {
                    mSdk.LogDragon("DragonBar (Small) is closing by Alt+F4");
                    if (mSdk.DisplayMode == DgnDragonBarModeConstants.DgnDragonBarModeConstants_SmallDock)
                    {
                        saveCollapseState(mSdk.CollapseMode);
                    }

                    mSdk.PerformSDKOperation(SDKOperation.SDKOperation_ExitDragonBar);
                    //use ExitDragonBar to close dragonBar and Quit DragonBarMessage thread
                    e.Cancel = true;

                });

            // The registry read returns -1 when unsupported, so both -1 and 0 give false and only
            // a positive value turns tablet mode on.
            IsTabletMode = (ReadTabletModeFromRegistry() > 0);
        }
        #endregion

        /// <summary>
        /// The engine may raise this on another thread. BeginInvoke queues the real work on the
        /// view's dispatcher and returns at once.
        /// </summary>
        private void SDKConnected_Event() //this should be called from the main thread.
        {
            _view.Dispatcher.BeginInvoke(new InvokeDelegate(onSDKConnected_Event));          
        }

        private void onSDKConnected_Event()
        {
            // Copying the restored position into the _Pre fields right away stops the first timer
            // tick from saving that same position back as a move.
            SmallDragonBar.testFeature(SharedEnums.DgnFeature.DGNBAR_SHOW_LAST_MESSAGE_BUTTON, this);

            restoreWindowPosition();
            _PrePositionY = PositionY;
            _PrePositionX = PositionX; 

            restoreCollapseMode();

            DgnDragonBarModeConstants EnabledMode = mSdk.DisplayMode;
            OnDisplayModeChanged(EnabledMode);
            OnDragonBarStateChanged(mSdk.EnabledState);

            // With no user loaded or dictation disallowed, the mic is shown as Unknown, which also
            // makes the SwitchMic command unable to execute.
            if (isMicDisenabled()) 
            {
                OnMicStateChanged(DgnMicStateConstants.DgnMicStateConstants_Unknown);
            }
            else
            {
                OnMicStateChanged(mSdk.MicState);
            }
            MessageConstants flags = MessageConstants.DgnMessageConstants_Unknown;            
            string sMsg = mSdk.GetDragonBarMessage(ref flags);

            OnDragonBarMessageChanged(flags, sMsg);            
            ResetMicLevel();
            OnSpeakerLanguageISOChanged(mSdk.SpeakerLanguageISO);

            // Setting this shared event tells the other side that the bar has connected. The view
            // is initialized only after all state has been pulled.
            EventWaitHandle evt_set = EventWaitHandle.OpenExisting(DDWIN_SMALLDRAGONBAR_CONNECTED_EVENT, EventWaitHandleRights.Modify);
           	if(evt_set != null)
           	{
           		evt_set.Set(); 		
           	}

            evt_set.Close();

            _view.Init();
        }

        /// <summary>
        /// Called by the engine when the auto-collapse setting changes; it re-reads both collapse
        /// flags and pushes them to the view.
        /// </summary>
        public void OnAutoCollapseRefresh_Event()
        {
            restoreCollapseMode();
        }

        /// <summary>
        /// Usage counter. Counting starts in OnSpeakerOpened with a per-speaker monthly file and
        /// ends on speaker close or shutdown; every CountSDK call here first checks that a user is
        /// loaded.
        /// </summary>
        dgncounter.IDragonCounter counter = new CDragonCounter();

        private DgnMicStateConstants _micState;
        
        /// <summary>
        /// Any mic state report ends a pending toggle, which lets the timer clear the level meter
        /// again. The meter is then redrawn at zero for the new state.
        /// </summary>
        public void OnMicStateChanged(DgnMicStateConstants mic_state)
        {
            _view.TryFindResource("Sleeping_normal_Key");

            _micState = mic_state;
            _micChangeInProgress = false;

            switch (mic_state)
            {
                case DgnMicStateConstants.DgnMicStateConstants_MicOff:
                    _view.SetMicBrush_ThreadSafe("Off_normal_Key");
                    break;
                case DgnMicStateConstants.DgnMicStateConstants_MicOn:
                    _view.SetMicBrush_ThreadSafe("On_normal_Key");
                    break;
                case DgnMicStateConstants.DgnMicStateConstants_Sleeping:
                    _view.SetMicBrush_ThreadSafe("Sleeping_normal_Key");
                    break;
                default:
                    _view.SetMicBrush_ThreadSafe("Disabled_normal_Key");
                    break;
            }              
            ResetMicLevel();            
        }

        private void OnDragonBarMessageChanged(MessageConstants flags, string sMsg)
        {
            _MessageFlags = flags;
            _DragonBarMessage = sMsg;
            _view.UpdateMessage_ThreadSafe(flags, sMsg);
        }

        private double _vuLevel;
        private DateTime _vuLevelTimeStamp;

        private void OnVUMeterChanged(int Level, DgnMicVUConstants vUState) // ddv2
        {
            // Scales the 16-bit level to percent, dropping the two low bits, then stretches 25–58
            // percent onto 0–100. Example: Level 0x8000 gives 50, then (50−25)×3 = 75, so the view
            // gets 0.75. Level 0x4000 gives 25, then 0. Level 0xFFFF gives 99, then 222, clamped
            // to 100.
            double dLevel = (int)(((Level & 0xfffc) / 65535.0f) * 100);

            dLevel = (dLevel - 25) * 3;

            if (dLevel > 100)
            {
                dLevel = 100;
            }
            else if (dLevel < 0)
            {
                dLevel = 0;
            }

            // ddv2: override with sleeping if in sleep mode
            if (_micState == DgnMicStateConstants.DgnMicStateConstants_Sleeping)
            {
                vUState = DgnMicVUConstants.DgnMicVUConstants_MicSleeping;
            }
            // The timestamp lets the timer clear a meter left showing a level after the engine
            // stops sending updates.
            _vuLevel = dLevel;
            _vuLevelTimeStamp = DateTime.Now;
            _view.UpdateVU_ThreadSafe(vUState, dLevel / 100);
        }

        # region DialogBoxCheckImperfect
        /// <summary>
        /// Window that was in front before the pointer entered the bar. restorePreviousWindowHwnd
        /// gives focus back to it.
        /// </summary>
        private IntPtr g_hWnd = IntPtr.Zero;

        private bool IsMetroVisible()
        {
            return mSdk.IsMetroVisible();
        }
        #endregion
        
        /// <summary>
        /// Running state last read from the engine. IsMicReallyAvailable requires dgnbarRunning.
        /// </summary>
        private Interop.DNSSDK.DgnDragonBarRunningState mRunningState;
        /// <summary>
        /// Latest enabled-state bits from the engine. It starts at 0, so the inactive bit reads as
        /// clear until the first report.
        /// </summary>
        uint mdwState;

        /// <summary>
        /// Visibility decided by the last OnDisplayModeChanged call, kept for the view to query.
        /// </summary>
        bool mLastViewVisibility = false;
        public bool LastViewVisibility
        {
            get { return mLastViewVisibility; }
        }

        /// <summary>
        /// Decides in two steps whether the bar is visible. First, the mode must be SmallDock, or a
        /// non-hidden mode with bit value 2 set in AllowedDBMode while the metro surface is
        /// visible. Second, the running state may veto that. The saved last mode is updated only at
        /// the end, so the animation check sees the previous mode.
        /// </summary>
        private void OnDisplayModeChanged(DgnDragonBarModeConstants displayMode)
        {
            bool AllowDisplay = false;
            string sReason = "default";
            switch (displayMode)
            {
                // Mantis 13921/15007: This is a metro mode which we do not display.  
                case DgnDragonBarModeConstants.DgnDragonBarModeConstants_MetroFull:
                    break;

                case DgnDragonBarModeConstants.DgnDragonBarModeConstants_SmallDock:
                    break;

                default:
                    // ok to save as the last classic dragon bar mode unless it is one of the other metro modes
                    if (!((DgnDragonBarModeConstants.DgnDragonBarModeConstants_MetroMinimized == displayMode) || (DgnDragonBarModeConstants.DgnDragonBarModeConstants_HiddenMetro == displayMode)))
                    {
                        mLastClassicDragonBarMode = displayMode;
                    }
                    break;
            }

            bool shouldStartAnimation = false;

            if (DgnDragonBarModeConstants.DgnDragonBarModeConstants_SmallDock == displayMode)
            {
                sReason = "for displayMode";
                AllowDisplay = true;
                // The show animation runs only when SmallDock is newly entered, not on repeated
                // SmallDock reports.
                shouldStartAnimation = (!(displayMode == this.mLastDragonBarMode));
            }
            else if ((DgnDragonBarModeConstants.DgnDragonBarModeConstants_HiddenMetro != displayMode &&
                 ((int)mSdk.AllowedDBMode & 2) == 2 &&
                 IsMetroVisible()))
            {
                sReason = "for Metro";
                AllowDisplay = true;
            }
            mRunningState = mSdk.RunningState;
            switch (mRunningState)
            {
                case DgnDragonBarRunningState.dgnbarUp:
                    if (AllowDisplay)
                    {
                        // While the bar is up, display also needs at least one of these mask bits
                        // set in EnabledState. Example: 0x400 AND the mask gives 0x400, so the bar
                        // is shown; 0 hides it.
                        uint wFlags = mSdk.EnabledState;
                        uint wTest = 0x50400400u;
                        if ((wFlags & wTest) == 0)
                        {
                            sReason = "suppress on new user enabled, EnabledState=0x" + wFlags.ToString("X");
                            AllowDisplay = false;
                        }
                        else
                        {
                            sReason = sReason + ".  state=0x" + wFlags.ToString("X");
                        }
                    }
                    break;
                case DgnDragonBarRunningState.dgnbarStarting:
                case DgnDragonBarRunningState.dgnbarNewUserTutorial:
                    sReason = "dgnbarStarting or dgnbarNewUserTutorial";
                    AllowDisplay = false;
                    break;
            }
            
            mSdk.LogDragon("OnDisplayModeChanged to " + mRunningState + ". bVisible=" + AllowDisplay + ". Reason: " + sReason + " displayMode: " + displayMode);
          
            if (AllowDisplay)
            {
                // Without a loaded user, no speaker-open event has restored position and collapse
                // state, so they are restored here before showing.
                if (!mSdk.IsUserLoaded)
                {
                    restoreWindowPosition();
                    restoreCollapseMode();
                }
                OnSpeakerLanguageISOChanged(mSdk.SpeakerLanguageISO);
                
                _view.UpdateVisibility_ThreadSafe(Visibility.Visible, shouldStartAnimation);
            }
            else
            {
                _view.UpdateVisibility_ThreadSafe(Visibility.Collapsed, false);
            }
            // retain the mode and visibility from this notification.
            mLastDragonBarMode = displayMode;
            mLastViewVisibility = AllowDisplay;
        }

        /// <summary>
        /// Each change-only setter notifies just the flags that actually flip. Switching from
        /// Normal to Spell raises two notifications, for recognitionMode_Normal and
        /// recognitionMode_Spell.
        /// </summary>
        private void OnDragonBarRecognitionModeChanged_FromSdk(DgnRecognitionModeConstants recognitionMode)	
        {
            switch (recognitionMode)
            {
                case DgnRecognitionModeConstants.DgnRecognitionMode_Normal:
                    recognitionMode_Normal = 1;
                    recognitionMode_Dictation = 0;
                    recognitionMode_Command = 0;
                    recognitionMode_Number = 0;
                    recognitionMode_Spell = 0;
                    break;
                case DgnRecognitionModeConstants.DgnRecognitionMode_Dictation:
                    recognitionMode_Normal = 0;
                    recognitionMode_Dictation = 1;
                    recognitionMode_Command = 0;
                    recognitionMode_Number = 0;
                    recognitionMode_Spell = 0;
                    break;
                case DgnRecognitionModeConstants.DgnRecognitionMode_Command:
                    recognitionMode_Normal = 0;
                    recognitionMode_Dictation = 0;
                    recognitionMode_Command = 1;
                    recognitionMode_Number = 0;
                    recognitionMode_Spell = 0;
                    break;
                case DgnRecognitionModeConstants.DgnRecognitionMode_Number:
                    recognitionMode_Normal = 0;
                    recognitionMode_Dictation = 0;
                    recognitionMode_Command = 0;
                    recognitionMode_Number = 1;
                    recognitionMode_Spell = 0;
                    break;
                case DgnRecognitionModeConstants.DgnRecognitionMode_Spell:
                    recognitionMode_Normal = 0;
                    recognitionMode_Dictation = 0;
                    recognitionMode_Command = 0;
                    recognitionMode_Number = 0;
                    recognitionMode_Spell = 1;
                    break;

                default:
                    // then treat it as DgnRecognitionMode_Normal
                    recognitionMode_Normal = 1;
                    recognitionMode_Dictation = 0;
                    recognitionMode_Command = 0;
                    recognitionMode_Number = 0;
                    recognitionMode_Spell = 0;
                    break;
            }
        }

        /// <summary>
        /// The engine's main window comes first. Only when the bar is inactive does this process
        /// bring its own main window forward instead.
        /// </summary>
        private void OnDragonBarSwitched()
        {
            // do nothing more if the main window was brought up, otherwise do the following.
            if (RestoreForegroundDialog())
            {
                return;
            }

            // brings the main window to the foreground
            Utils.SetForegroundWindow(MainWindowHandle);
        }

        private void OnDragonBarShowContextHelp(object vProps)
        {
            _view.OnDragonBarShowContextHelp_ThreadSafe(vProps);
        }

        private void OnDragonBarHideContextHelp(uint msDelay)
        {
            _view.OnDragonBarHideContextHelp_ThreadSafe(msDelay);
        }

        private bool _bPollForTabletMode;

        private void OnDragonBarShowTip(object vProps)
        {
            // Showing any tip stops tablet polling. NotifyTipState restarts it only after a
            // non-tablet tip has been shown.
            _bPollForTabletMode = false; // we might come here from polling (in which case it is already false), but otherwise turn it off now to avoid the user seeing a flurry of tips
            _view.OnDragonBarShowTip_ThreadSafe(vProps);
        }

        /// <summary>
        /// The tip state is reported to the engine first. Then, after any tip other than the tablet
        /// tip reaches the shown state, a new 10-tick tablet countdown starts.
        /// </summary>
        public void NotifyTipState(uint id, uint nState)
        {
            mSdk.NotifyTipState(id, nState);
            if (nState == (uint)DragonbarSDKTipStates.dgnbar_shown_status && id != (uint)DragonbarSDKTips.dgnbar_tip_tablet_mode) 
            {
                StartTabletModePolling();
            }
        }

        /// <summary>
        /// Polling turns on only while tablet mode is still believed supported. Once
        /// CheckTabletModeTrigger reads -1, this never re-enables it.
        /// </summary>
        private void StartTabletModePolling()
        {
            _bPollForTabletMode = _bTabletModeSupported;
            _nTabletModeTimerCount = _tabletModeTimerCountdown;
        }

        private void OnDragonStartDictationModeEvent(bool bFirstTimeForProfile)
        {
            StartTabletModePolling();
        }

        private void OnDragonBarAction(XBarActionConstants action)
        {
            _view.OnDragonBarAction_ThreadSafe(action);
        }

        private void OnDragonBarStateChanged(uint dwState)
        {
            // Edge-triggered: the engine's main window is raised only on an inactive-to-active
            // transition. Example: old 0x08 and new 0x00 raises it, while 0x00 to 0x00 does
            // nothing.
            bool bWasinactive = (0 != (mdwState & DGNSDK_STATE_INACTIVE));
            mdwState = dwState;
            _view.UpdateEnabledState_ThreadSafe(dwState);
            if (bWasinactive && (dwState & DGNSDK_STATE_INACTIVE) == 0)
            {
                // the dragon bar became active again: raise the main window
                mSdk.PerformSDKOperation(SDKOperation.SDKOperation_BringUpFirstWindow);
            }
        }
        /// <summary>
        /// The running state alone does not carry the display mode, so the current mode is fetched
        /// and the full visibility decision is rerun.
        /// </summary>
        private void OnDragonRunningStateChanged(DgnDragonBarRunningState dwState)
        {
            mRunningState = dwState;
            restoreCollapseMode();
            DgnDragonBarModeConstants EnabledMode = mSdk.DisplayMode;
            OnDisplayModeChanged(EnabledMode);
        }
        private void OnSpeakerLanguageISOChanged(String isoLanguage)
        {
            _view.UpdateSpeakerLanguage_ThreadSafe(isoLanguage);
        }

        private void onTrackingCommandRecognize(int id)
        {
            _view.VoiceCommand_ThreadSafe(id);
        }

        private void OnCompatibilityStatusChanged()
        {
            // Only the full-text-control status sets the flag. Every other status clears it.
            if (mSdk.CompatibilityStatus == CompatibilityStatusConstants.CompatibilityStatusFullTextControl)
            {
                FullTextControl = true;
            }
            else
            {
                FullTextControl = false;
            }
        }

        /// <summary>
        /// Counts the user's menu choice and then sets the engine mode. Both steps need a loaded
        /// user. An unrecognized mode is sent as Normal without being counted.
        /// </summary>
        public void  OnRecognitionModeChangedByOurUser(DgnRecognitionModeConstants newMode)
        {
            switch(newMode)
	        {
		        case DgnRecognitionModeConstants.DgnRecognitionMode_Normal:
                    {
                        if (mSdk.IsUserLoaded)
                        {
                            counter.CountSDK("DragonBar::Menu::Recognition Mode Normal", false);
                        }
                    }
                break;

            case DgnRecognitionModeConstants.DgnRecognitionMode_Dictation:
                  {
                      if (mSdk.IsUserLoaded)
                      {
                          counter.CountSDK("DragonBar::Menu::Recognition Mode Dictation", false);
                      }
                  }
            break;	

          case DgnRecognitionModeConstants.DgnRecognitionMode_Command:
                 {
                     if (mSdk.IsUserLoaded)
                     {
                         counter.CountSDK("DragonBar::Menu::Recognition Mode Commands", false);
                     }
                 }
          break;	

          case DgnRecognitionModeConstants.DgnRecognitionMode_Number:
                {
                    if (mSdk.IsUserLoaded)
                    {
                        counter.CountSDK("DragonBar::Menu::Recognition Mode Numbers", false);
                    }
                }
          break;	
		  case DgnRecognitionModeConstants.DgnRecognitionMode_Spell:
                {
                    if (mSdk.IsUserLoaded)
                    {
                        counter.CountSDK("DragonBar::Menu::Recognition Mode Spelling", false);
                    }
                }
          break;	

		    default:
                newMode = DgnRecognitionModeConstants.DgnRecognitionMode_Normal;
	     break;
	        }

            if (mSdk.IsUserLoaded)
            {
                mSdk.RecognitionMode = newMode;
            }
        }

        private void onTimerPoll_Elapsed(object source, EventArgs e)
        {
            // The liveness check comes first. When it fails, shutdown stops the timer and
            // disconnects, and the early return keeps PumpEvents from running on a closed
            // connection.
            if (!IsDNSAlive())
            {
                shutdown();
                return;				
            }

            // Holds milliseconds. A nonzero meter older than 1000 ms is reset, but not while a mic
            // toggle is pending, so the meter is not cleared before the new state arrives.
            double ddv2CheckLevelFromIdleSec  = (DateTime.Now - _vuLevelTimeStamp).TotalMilliseconds;
            if ((_vuLevel != 0) && ddv2CheckLevelFromIdleSec > 1000 && !_micChangeInProgress) 
            {
                // if old, then zero out. don't reset to zero if false/pending mic state (ddv2)
                ResetMicLevel();
            }

            if (_isViewLoaded)
            {
                // Reading the view through the properties keeps bindings in step. A save happens
                // only when the window differs from the last saved spot.
                PositionX = _view.Left;
                PositionY = _view.Top;
                if (_PrePositionX != PositionX || _PrePositionY != PositionY)
                {
                    _view.SaveWindowPosition_ThreadSafe();
                    _PrePositionX = PositionX;
                    _PrePositionY = PositionY;

                }

                // poll for tablet mode if registry has changed
                if (_bPollForTabletMode)
                {
                    // Counts down once per one-second tick. At zero it reloads 10 and checks, so
                    // the first check comes about 10 seconds after polling starts.
                    if (--_nTabletModeTimerCount <= 0)
                    {
                        _nTabletModeTimerCount = _tabletModeTimerCountdown;
                        CheckTabletModeTrigger();
                    }
                }
            }

            // Pumps engine events on every tick that passed the liveness check, so handlers run on
            // this dispatcher thread.
            mSdk.PumpEvents();
        }

        // countdown in timer ticks until the next tablet mode check while _bPollForTabletMode is true
        int _nTabletModeTimerCount = _tabletModeTimerCountdown;
        bool _bTabletModeSupported = true;

        /// <summary>
        /// A -1 read turns tablet support off for the rest of the process. Any nonzero value asks
        /// the engine to show the tablet tip, and a 0 leaves polling running for the next check.
        /// </summary>
        private void CheckTabletModeTrigger()
        {
            int invalid = -1;

            int TabletModeVal = ReadTabletModeFromRegistry();

            // TabletMode not supported (win 10 only)
            if (TabletModeVal == invalid)
            {
                _bTabletModeSupported = _bPollForTabletMode = false; // "re" set even if it is confirmed here these are false already to make the intent of the logic clear.
                return;
            }

            // TabletMode supported.
            if (TabletModeVal != 0)
            {

                // not equal to 0 = tablet mode on
                mSdk.ShowTip((uint)DragonbarSDKTips.dgnbar_tip_tablet_mode, null);

            }
        }

        /// <summary>
        /// Redraws the meter at level zero through OnVUMeterChanged, which also sets _vuLevel to 0.
        /// The timer's stale-level reset therefore fires at most once until a new level arrives.
        /// </summary>
        private void ResetMicLevel()
        {
            DgnMicVUConstants vUstate;
            switch (_micState)
            {
                case DgnMicStateConstants.DgnMicStateConstants_MicOff:
                    vUstate = DgnMicVUConstants.DgnMicVUConstants_MicOff;
                    break;

                case DgnMicStateConstants.DgnMicStateConstants_Unknown:
                case DgnMicStateConstants.DgnMicStateConstants_MicOn:
                case DgnMicStateConstants.DgnMicStateConstants_Sleeping:
                    vUstate = vUstate = DgnMicVUConstants.DgnMicVUConstants_MicSleeping;
                    break;

                default:
                    vUstate = vUstate = DgnMicVUConstants.DgnMicVUConstants_MicOn;
                    break;
            }
            this.OnVUMeterChanged(0, vUstate);
        }

        /// <summary>
        /// Saves position and collapse state while still connected, ends counting, stops the timer
        /// so no further tick runs, disconnects and then ends the WPF application.
        /// </summary>
        private void shutdown()
        {
            if (mSdk.DisplayMode == DgnDragonBarModeConstants.DgnDragonBarModeConstants_SmallDock)
            {
                _view.SaveWindowPosition_ThreadSafe();
                saveCollapseState(mSdk.CollapseMode);
            }

            counter.EndCountingSDK();        

            mTimerPoll.Stop();

            mSdk.disconnectFromDNS();

            Application.Current.Shutdown();

        }

        /// <summary>
        /// Stores only the rounded left and top. The saved rectangle's width and height stay 0.
        /// </summary>
        public void saveWindowPosition()
        {
            if (mSdk.IsConnected && _isViewLoaded)
            {
                Rect rect;
                rect = new Rect();
                rect.X = Math.Round(_view.Left);
                rect.Y = Math.Round(_view.Top);
                mSdk.LastSavedWindowPosition = rect;
            }

        }

        /// <summary>
        /// A saved position of 0,0 is treated as no saved position, and the current values are kept
        /// (60,20 before any move). Errors are logged rather than thrown, because this runs from
        /// engine callbacks.
        /// </summary>
        private void restoreWindowPosition()
        {
            Rect pPos;
            pPos = mSdk.LastSavedWindowPosition;
            try
            {
                // Mantis 15773: Workaround situation where profiles saved old-fashioned way as 0,0 
                // This is ok as we're not allowed to save values of 0,0 within the client.
                if (pPos.X == 0 && pPos.Y == 0)
                {
                    PositionY = _PositionY;
                    PositionX = _PositionX;
                }
                else
                {
                    PositionY = pPos.Y;
                    PositionX = pPos.X;
                }
                _view.UpdatePosition_ThreadSafe(PositionX, PositionY, SmallDragonBar.LocationAdjustmentType.Default);
                VerboseLog("restoreWindowPosition : New Position of modern dragon bar : X:" + PositionX.ToString() + " Y:" + PositionY.ToString());
            }
            catch(Exception ex)
            {
                mSdk.LogDragon("restoreWindowPosition Exception Message = {0}" , ex.Message);
            }
        }

        #region Utilities
        /// <summary>
        /// createdNew is false when another process already holds the named semaphore. Keeping it
        /// in a static field keeps the handle open for the life of the process.
        /// </summary>
        private static bool isOnlyInstance()
        {
            bool bNew;
            singleInstanceWatcherSmall = new Semaphore(0, 1, DDWIN_SMALLDRAGONBAR_APP_SEMAPHORE, out bNew);
            return bNew;
        }

        static Semaphore singleInstanceWatcherSmall;

        /// <summary>
        /// Non-blocking liveness probe: WaitOne(0) returns at once. A missing event, a failed open
        /// or an unsignaled event all count as not alive. The handle is closed on every path.
        /// </summary>
        private bool IsDNSAlive()
        {
            bool isDNSAlive = false;
            EventWaitHandle evt_wait = null;
            try
            {
                evt_wait = EventWaitHandle.OpenExisting(DDWIN_SMALLDRAGONBAR_CONNECT_EVENT, EventWaitHandleRights.Synchronize);
                isDNSAlive = evt_wait.WaitOne(0);
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                isDNSAlive = false;
            }
            catch (Exception)
            {
                isDNSAlive = false;
            }
            finally
            {
                if (evt_wait != null)
                    evt_wait.Close();
            }

            return isDNSAlive;
        }
        #endregion

        #region Notification for view_model properties
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            // Copies the handler to a local so a concurrent unsubscribe cannot null it between the
            // check and the call.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Commands for onClick and other events        

        /// <summary>
        /// Each get builds a new command object. The command can execute only while the mic state
        /// is known.
        /// </summary>
        public ICommand SwitchMic // mic click handler
        {
            get
            {
                return new RelayCommand(SwitchMicExecute, CanSwitchMicExecute);
            }
        }


        // Our mic click handler.  Handling an explicit request to toggle.
        //
        // ddv2:  Provide an immediate response and just ignore anything in flight.
        //        The result is that rapid toggles just pendulum back and forth.
        //
        private bool _micChangeInProgress = false;

        /// <summary>
        /// The disabled and Bluetooth cases only raise the engine's window, and the Bluetooth case
        /// also posts a message. Otherwise the mic is toggled at once and the dialog operation
        /// follows.
        /// </summary>
        private void SwitchMicExecute() // the mic button click event
        {
            // do nothing if disenabled.
            if (isMicDisenabled())
            {
                RestoreForegroundDialog();
                return;
            }

            if (DgnDictationSourceConstants.DgnDictationSource_BlueTooth == mSdk.DictationSource)
            {
                mSdk.DragonBarMessage = ResourceHelper.GetString("ms_NoTurnOnSmartphoneFromUI", true);
                RestoreForegroundDialog();
                return;
            }

            _micChangeInProgress = true;
            mSdk.ToggleMicState();

            mSdk.PerformSDKOperation(SDKOperation.SDKOperation_MicOnOffWithDialog);
        }
        private bool CanSwitchMicExecute()
        {
            return _micState != DgnMicStateConstants.DgnMicStateConstants_Unknown;
		}
        /// <summary>
        /// True when no user is loaded or dictation is disallowed; either one disables the mic
        /// button's normal action.
        /// </summary>
        private bool isMicDisenabled()
        {
            return !mSdk.IsUserLoaded || !mSdk.IsDictationAllowed;
        }
        // Mantis 12132
        public bool IsMicReallyAvailable()
        {
            // Locked or unknown mic states fail first, before any engine query is made.
            if (_micState == DgnMicStateConstants.DgnMicStateConstants_Unknown) { return false; }

            if (_micState == DgnMicStateConstants.DgnMicStateConstants_Dragon_Locked) { return false; }

            if (_micState == DgnMicStateConstants.DgnMicStateConstants_Mic_Locked) { return false; }

            uint wMaskAllowedHotMic = 0x001E2002u;
            uint wCheckActive = 0x00008000u;
            // Passes only when every bit of the allowed mask is set and bit 0x8000 is clear.
            // Example: 0x001E2002 passes, 0x001EA002 fails on 0x8000, and 0x001E2000 fails on the
            // missing 0x2.
            if ((mdwState & (wMaskAllowedHotMic | wCheckActive)) != wMaskAllowedHotMic)
            {
                return false;
            }
            if (mRunningState != DgnDragonBarRunningState.dgnbarRunning)
            {
                return false;
            }
            if (!mSdk.IsUserLoaded)
            {
                return false;
            }
            if (!mSdk.IsDictationAllowed)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Listed sources use the mic button. Bluetooth and any source not listed fall through to
        /// false.
        /// </summary>
        public bool IsMicButtonUsedByDictationSource()
        {
            switch (mSdk.DictationSource)
                {
                    //    <string name="rs_DictationSource_Unknown">Unknown</string>                 0
                    //    <string name="rs_DictationSource_LocalMicrophone">Local Microphone</string> 1
                    //    <string name="rs_DictationSource_SoundFile">Sound File</string>             2
                    case DgnDictationSourceConstants.DgnDictationSource_Unknown:
                    case DgnDictationSourceConstants.DgnDictationSource_LocalMicrophone:
                    case DgnDictationSourceConstants.DgnDictationSource_SoundFile:
                        //    <string name="rs_DictationSource_VersaVox">VersaVox&#0174;</string>       10
                    case DgnDictationSourceConstants.DgnDictationSource_VersaVox:
                        //    <string name="rs_DictationSource_UsbRM7">USB mic</string>                 13
                    case DgnDictationSourceConstants.DgnDictationSource_UsbRM7:
                        //    <string name="rs_DictationSource_BrailleNote">BrailleNote</string>         14
                    case DgnDictationSourceConstants.DgnDictationSource_BrailleNote:
                        //    <string name="rs_DictationSource_DssAbc">Dss-Abc</string>                  15
                    case DgnDictationSourceConstants.DgnDictationSource_DssAbc:
                        //    <string name="rs_DictationSource_LocalTelephony">Local Telephony</string>  17
                    case DgnDictationSourceConstants.DgnDictationSource_LocalTelephony:
                        //    <string name="rs_DictationSource_Sonic">Sonic</string>                     22
                    case DgnDictationSourceConstants.DgnDictationSource_Sonic:
                        //    <string name="rs_DictationSource_Dfp">DFP</string>                         23
                    case DgnDictationSourceConstants.DgnDictationSource_Dfp:
                        return true;

                    //    <string name="rs_DictationSource_BlueTooth">Iphone (bluetooth)</string>    20
                    case DgnDictationSourceConstants.DgnDictationSource_BlueTooth:


                        default:
                        return false;
                }
        }
        public ICommand ShowDragonBarCommand
        {
            get
            {
                // The can-execute lambda lets SmallDock always run and allows other modes only
                // while the metro surface is hidden.
                return new DelegateCommand<DgnDragonBarModeConstants>(this.OnShowDragonBarExecute, (x) => CanShowDragonBarExecute(x));
            }
        }

        /// <summary>
        /// The choice is counted when a user is loaded. Metro-normal is mapped back to the last
        /// classic mode, and SmallDock only counts, since the bar is already in that mode.
        /// </summary>
        private void OnShowDragonBarExecute(DgnDragonBarModeConstants param)
        {

            if (mSdk.IsUserLoaded)
            {
                counter.CountSDK(COUNTER_KEY + param.ToString(), false);
            }

            if (DgnDragonBarModeConstants.DgnDragonBarModeConstants_MetroModeNormal == param)
            {
                mSdk.ChangeDisplayMode(mLastClassicDragonBarMode);
            }
            else if (param != DgnDragonBarModeConstants.DgnDragonBarModeConstants_SmallDock)
            { 
                mSdk.ChangeDisplayMode(param); 
            }
        }

        private bool CanShowDragonBarExecute(DgnDragonBarModeConstants param)
        {
            if (param == DgnDragonBarModeConstants.DgnDragonBarModeConstants_SmallDock)
            {
                return true;
            }
            return (!mSdk.IsMetroVisible());
        }

        public void OnSpeakerOpened()
        {
            // Zeroing the saved-position markers makes the next timer tick save the restored
            // position for the new speaker, unless the window sits at 0,0.
            restoreWindowPosition();
            _PrePositionX =_PrePositionY = 0;
            restoreCollapseMode();

            DateTime now = DateTime.Now;

            // Counting starts only when the speaker directory exists. The file name carries the
            // year and month, so each month gets its own counts file.
            if (System.IO.Directory.Exists(this.mSdk.SpeakerDirectory))
            {
                    counter.StartCountingSDK(this.mSdk.SpeakerDirectory + this.mSdk.SpeakerName + "\\counters\\counts-" + now.ToString("yyyy-MM") + ".xml");
            }
        }

        public void OnSpeakerClosing()
        {
            // Counting ends before the save, and the view-dependent saves run only once the view
            // has loaded.
            _bPollForTabletMode = false; // stop polling from finding settings (mainly the current speaker) gone and crashing

            counter.EndCountingSDK();


            if (_isViewLoaded)
            {
                _view.SaveWindowPosition_ThreadSafe();

                bool CollapseDock = mSdk.CollapseMode;

                saveCollapseState(CollapseDock);

                bool state = mSdk.IsAutoCollapseEnabledSmall;
                saveAutoCollapse(state);
            }
        }

        public ICommand MouseEnterCommand
        {
            get
            {
                return new RelayCommand(ExecuteMouseEnter, CanExecuteMouseEnter);
            }
        }

        private bool CanExecuteMouseEnter()
        {
            return true;
        }

        /// <summary>
        /// Remembers the previously focused application as the pointer enters the bar.
        /// </summary>
        private void ExecuteMouseEnter()
        {
            savePreviousWindowHwnd();
        }

        public ICommand MicMouseEnterCommand
        {
            get
            {
                return new RelayCommand(ExecuteMicMouseEnter, CanExecuteMouseEnter);
            }
        }

        /// <summary>
        /// Switches to the hover brush for known states. Other states leave the current brush.
        /// </summary>
        private void ExecuteMicMouseEnter()
        {
            switch (_micState)
            {
                case DgnMicStateConstants.DgnMicStateConstants_MicOff:                   
                   _view.SetMicBrush_ThreadSafe("Off_hover_Key");
                    break;
                case DgnMicStateConstants.DgnMicStateConstants_MicOn:                  
                    _view.SetMicBrush_ThreadSafe("On_hover_Key");
                    break;
                case DgnMicStateConstants.DgnMicStateConstants_Sleeping:       
                    _view.SetMicBrush_ThreadSafe("Sleeping_hover_Key");              
                    break;
                default:                  

                    break;
            }           
        }

        public ICommand MicMouseLeaveCommand
        {
            get
            {
                return new RelayCommand(ExecuteMicLeaveEnter, CanExecuteMouseEnter);
            }
        }

        /// <summary>
        /// Restores the normal brush on mouse leave for the three known states, matching
        /// OnMicStateChanged.
        /// </summary>
        private void ExecuteMicLeaveEnter()
        {          

            switch (_micState)
            {
                case DgnMicStateConstants.DgnMicStateConstants_MicOff:
                   
                    _view.SetMicBrush_ThreadSafe("Off_normal_Key");
                    break;
                case DgnMicStateConstants.DgnMicStateConstants_MicOn:
                     _view.SetMicBrush_ThreadSafe("On_normal_Key");
                    break;
                case DgnMicStateConstants.DgnMicStateConstants_Sleeping:
                   _view.SetMicBrush_ThreadSafe("Sleeping_normal_Key");
                    break;

          
            }           
        }

        public ICommand ComboClosedCommand
        {
            get
            {
                return new RelayCommand(ExecuteComboClosedCommand, CanExecuteComboClosedCommand);
            }
        }
        
        private bool CanExecuteComboClosedCommand()
        {
            return true;
        }

        /// <summary>
        /// Closing the drop-down returns focus to the window remembered on mouse enter.
        /// </summary>
        private void ExecuteComboClosedCommand()
        {
            restorePreviousWindowHwnd();
        }

        public ICommand PerformSDKOperationCmd
        {
            get
            {
                return new DelegateCommand<SDKOperation>(this.ExecutePerformSDKOperation);
            }
        }
        /// <summary>
        /// The operation is counted with a flag from isSDKOperationAScreen. The exit case stops the
        /// view's hook thread before the engine is asked to exit.
        /// </summary>
        private void ExecutePerformSDKOperation(SDKOperation param)
        {
            if (mSdk.IsUserLoaded)
            {
                counter.CountSDK(COUNTER_KEY + param.ToString(), isSDKOperationAScreen(param));
            }

            // stop tracking command thread, when it calls ExitDragonbar opeartion
            if (SDKOperation.SDKOperation_ExitDragonBar == param)
            {
                _view.StopHookThread();
            }

            mSdk.PerformSDKOperation(param);
        }
        private bool CanPerformSDKOperation(SDKOperation param)
        {
         	 return true;
        }
        
        private bool isSDKOperationAScreen(SDKOperation operation)
        {
            int op = (int)operation;

            // Inclusive integer ranges on the operation value. Example: 15 gives true, while 12,
            // 28 and 75 give false.
            if ((op >= 10 && op <= 11) || (op >= 14 && op <= 19) || (op >= 24 && op <= 27) ||
                (op >= 30 && op <= 36) || (op >= 43 && op <= 45) || op == 47 ||
                (op >= 50 && op <= 74) || op == 76 || op == 80)
            {
                return true;
            }
            return false;
        }

        
        /// <summary>
        /// The bar's own window is never stored, so g_hWnd keeps the last other foreground window.
        /// </summary>
        private void savePreviousWindowHwnd()
        {
            IntPtr newFrontmost = Utils.GetForegroundWindow();
            if (MainWindowHandle != newFrontmost)
            {
                g_hWnd = newFrontmost;
            }
        }
        
        public void restorePreviousWindowHwnd()
        {
            Utils.SetForegroundWindow(g_hWnd);
        }

        /// <summary>
        /// Short-circuits to false without calling the engine when the connection is down.
        /// </summary>
        public bool VerifyFeatureSet(int[] featureIndices)
        {
            return mSdk.IsConnected && mSdk.VerifyFeatureSet(featureIndices);
        }

        #endregion

        // collapse methods

        #region collapse
        private void saveCollapseState(bool state)
        {
            this.mSdk.CollapseMode = state;
        }

        /// <summary>
        /// Reads the collapse and auto-collapse flags from the engine and pushes both to the view.
        /// Failures are logged so engine callbacks do not throw.
        /// </summary>
        private void restoreCollapseMode()
        {
            bool else_on_off;
            bool state = mSdk.IsAutoCollapseEnabledSmall;

         else_on_off = mSdk.CollapseMode;
           
            try
            {
                _view.UpdateCollapseMode_ThreadSafe(else_on_off, state);
                VerboseLog("restoreCollapseMode : Last Collapse Mode of New dragon bar : " + else_on_off.ToString() + " Auto collapse="+state.ToString());
            }
            catch(Exception ex)
            {
                mSdk.LogDragon("restoreCollapseMode Exception Message = {0}", ex.Message);
            }
        }
        
        /// <summary>
        /// Counts the choice as Collapse or Expand before storing the new auto-collapse setting in
        /// the engine.
        /// </summary>
        public void saveAutoCollapse(bool state)
        {
            if (mSdk.IsUserLoaded)
            {
                counter.CountSDK(COUNTER_KEY + (state ? "DragonBar Collapse" : "DragonBar Expand"), false);
            }

            this.mSdk.IsAutoCollapseEnabledSmall = state;
        }

        #endregion

        public void countShowLastMessageBtnClicks()
        {
            if (mSdk.IsUserLoaded)
            {
                counter.CountSDK("DragonBar::Menu::Show Last Message", false);
            }
        }

        // new method in mantis 17305 in order to set in the y position depending on the tablet mode.
        public int ReadTabletModeFromRegistry()
        {
            // -1 stands for unsupported. GetValue returns null when the key is missing and -1 when
            // the value is missing. A value that is not a DWORD fails the int cast, which is
            // caught, so -1 is returned.
            int result = -1; // not supported

            String regPath = @"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\ImmersiveShell";

            object keyValue = Registry.GetValue(regPath, "TabletMode", -1);

            if (keyValue != null)
            {
                try
                {
                    result = (int)keyValue;
                }
                catch (Exception)
                {
                }
            }

            return result;
        }
    }


}
