/*
 * Plain stand-in for the dictation engine's SDK host objects that the dragon bar drives: the
 * engine itself can't be had. It is not the engine: it holds the state the bar reads and sets,
 * answers "connected" when the bar connects and raises no engine events of its own. Only the
 * members that the bar calls are here. The namespaces that the bar names but takes nothing from
 * stand empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using Interop.DNSSDK;

namespace SDKWrapper
{
    public delegate void MicStateChanged_EventHandler(DgnMicStateConstants micState);
    public delegate void DragonBarMessageChanged_EventHandler(MessageConstants flags, string message);
    public delegate void VUMeterChanged_EventHandler(int level, DgnMicVUConstants state);
    public delegate void DragonBarDisplayModeChanged_EventHandler(DgnDragonBarModeConstants displayMode);
    public delegate void DragonBarRecognitionModeChanged_EventHandler(DgnRecognitionModeConstants recognitionMode);
    public delegate void SpeakerOpened_EventHandler();
    public delegate void SpeakerClosing_EventHandler();
    public delegate void SDKConnected_EventHandler();
    public delegate void SpeakerLanguageISOChanged_EventHandler(string isoLanguage);
    public delegate void DragonBarCompatibilityStatusChanged_EventHandler();

    public enum SDKOperation
    {
        SDKOperation_BringUpFirstWindow = 1,
        SDKOperation_ExitDragonBar = 2,
        SDKOperation_MicOnOffWithDialog = 3,
        sdkonCollapseDragonBar = 4,
    }

    // Where a tip is placed: by the application, the toolbar or the editing point.
    public enum DgnContextHelpViewConstants
    {
        xhelpViewApplication = 0,
        xhelpViewToolbar = 1,
        xhelpViewEditingPoint = 2,
    }

    // Window calls of user32, which the engine's wrapper passes on.
    public static class Utils
    {
        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr hWnd, int index);

        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hWnd, int index, int newLong);
    }

    public class DNSSDKConnection
    {
        public delegate void DragonBarSwitched_EventHandler();
        public delegate void DragonBarEnableStateChanged_EventHandler(uint state);
        public delegate void TrackingCommand_EventHandler(int id);
        public delegate void DragonBarShowContextHelp_EventHandler(object props);
        public delegate void DragonBarHideContextHelp_EventHandler(uint msDelay);
        public delegate void DragonBarStartDictationMode_EventHandler(bool firstTimeForProfile);
        public delegate void DragonBarAction_EventHandler(XBarActionConstants action);
        public delegate void DragonBarRunningStateChanged_EventHandler(DgnDragonBarRunningState state);
        public delegate void DragonBarShowTip_EventHandler(object props);

        // Bits that the bar puts on a feature ID: a NOT test and an OR test.
        public enum FeatureTestORNot_flags
        {
            FEATURE_TEST_NOT = 0x10000000,
            FEATURE_TEST_OR = 0x20000000,
        }

        public class VoiceCommandInfo
        {
            public int ID { get; set; }
            public string CommandString { get; set; }
            public bool Enabled { get; set; }
        }

        public event MicStateChanged_EventHandler MicStateChanged_Event;
        public event DragonBarMessageChanged_EventHandler DragonBarMessageChanged_Event;
        public event VUMeterChanged_EventHandler VUMeterChanged_Event;
        public event DragonBarDisplayModeChanged_EventHandler DragonBarDisplayModeChanged_Event;
        public event DragonBarRecognitionModeChanged_EventHandler DragonBarRecognitionModeChanged_Event;
        public event SpeakerOpened_EventHandler SpeakerOpened_Event;
        public event SpeakerClosing_EventHandler SpeakerClosing_Event;
        public event DragonBarSwitched_EventHandler DragonBarSwitched_Event;
        public event DragonBarEnableStateChanged_EventHandler DragonBarEnableStateChanged_Event;
        public event SDKConnected_EventHandler SDKConnected_Event;
        public event SpeakerLanguageISOChanged_EventHandler SpeakerLanguageISOChanged_Event;
        public event TrackingCommand_EventHandler TrackingCommand_Event;
        public event DragonBarShowContextHelp_EventHandler DragonBarShowContextHelp_Event;
        public event DragonBarHideContextHelp_EventHandler DragonBarHideContextHelp_Event;
        public event DragonBarStartDictationMode_EventHandler DragonBarStartDictationMode_Event;
        public event DragonBarAction_EventHandler DragonBarAction_Event;
        public event DragonBarCompatibilityStatusChanged_EventHandler CompatibilityStatusChanged_Event;
        public event DragonBarRunningStateChanged_EventHandler DragonBarRunningStateChanged_Event;
        public event DragonBarShowTip_EventHandler DragonBarShowTip_Event;
        public event Action AutoCollapseRefresh_Event;

        public bool IsConnected { get; private set; }
        public uint EnabledState { get; set; }
        public uint AllowedDBMode { get; set; }
        public uint TranscriptionState { get; set; }
        public DgnMicStateConstants MicState { get; set; }
        public DgnDragonBarModeConstants DisplayMode { get; set; }
        public DgnDragonBarRunningState RunningState { get; set; }
        public DgnRecognitionModeConstants RecognitionMode { get; set; }
        public DgnDictationSourceConstants DictationSource { get; set; }
        public DgnLanguageConstants AppLanguage { get; set; }
        public CompatibilityStatusConstants CompatibilityStatus { get; set; }
        public string DictationSourceName { get; set; }
        public string DragonBarMessage { get; set; }
        public string SpeakerLanguageISO { get; set; }
        public string SpeakerName { get; set; }
        public string SpeakerDirectory { get; set; }
        public bool IsUserLoaded { get; set; }
        public bool IsDictationAllowed { get; set; }
        public bool CollapseMode { get; set; }
        public bool IsAutoCollapseEnabledSmall { get; set; }
        public bool ShouldHideSupportMenuItems { get; set; }
        public Rect LastSavedWindowPosition { get; set; }

        readonly HashSet<int> features = new HashSet<int>();

        public void connectToDNS()
        {
            IsConnected = true;
            SDKConnected_Event?.Invoke();
        }

        public void disconnectFromDNS()
        {
            IsConnected = false;
        }

        public void PumpEvents()
        {
        }

        // Each entry is a feature ID, maybe with the NOT bit (must be missing) or the OR bit (one
        // of the OR entries is enough).
        public bool VerifyFeatureSet(int[] featureIndices)
        {
            bool anyOr = false, orFound = false;
            foreach (int entry in featureIndices)
            {
                int id = entry & 0xFFFFFF;
                bool has = features.Contains(id);
                if ((entry & (int)FeatureTestORNot_flags.FEATURE_TEST_OR) != 0)
                {
                    anyOr = true;
                    orFound |= has;
                }
                else if ((entry & (int)FeatureTestORNot_flags.FEATURE_TEST_NOT) != 0 ? has : !has)
                    return false;
            }
            return !anyOr || orFound;
        }

        public void PerformSDKOperation(SDKOperation operation)
        {
            LogDragon("SDK operation " + operation);
        }

        public void ChangeDisplayMode(DgnDragonBarModeConstants mode)
        {
            DisplayMode = mode;
            DragonBarDisplayModeChanged_Event?.Invoke(mode);
        }

        public void ToggleMicState()
        {
            MicState = MicState == DgnMicStateConstants.dgnmicOn ? DgnMicStateConstants.dgnmicOff : DgnMicStateConstants.dgnmicOn;
            MicStateChanged_Event?.Invoke(MicState);
        }

        public void SetMicOption(DgnMicOptionConstants option, bool on)
        {
        }

        public string GetDragonBarMessage(ref MessageConstants flags)
        {
            return DragonBarMessage;
        }

        public string getDictationSourceName()
        {
            return DictationSourceName;
        }

        public void RefreshDictationSourceName()
        {
        }

        public bool IsMetroVisible()
        {
            return false;
        }

        public bool IsSingleUserProfileNMSMode()
        {
            return false;
        }

        public bool IsDefaultRoamingUserMasterLocationAvailable()
        {
            return false;
        }

        public void ActivateVoiceMenu(string menuName, bool open)
        {
        }

        public void RegisterVoiceCommands(string appName, string menuName, string clickString, List<VoiceCommandInfo> commands, bool replace)
        {
        }

        public void NotifyTipState(uint id, uint state)
        {
        }

        public void ShowTip(uint id, object props)
        {
        }

        public void ShowTipHelp(uint id)
        {
        }

        public void LogDragon(string format, params object[] args)
        {
            Console.Error.WriteLine(args.Length == 0 ? format : string.Format(format, args));
        }
    }
}

namespace SDKWrapper.Design { }
namespace SpeechMicrophone { }
namespace ProfileReference { }
namespace DragonReference { }
namespace DragonStatusReference { }
namespace DragonbarBroker { }

namespace dgncounter
{
    public interface IDragonCounter
    {
        void StartCountingSDK(string file);
        void CountSDK(string key, bool isScreen);
        void EndCountingSDK();
    }

    // Counts in memory between start and end; the engine's counter writes them to the file.
    public class CDragonCounter : IDragonCounter
    {
        readonly Dictionary<string, int> counts = new Dictionary<string, int>();

        public void StartCountingSDK(string file)
        {
            counts.Clear();
        }

        public void CountSDK(string key, bool isScreen)
        {
            counts.TryGetValue(key, out int n);
            counts[key] = n + 1;
        }

        public void EndCountingSDK()
        {
            counts.Clear();
        }
    }
}

namespace DragonbarUtils
{
    // The bar's global mouse and keyboard hook, a Windows hook that can't be set here: no event
    // comes.
    public class HookMgr
    {
        public enum HookEventType
        {
            MouseClick,
            Keystroke,
        }

        readonly Action<HookEventType> callback;

        public HookMgr(Action<HookEventType> callback)
        {
            this.callback = callback;
        }

        public bool IsCallbackEnabled { get; set; }

        public void StopHookThread()
        {
            IsCallbackEnabled = false;
        }
    }
}
