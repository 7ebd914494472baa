/*
 * Runs the floating speech bar window. State arrives from the view model and SDK wrapper through
 * _ThreadSafe methods that queue work onto the dispatcher; state flags are then applied to menus
 * through a static table of rules keyed by XAML element names. Expanding and collapsing go through
 * AutoCollapseHelper, SetNubby and AnimateWings, gated by an override bit mask, drag state and
 * foreground-window checks. Delayed work goes through DoLater, whose per-slot ticket counters let
 * later calls cancel earlier ones. Voice command IDs are positions in mVCTList, which Init must
 * fill before menus are localized. Context help, tips and the confirmation balloon share the
 * screen-clamping helpers.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Win32;
using SDKWrapper;
using Interop.DNSSDK;
using System.Windows.Media;
using DragonbarUtils;
using dragonbar.View;
using dragonbar.Model;
using dragonbar.Utilities;
using System.Threading;
using Controls = System.Windows.Controls;
using Input = System.Windows.Input;
using Media = System.Windows.Media;

namespace dragonbar
{
    public partial class MicView : Window
    {
        #region Constants

        /// <summary>
        /// Win32 message numbers handled in WndProc. For WM_ACTIVATE the low word of wParam is one
        /// of the WA_ values below; for WM_MOUSEACTIVATE the high word of lParam carries the mouse
        /// message that caused the activation, which is compared with WM_POINTERDOWN.
        /// </summary>
        const int WM_ACTIVATE = 0x0006;
        const int WM_MOUSEACTIVATE = 0x0021;
        const int WM_POINTERDOWN = 0x0246;
        const int WA_INACTIVE = 0;
        const int WA_ACTIVE = 1;
        const int WA_CLICKACTIVE = 2;

        /// <summary>
        /// Slot numbers in the static mDoLaterTickets array. Each slot is a counter, and bumping it
        /// cancels every DoLater timer that was scheduled with that slot. CancelTicket never bumps
        /// DummyTicket. Count sizes the array, so any new slot must be declared before it.
        /// </summary>
        enum DoLaterTickets // index for mDoLaterTickets
        {
            DummyTicket = 0,
            MessageFadeoutTicket = 1,
            AutoSizeTicket = 2,
            CloseSpeechOptionTicket = 3,
            GotItBalloonTicket = 4,
            Count = 5
        }

        /// <summary>
        /// How AdjustLocationToStayOnScreen clamps a position. Default and CenterPoint keep only
        /// the window's centre on screen, and FullRect keeps the whole window rectangle. NubbieRect
        /// keeps only the middle part that remains after _widthOfWings is removed from both sides.
        /// </summary>
        public enum LocationAdjustmentType
        {
            Default = 0,
            CenterPoint = 1,
            FullRect = 2,
            NubbieRect = 3
        }


        /// <summary>
        /// Bits of _autoCollapseOverride. Any nonzero value makes AutoCollapseHelper,
        /// OnReallyActivated and OnReallyDeactivated leave the bar's size alone. Each bit is set
        /// and cleared by its own owner: grabber hover, running state, context help aimed at the
        /// bar, balloon or tip, and touch or stylus. Clearing one bit does not release the others.
        /// </summary>
        const UInt32 AutoCollapseOverride_Off = 0;
        const UInt32 AutoCollapseOverride_Grabber = 1;
        const UInt32 AutoCollapseOverride_Metro = 4;
        const UInt32 AutoCollapseOverride_RunningState = 8;
        const UInt32 AutoCollapseOverride_ContextHelp = 16;
        const UInt32 AutoCollapseOverride_GotItBalloon = 32;
        const UInt32 AutoCollapseOverride_Touch = 64;
        /// <summary>
        /// Default fade-in length and default wait before a fade-out, both in milliseconds.
        /// FadeElement, FadeOutLater and FlashMessage use them.
        /// </summary>
        const int _FadeInTime = 100;
        const int _FadeOutTime = 3000;

        /// <summary>
        /// SM_CYCAPTION is the GetSystemMetrics index for the caption bar height. LogicalDPI is the
        /// 96 units per inch that WPF positions are measured in, and the pixel conversions below
        /// use it.
        /// </summary>
        const int SM_CYCAPTION = 4;
        const double LogicalDPI = 96.0;

        #endregion

        /// <summary>
        /// Reads the caption height when context help is centred over another application's window.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int GetSystemMetrics(int smIndex);

        /// <summary>
        /// Application name under which every menu and combo box voice command list is registered
        /// with the SDK wrapper.
        /// </summary>
        public const string VC_AppName = "Full_DragonBar";


        #region MENU RULES

        /// <summary>
        /// Virtual key code of the Ctrl key. MicIconName_Click tests it through GetAsyncKeyState.
        /// </summary>
        const int VK_CONTROL = 0x11;

        /// <summary>
        /// The high bit (0x8000) of the returned value is set while the key is down at the moment
        /// of the call.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int GetAsyncKeyState(int vKey);


        /// <summary>
        /// Rules for each named menu item and for the recognition mode combo box, keyed by XAML
        /// element name and looked up by GetMenuRules. RequireSetBits and RequireClearBits decide
        /// enablement against mStateFlags through testBits. RequireFeatures decides visibility
        /// through the view model's VerifyFeatureSet. The subclasses add visibility bits, language
        /// lists, a wing check for top menus, or delegates. The table is static, so the ID stored
        /// in each rule at registration is shared across MicView instances. A name that is not in
        /// the table gets a plain MenuRules added on first lookup.
        /// </summary>
        public static Dictionary<string, MenuRules> mMenuRulesDictionary = new Dictionary<string, MenuRules>()
        {
            {"miTop", new MenuRules_TopLevel()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_REQUIRE_VisibleAndEnabled,
            }},
            {"mi_DB_ModernFloating2", new MenuRulesEx()
            { 
                DelegateVisibleLogic = delegate (uint stateFlags, MicView mv)
                { 
                    // This test is inverted: the item is hidden when this feature set verifies and
                    // shown when it does not. Enablement needs no state bits because this rule
                    // sets none, and the enable delegate returns true.
                    int [] requireFeatures = new int [1] 
                    {
                        (int) SharedEnums.DgnFeature.DGNSDKF_MODERN_FLOATING2_DB,		// 185
                    };
                    MicViewModel mvm = mv.DataContext as MicViewModel;
                    if (mvm.VerifyFeatureSet(requireFeatures)) 
                    {
                        return false;
                    }
                    return true;
                },

                DelegateEnableLogic = delegate (uint stateFlags, MicView mv)
                { 
                    return true; 
                }
            }},

            {"mi_Profile", new MenuRules_TopLevel()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_REQUIRE_VisibleAndEnabled,
            }},
            {"mi_Profile_NewUserProfile", new MenuRulesEx()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_DICTATION_SOURCE_READY,
                RequireFeatures = new int[2]
                { 	(int)SharedEnums.DgnFeature.DGNSDKF_DRAGON_CUSTOMER_USER_GUIDE,				// 40
                    (int)SharedEnums.DgnFeature.DGNSDKF_USERS_MUST_SPECIFY_USERNAME, 				// 60
                },
                DelegateVisibleLogic = delegate (uint stateFlags, MicView mv)
                { 
                    // always allow this to be visible (if rules above are met)
                    return true;
                },

                DelegateEnableLogic = delegate (uint stateFlags, MicView mv)
                { 
                    // Enable logic, traced case by case. Without this feature the item is enabled.
                    // With the feature and login disabled, it is enabled. With login enabled but
                    // no user logged in, it is disabled. With a logged-in user, it is disabled
                    // only when a profile is selected and either a dictation source is selected or
                    // the current vocabulary is ready. MenuRulesEx has already required
                    // DICTATION_SOURCE_READY before this delegate runs.
                    int [] requireFeatures = new int [1] 
                    {
                        (int) SharedEnums.DgnFeature.DGNSDKF_ONLY_ENGLISH_DEFAULT_USER,		// 68

                    };
                    MicViewModel mvm = mv.DataContext as MicViewModel;
                    if (mvm.VerifyFeatureSet(requireFeatures)) 
                    {
                        if (testBits(stateFlags, DgnDragonBarEnableConstants.DGNDB_STATE_LOGIN_ENABLED, 
                                                0)) 
                        {
                            if (testBits(stateFlags, DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOGGED_IN,
                                    0)) 
                            {
                                if (testBits(stateFlags, DgnDragonBarEnableConstants.DGNDB_STATE_DICTATION_SOURCE_SELECTED,
                                        0) ||
                                    testBits(stateFlags, DgnDragonBarEnableConstants.DGNDB_STATE_CURRENT_VOCABULARY_READY,
                                        0))
                                {
                                    if (testBits(stateFlags, DgnDragonBarEnableConstants.DGNDB_STATE_USER_PROFILE_SELECTED,
                                            0))
                                    {
                                        return false;
                                    }
                                }

                                return true;
                            }
                            return false;
                        }
                        return true;
                    }
                    return true;
                }
            }},
            {"mi_Profile_AddDictationSource", new MenuRules_WithVisibilityFlags()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_CURRENT_USER_HAS_PROFILE 
                                | DgnDragonBarEnableConstants.DGNDB_STATE_DICTATION_SOURCE_READY
                                | DgnDragonBarEnableConstants.DGNDB_STATE_AUDIO_SETUP_ENABLED,
                RequireFeatures = new int [2]
                {
                    FF_NOT(SharedEnums.DgnFeature.DGNSDKF_DRAGON_CUSTOMER_USER_PROFILE_VERSION_2_0_OR_LATER), // 140
                    (int)SharedEnums.DgnFeature.DGNSDKF_CAN_EDIT_CURRENT_USER_PROFILE, 				// 58
                }
            }},

            {"mi_Profile_AddVocabulary", new MenuRules_WithVisibilityFlags()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_CURRENT_USER_HAS_PROFILE, 
                RequireFeatures = new int [1]
                { 	(int)SharedEnums.DgnFeature.DGNSDKF_CAN_MANAGE_USER_VOCABULARIES 			// 59
                }
            }},

            {"mi_Profile_Login", new MenuRules_WithVisibilityFlags()
            { 
                RequireClearBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOGGED_IN, 
                VisibilitySetBits = DgnDragonBarEnableConstants.DGNDB_STATE_LOGIN_ENABLED
            }},

            {"mi_Profile_Logout", new MenuRules_WithVisibilityFlags()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOGGED_IN, 
                VisibilitySetBits = DgnDragonBarEnableConstants.DGNDB_STATE_LOGIN_ENABLED
            }},

            {"mi_Profile_Change_Password", new MenuRules_WithVisibilityFlags()
            { 
                RequireSetBits = DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOGGED_IN 
                                  | DgnDragonBarEnableConstants.DGNDB_STATE_CHANGE_PASSWORD_ENABLED, 
                VisibilitySetBits = DgnDragonBarEnableConstants.DGNDB_STATE_LOGIN_ENABLED, 
            }},

            {"mi_Profile_OpenUserProfile", new MenuRules_ManageProfile()
            { 
            }},

            {"mi_Profile_CloseUserProfile", new MenuRules_WithVisibilityFlags()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_CURRENT_USER_HAS_PROFILE
                                | DgnDragonBarEnableConstants.DGNDB_STATE_USER_ACTIONS_ENABLED,
            }},

            {"mi_Profile_SaveUserProfile", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_CURRENT_USER_HAS_PROFILE
                                | DgnDragonBarEnableConstants.DGNDB_STATE_SAVE_USER_ENABLED
                                | DgnDragonBarEnableConstants.DGNDB_STATE_DRAGON_READY,
            }},

            {"mi_Profile_ManageUserProfile", new MenuRules_ManageProfile()
            { 
                RequireFeatures = new int [1]
                { 	(int)SharedEnums.DgnFeature.DGNSDKF_USERS_MUST_SPECIFY_USERNAME, 				// 60

                }
            }},

            {"mi_Profile_PrepareUserProfile", new MenuRules_WithVisibilityFlags()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_CURRENT_USER_HAS_PROFILE
                                | DgnDragonBarEnableConstants.DGNDB_STATE_USER_PROFILE_READY,
                RequireClearBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED,
                RequireFeatures = new int [1]
                { 	(int)SharedEnums.DgnFeature.DGNSDKF_CAN_OPTIMIZE_USER_PROFILES			// 51
                }
            }},

            {"mi_Profile_BackupUserProfile", new MenuRules_WithVisibilityFlags()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED 
                                | DgnDragonBarEnableConstants.DGNDB_STATE_CURRENT_USER_HAS_PROFILE,
                RequireClearBits =  DgnDragonBarEnableConstants.DGNDB_STATE_ANY_BACKUP_RESTORE_ACTIVE
                                | DgnDragonBarEnableConstants.DGNDB_STATE_INC_BACKUP_ACTIVE,
                RequireFeatures = new int [1]
                { 	(int)SharedEnums.DgnFeature.DGNSDKF_STANDARD_PROFILE_BACKUP_RESTORE		// 124
                }
            }},

            {"mi_Profile_RestoreUserProfile", new MenuRules_WithVisibilityFlags()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED 
                                | DgnDragonBarEnableConstants.DGNDB_STATE_CURRENT_USER_HAS_PROFILE,
                RequireClearBits =  DgnDragonBarEnableConstants.DGNDB_STATE_ANY_BACKUP_RESTORE_ACTIVE 
                                  | DgnDragonBarEnableConstants.DGNDB_STATE_INC_BACKUP_ACTIVE,
                RequireFeatures = new int [1] { 	(int)SharedEnums.DgnFeature.DGNSDKF_STANDARD_PROFILE_BACKUP_RESTORE } // 124
            }},

            {"mi_Profile_DragonAnywhere", new MenuRules_WithLanguageRestriction()
            { 
                RequireFeatures = new int [1] { 	(int)SharedEnums.DgnFeature.DGNSDKF_255_IS_CS_CLOUD_SERVER }, // 123
                VisibilityClearBits = DgnDragonBarEnableConstants.DGNDB_STATE_FILTER_UNWANTED_AUDIO,   // the FTSService will crash if Filter Unwanted Audio is ON
                RestrictedAppLanguages = new List<DgnLanguageConstants>
                                        {DgnLanguageConstants.dlcFrenchFrance,DgnLanguageConstants.dlcItalianItaly,
                                        DgnLanguageConstants.dlcSpanishSpain,DgnLanguageConstants.dlcDutchNetherlands}

            }},

            {"mi_Profile_SubscriptionInfo", new MenuRules_WithLanguageRestriction()
            { 
                VisibilitySetBits = DgnDragonBarEnableConstants.DGNDB_STATE_FILTER_UNWANTED_AUDIO,
				RestrictedAppLanguages = new List<DgnLanguageConstants>()
                                        {DgnLanguageConstants.dlcFrenchFrance,DgnLanguageConstants.dlcItalianItaly,
                                        DgnLanguageConstants.dlcSpanishSpain,DgnLanguageConstants.dlcDutchNetherlands}
            }},

            {"mi_Tools", new MenuRules_TopLevel()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_REQUIRE_VisibleAndEnabled,
            }},

            {"mi_Tools_DragonPad", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED
                                | DgnDragonBarEnableConstants.DGNDB_STATE_DICTATION_IS_ALLOWED,
                RequireFeatures = new int [1]
                { (int)SharedEnums.DgnFeature.DGNSDKF_NEW_DRAGON_PAD				// 25
                }
            }},

            {"mi_Tools_DictationBox", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED
                                | DgnDragonBarEnableConstants.DGNDB_STATE_DICTATION_SOURCE_READY
                                | DgnDragonBarEnableConstants.DGNDB_STATE_DICTATION_IS_ALLOWED,
                RequireFeatures = new int [2]
                {	(int)SharedEnums.DgnFeature.DGNSDKF_NEW_DRAGON_PAD,				// 25
                    (int)SharedEnums.DgnFeature.DGNSDKF_CAN_OPTIMIZE_USER_PROFILES 				// 51
                }
            }},

            {"mi_Tools_TranscribeRecording", new MenuRulesEx()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_DICTATION_IS_ALLOWED
                                | DgnDragonBarEnableConstants.DGNDB_STATE_USER_ACTIONS_ENABLED,
                DelegateVisibleLogic = delegate (uint stateFlags, MicView mv)
                { 
                    // This rule sets no RequireFeatures, so the base check passes, and this
                    // delegate returns true. The item is therefore shown in every state.
                    return true; 
                },

                DelegateEnableLogic = delegate (uint stateFlags, MicView mv)
                { 
                    // testBits here requires AUDIO_SETUP_ENABLED set and DICTATION_SOURCE_READY
                    // clear. The transcription state is consulted only in that case. Any other
                    // combination that passed the base bits leaves the item enabled.
                    if (testBits(stateFlags, DgnDragonBarEnableConstants.DGNDB_STATE_AUDIO_SETUP_ENABLED,
                                            DgnDragonBarEnableConstants.DGNDB_STATE_DICTATION_SOURCE_READY)) 
                    {
                        MicViewModel mvm = mv.DataContext as MicViewModel;
                        uint ats = mvm.mSdk.TranscriptionState;
                        // The item is disabled when TranscriptionState shares no bit with 5, that
                        // is when neither bit 0 nor bit 2 is set. For example, a state of 2
                        // disables it and a state of 4 keeps it enabled.
                        uint reqState = 5u;

                        if ( 0 == (reqState & ats) ) 
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }},

            {"mi_Tools_AutoTranscribeFolderAgent", new MenuRules()
            { 
                RequireFeatures = new int [1]
                {  	(int)SharedEnums.DgnFeature.DGNSDKF_DRAGON_CUSTOMER_CAN_TRANSCRIBE			// 110
                }
            }},

            {"mi_Tools_AddNewCommandAutoText", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED
                                | DgnDragonBarEnableConstants.DGNDB_STATE_CUSTOM_COMMANDS_ENABLED,
                RequireFeatures = new int [4]
                {  FF_OR(SharedEnums.DgnFeature.DGNSDKF_LEARNING_GLOBAL_AUTOTEXTS_CANDIDATE),	// 108
                   FF_OR(SharedEnums.DgnFeature.DGNSDKF_NONBASE_VOCAB_COMMANDS_MACROS),		// 129
                   FF_OR(SharedEnums.DgnFeature.DGNSDKF_SIMPLIFY_CUSTOM_COMMANDS),			// 156
                   FF_OR(SharedEnums.DgnFeature.DGNSDKF_CAN_UNWIND_CUSTOM_COMMANDS)			// 67
                }
            }},

            {"mi_Tools_ManageCustomCommands", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED
                                | DgnDragonBarEnableConstants.DGNDB_STATE_CUSTOM_COMMANDS_ENABLED,
                RequireFeatures = new int [4]
                {  FF_OR(SharedEnums.DgnFeature.DGNSDKF_LEARNING_GLOBAL_AUTOTEXTS_CANDIDATE),	// 108
                   FF_OR(SharedEnums.DgnFeature.DGNSDKF_NONBASE_VOCAB_COMMANDS_MACROS),		// 129
                   FF_OR(SharedEnums.DgnFeature.DGNSDKF_SIMPLIFY_CUSTOM_COMMANDS),			// 156
                   FF_OR(SharedEnums.DgnFeature.DGNSDKF_CAN_UNWIND_CUSTOM_COMMANDS)			// 67
                }
            }},

            {"mi_Tools_AddNewCommand", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED
                                | DgnDragonBarEnableConstants.DGNDB_STATE_CUSTOM_COMMANDS_ENABLED,
                RequireFeatures = new int [4]
                {  	FF_OR(SharedEnums.DgnFeature.DGNSDKF_LEARNING_GLOBAL_AUTOTEXTS_CANDIDATE),				// 108
                    FF_OR(SharedEnums.DgnFeature.DGNSDKF_NONBASE_VOCAB_COMMANDS_MACROS),					// 129
                    FF_OR(SharedEnums.DgnFeature.DGNSDKF_SIMPLIFY_CUSTOM_COMMANDS),						// 156
                    FF_OR(SharedEnums.DgnFeature.DGNSDKF_CAN_UNWIND_CUSTOM_COMMANDS)						// 67
                }
            }},

            {"mi_Tools_CommandBrowser", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED,
                RequireFeatures = new int [1]
                {  (int)SharedEnums.DgnFeature.DGNSDKF_COMMAND_BROWSER						// 150
                }
            }},

            {"mi_Tool_RecognitionHistory", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED
                                | DgnDragonBarEnableConstants.DGNDB_STATE_DICTATION_SOURCE_READY,
            }},

            {"mi_Tool_RemoteMicrophoneInfo", new MenuRules_WithVisibilityFlags()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_CURRENT_USER_HAS_PROFILE,
                VisibilitySetBits = DgnDragonBarEnableConstants.DGNDB_STATE_AUDIO_INPUT_READY
                                  | DgnDragonBarEnableConstants.DGNDB_STATE_DRAGON_READY,
            }},

            {"mi_Tools_Administrative_Settings", new MenuRules_WithVisibilityFlags()
            { 
                VisibilitySetBits = DgnDragonBarEnableConstants.DGNDB_STATE_MANAGE_USERS_VISIBLE,
                RequireFeatures = new int [1]
                { (int)SharedEnums.DgnFeature.DGNSDKF_USER_ADMIN					// 6
                }
            }},

            {"mi_Tools_Auto_Formatting_Options", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED
                                | DgnDragonBarEnableConstants.DGNDB_STATE_DICTATION_IS_ALLOWED,
            }},

            {"mi_Tools_Options", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED,
            }},


            

            {"mi_Vocabulary", new MenuRules_TopLevel()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_REQUIRE_VisibleAndEnabled,
            }},

            {"mi_Vocabulary_LearnFromDocs", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED
                                | DgnDragonBarEnableConstants.DGNDB_STATE_ACCESS_TO_DOCUMENTS,
                RequireClearBits =  DgnDragonBarEnableConstants.DGNDB_STATE_DOCUMENT_SCAN_IN_PROGRESS,
            }},

            {"mi_Vocabulary_LearnFromEmails", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED
                                | DgnDragonBarEnableConstants.DGNDB_STATE_ACCESS_TO_DOCUMENTS,
                RequireClearBits =  DgnDragonBarEnableConstants.DGNDB_STATE_DOCUMENT_SCAN_IN_PROGRESS,
                RequireFeatures = new int [1]
                {  	(int)SharedEnums.DgnFeature.DGNSDKF_CAN_SCAN_EMAILS					// 5
                }
            }},

            {"mi_Vocabulary_AddNewWord", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED
                                | DgnDragonBarEnableConstants.DGNDB_STATE_ACCESS_TO_DOCUMENTS
                                | DgnDragonBarEnableConstants.DGNDB_STATE_DICTATION_IS_ALLOWED,
            }},

            {"mi_Vocabulary_OpenVocabularyEditor", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED
            }},

            {"mi_Vocabulary_ImportListOfWords", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED
                                | DgnDragonBarEnableConstants.DGNDB_STATE_ACCESS_TO_DOCUMENTS
                                | DgnDragonBarEnableConstants.DGNDB_STATE_DICTATION_IS_ALLOWED,
                RequireFeatures = new int [1]
                { 	(int)SharedEnums.DgnFeature.DGNSDKF_CUSTOMER_ABLE_TO_CUSTOMIZE					// 137
                }
            }},

            {"mi_Vocabulary_ExportListOfWords", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED
                                | DgnDragonBarEnableConstants.DGNDB_STATE_DICTATION_IS_ALLOWED,
                RequireFeatures = new int [1]
                { 	(int)SharedEnums.DgnFeature.DGNSDKF_CUSTOMER_ABLE_TO_CUSTOMIZE					// 137
                }
            }},

            {"mi_Vocabulary_ExportCustomizedWords", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED
                                | DgnDragonBarEnableConstants.DGNDB_STATE_DICTATION_IS_ALLOWED,
                RequireFeatures = new int [3]
                { 	(int)SharedEnums.DgnFeature.DGNSDKF_CUSTOMER_ABLE_TO_CUSTOMIZE,					// 137
                    (int)SharedEnums.DgnFeature.DGNSDKF_USER_VOCABULARIES_CAN_COPY,					// 135
                    (int)SharedEnums.DgnFeature.DGNSDKF_CAN_CREATE_USER_VOCABULARIES				// 20
                }
            }},

            {"mi_Vocabulary_ManageVocabularies", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_CURRENT_USER_HAS_PROFILE
                                | DgnDragonBarEnableConstants.DGNDB_STATE_USER_ACTIONS_ENABLED,
                RequireFeatures = new int [1]
                { 	(int)SharedEnums.DgnFeature.DGNSDKF_CAN_MANAGE_USER_VOCABULARIES 			// 59
                }
            }},

            {"mi_Audio", new MenuRules_TopLevel()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_REQUIRE_VisibleAndEnabled,
            }},

            {"mi_Audio_Playback", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED,
                RequireFeatures = new int [1] 
                {  	(int)SharedEnums.DgnFeature.DGNSDKF_CAN_CUSTOMIZE_PLAYBACK_LIST 			// 81
                }
            }},

            {"mi_Audio_ReadThat", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED 
                                | DgnDragonBarEnableConstants.DGNDB_STATE_DRAGON_READY, 
                RequireFeatures = new int [1] 
                {  	(int)SharedEnums.DgnFeature.DGNSDKF_TTS_BUTTON 							// 120
                }
            }},

            {"mi_Audio_CheckMic", new MenuRules_WithVisibilityFlags()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_DICTATION_SOURCE_READY 
                                | DgnDragonBarEnableConstants.DGNDB_STATE_CURRENT_USER_HAS_PROFILE
                                | DgnDragonBarEnableConstants.DGNDB_STATE_USER_PROFILE_READY,
                RequireClearBits =  DgnDragonBarEnableConstants.DGNDB_STATE_AUDIO_SETUP_ACTIVE
                                  | DgnDragonBarEnableConstants.DGNDB_STATE_AUDIO_INPUT_READY,
                VisibilitySetBits = DgnDragonBarEnableConstants.DGNDB_STATE_AUDIO_SETUP_ENABLED,
                VisibilityClearBits = DgnDragonBarEnableConstants.DGNDB_STATE_AUDIO_SETUP_ACTIVE
                                     | DgnDragonBarEnableConstants.DGNDB_STATE_AUDIO_INPUT_READY,
            }},

            {"mi_Audio_ResetCalibration", new MenuRules()
            { 
                RequireSetBits = DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED
                                | DgnDragonBarEnableConstants.DGNDB_STATE_DICTATION_SOURCE_READY
                                | DgnDragonBarEnableConstants.DGNDB_STATE_AUDIO_SETUP_ENABLED,
                RequireFeatures = new int [1] 
                {	(int)SharedEnums.DgnFeature.DGNSDKF_CAN_OPTIMIZE_USER_PROFILES 			// 51
                } 
            }},

            {"mi_Audio_ImproveRecognition", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED
                                | DgnDragonBarEnableConstants.DGNDB_STATE_DICTATION_SOURCE_READY
                                | DgnDragonBarEnableConstants.DGNDB_STATE_USER_PROFILE_READY
                                | DgnDragonBarEnableConstants.DGNDB_STATE_MIC_ICON_ENABLED,
                RequireFeatures = new int [1]
                { 	(int)SharedEnums.DgnFeature.DGNSDKF_ADAPTIVE_WITH_CLIENT_DATA 				// 116
                }
            }},

            {"mi_Audio_ReadText", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_WAVE_IN_DEVICE_AVAILABLE
                                | DgnDragonBarEnableConstants.DGNDB_STATE_DICTATION_SOURCE_READY
                                | DgnDragonBarEnableConstants.DGNDB_STATE_CURRENT_USER_HAS_PROFILE
                                | DgnDragonBarEnableConstants.DGNDB_STATE_USER_PROFILE_READY,
                RequireClearBits =  DgnDragonBarEnableConstants.DGNDB_STATE_READ_TEXT_ACTIVE,
                RequireFeatures = new int [2]
                { 	(int)SharedEnums.DgnFeature.DGNSDKF_CORRECTION_FILES_ACCEPTED,				// 37
                    (int)SharedEnums.DgnFeature.DGNSDKF_CAN_CREATE_DVOICE_FILES 					// 191
                }
            }},

            {"mi_Audio_LaunchAccuracyTraining", new MenuRules()
            { 
                RequireSetBits = DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED,
                RequireClearBits = DgnDragonBarEnableConstants.DGNDB_STATE_INC_BACKUP_ACTIVE
                                | DgnDragonBarEnableConstants.DGNDB_STATE_ANY_BACKUP_RESTORE_ACTIVE,
                RequireFeatures = new int [1] 
                {	(int)SharedEnums.DgnFeature.DGNSDKF_MANUAL_TRAINING_SAMPLES 				// 4
                } 
            }},

            {"mi_Help", new MenuRules_TopLevel()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_REQUIRE_VisibleAndEnabled,
            }},

            {"mi_Help_ImproveMyAccuracy", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED 
                                | DgnDragonBarEnableConstants.DGNDB_STATE_DICTATION_SOURCE_READY, 
            }},

            {"mi_Help_PerformanceAssistant", new MenuRules()
            { 
            }},

            {"mi_Help_HelpTopics", new MenuRules()
            { 
            }},

            {"mi_Help_InteractiveTutorial", new MenuRules()
            { 
                RequireSetBits = DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOADED 
                                | DgnDragonBarEnableConstants.DGNDB_STATE_AUDIO_SETUP_ENABLED,
                RequireFeatures = new int [1] 
                {	(int)SharedEnums.DgnFeature.DGNSDKF_CAN_OPTIMIZE_USER_PROFILES 			// 51
                } 
            }},

            {"mi_Help_UpgradeInformation", new MenuRules()
            {
                RequireFeatures = new int[1]
                {	FF_NOT(SharedEnums.DgnFeature.DGNSDKF_CAN_OPTIMIZE_USER_PROFILES)		// 51
                }
            }},

            {"mi_Help_CheckForUpdates", new MenuRules_WithVisibilityFlags()
            {
                 VisibilitySetBits = DgnDragonBarEnableConstants.DGNDB_STATE_MANAGE_USERS_VISIBLE,
                 RequireFeatures = new int[] 
                {	(int)SharedEnums.DgnFeature.DGNSDKF_ENABLE_DRAGONUP_CHECK  // 165
                }
            }},

            {"mi_Help_DragonOnTheWeb", new MenuRulesEx()
            { 
                RequireFeatures = new int [1]
                { (int)SharedEnums.DgnFeature.DGNSDKF_ENABLE_USERGUIDE_CHECK_CORE 				// 163
                },
                DelegateVisibleLogic = delegate (uint stateFlags, MicView mv) 
                { 
                    // A support item is shown only when its feature list verifies and the SDK
                    // wrapper does not ask to hide support items. The next two entries repeat this
                    // same check.
                    MicViewModel mvm = mv.DataContext as MicViewModel;
                    if (mvm.mSdk.ShouldHideSupportMenuItems)
                    {
                        return false;
                    }
                    return true;
                },

                DelegateEnableLogic = delegate (uint stateFlags, MicView mv)
                { return true; }
            }},

            {"mi_Help_UserDocumentation", new MenuRulesEx()
            { 
                RequireFeatures = new int [2]
                { (int)SharedEnums.DgnFeature.DGNSDKF_ENABLE_USERGUIDE_CHECK_CORE, 				// 163
                  (int)SharedEnums.DgnFeature.DGNSDKF_CAN_OPTIMIZE_USER_PROFILES 				// 51
                },
                DelegateVisibleLogic = delegate (uint stateFlags, MicView mv) 
                { 
                    MicViewModel mvm = mv.DataContext as MicViewModel;
                    if (mvm.mSdk.ShouldHideSupportMenuItems)
                    {
                        return false;
                    }
                    return true;
                },

                DelegateEnableLogic = delegate (uint stateFlags, MicView mv)
                { return true; }
            }},

            {"mi_Help_TechnicalSupport", new MenuRulesEx()
            { 
                RequireFeatures = new int [2]
                {
                    (int)SharedEnums.DgnFeature.DGNSDKF_ENABLE_USERGUIDE_CHECK_CORE, 				// 163
                    (int)SharedEnums.DgnFeature.DGNSDKF_CAN_OPTIMIZE_USER_PROFILES 				// 51
                },
                DelegateVisibleLogic = delegate (uint stateFlags, MicView mv) 
                { 
                    MicViewModel mvm = mv.DataContext as MicViewModel;
                    if (mvm.mSdk.ShouldHideSupportMenuItems)
                    {
                        return false;
                    }
                    return true;
                },

                DelegateEnableLogic = delegate (uint stateFlags, MicView mv)
                { return true; }
            }},

            {"mi_Help_RegisterOnline", new MenuRules()
            { 
               RequireFeatures = new int[1]
               { (int)SharedEnums.DgnFeature.DGNSDKF_ENABLE_REG_ONLINE				// 164
               }
            }},

            {"mi_Help_About", new MenuRules()
            {
                RequireFeatures = new int[1]
                {FF_NOT(SharedEnums.DgnFeature.DGNSDKF_MEDICAL_CUSTOMIZED_PROGRAM)		// 173
                }
            }},

            {"mi_Help_About_Medical", new MenuRules()
            {
                RequireFeatures = new int[1]
                {(int)SharedEnums.DgnFeature.DGNSDKF_MEDICAL_CUSTOMIZED_PROGRAM				// 173
                }
            }},

            {"mi_DB_Classic", new MenuRulesEx()
            { 
                DelegateVisibleLogic = delegate (uint stateFlags, MicView mv) 
                { 
                    MicViewModel mvm = mv.DataContext as MicViewModel;
                    // Visible only when every bit of this mode value is present in the allowed
                    // mode mask. The three mode items that follow use the same test with their own
                    // mode bit.
                    return ((int)mvm.mSdk.AllowedDBMode & (int)DgnDBMode.DGNSDK_DBMODE_CLASSIC) == (int)DgnDBMode.DGNSDK_DBMODE_CLASSIC;
                },

                DelegateEnableLogic = delegate (uint stateFlags, MicView mv)
                { return true; }
            }},

            {"mi_DB_ModernFloating", new MenuRulesEx()
            { 
                DelegateVisibleLogic = delegate (uint stateFlags, MicView mv) 
                { 
                    MicViewModel mvm = mv.DataContext as MicViewModel;
                    return ((int)mvm.mSdk.AllowedDBMode & (int)DgnDBMode.DGNSDK_DBMODE_MODERN_FLOATING) == (int)DgnDBMode.DGNSDK_DBMODE_MODERN_FLOATING;
                },

                DelegateEnableLogic = delegate (uint stateFlags, MicView mv)
                { return true; }
            }},

            {"mi_DB_ModernSmall", new MenuRulesEx()
            { 
                RequireFeatures = new int [1] 
                {
                    (int) SharedEnums.DgnFeature.DGNSDKF_MODERN_FLOATING2_DB,		// 185
                },
                DelegateVisibleLogic = delegate (uint stateFlags, MicView mv)
                { 
                    MicViewModel mvm = mv.DataContext as MicViewModel;
                    // This item must also pass RequireFeatures, because MenuRulesEx checks the
                    // base visibility before calling the delegate.
                    return ((int)mvm.mSdk.AllowedDBMode & (int)DgnDBMode.DGNSDK_DBMODE_MODERN_FLOATING2) == (int)DgnDBMode.DGNSDK_DBMODE_MODERN_FLOATING2;
                },

                DelegateEnableLogic = delegate (uint stateFlags, MicView mv)
                { 
                    return true; 
                }
            }},

            {"mi_DB_TrayOnly", new MenuRulesEx()
            { 
                DelegateVisibleLogic = delegate (uint stateFlags, MicView mv) 
                { 
                    MicViewModel mvm = mv.DataContext as MicViewModel;
                    return ((int)mvm.mSdk.AllowedDBMode & (int)DgnDBMode.DGNSDK_DBMODE_TRAY_ONLY) == (int)DgnDBMode.DGNSDK_DBMODE_TRAY_ONLY;
                },

                DelegateEnableLogic = delegate (uint stateFlags, MicView mv)
                { return true; }
            }},

            {"mi_Quit", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_QUIT_ALLOWED
            }},

            {"cbRecognitionMode", new MenuRules()
            { 
                RequireSetBits =  DgnDragonBarEnableConstants.DGNDB_STATE_REQUIRE_VisibleAndEnabled
                                  | DgnDragonBarEnableConstants.DGNDB_STATE_CURRENT_USER_HAS_PROFILE
                                  | DgnDragonBarEnableConstants.DGNDB_STATE_DICTATION_SOURCE_READY
                                  | DgnDragonBarEnableConstants.DGNDB_STATE_AUDIO_SETUP_ENABLED,
            }},
        };

        /// <summary>
        /// True when every bit of mustBeSet is set and every bit of mustBeClear is clear in
        /// stateFlags; bits outside both masks are ignored. Example with mustBeSet 0b01 and
        /// mustBeClear 0b10: flags 0b101 masks to 0b01 and pass, while flags 0b011 mask to 0b11 and
        /// fail. When both masks are empty, any flags pass.
        /// </summary>
        public static bool testBits(uint stateFlags, DgnDragonBarEnableConstants mustBeSet,
            DgnDragonBarEnableConstants mustBeClear = DgnDragonBarEnableConstants.DGNDB_STATE_NONE)
        {
            if ((stateFlags & (uint)(mustBeSet | mustBeClear)) == (uint)mustBeSet)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks a single feature through the same VerifyFeatureSet path that the rules use.
        /// </summary>
        public static bool testFeature(SharedEnums.DgnFeature featureID, MicViewModel mvm)
        {
            int[] features = new int[] { (int)featureID };
            return mvm.VerifyFeatureSet(features);
        }

        /// <summary>
        /// Tags a feature ID with bit 0x10000000 before it goes into a RequireFeatures list;
        /// VerifyFeatureSet receives the tagged value. For example, feature 51 becomes 0x10000033.
        /// </summary>
        static int FF_NOT(SharedEnums.DgnFeature featureID)
        {
            return (int)featureID | 0x10000000;
        }

        /// <summary>
        /// Tags a feature ID with bit 0x20000000 in the same way. The custom command rules put four
        /// IDs tagged like this into one list.
        /// </summary>
        static int FF_OR(SharedEnums.DgnFeature featureID)
        {
            return (int)featureID | 0x20000000;
        }
        #endregion


        #region INSTANCE VARIABLES

        /// <summary>
        /// Backing field for _vm. The getter fills it lazily from DataContext, so a read before
        /// DataContext is set returns null and caches nothing.
        /// </summary>
        MicViewModel _vm_;

        public MicViewModel _vm
        {
            get
            {
                if (_vm_ == null)
                {
                    _vm_ = this.DataContext as MicViewModel;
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

        /// <summary>
        /// The most recently constructed MicView, set first thing in the constructor. The
        /// dependency property callbacks for animated position and scale write through it, not
        /// through their sender.
        /// </summary>
        public static MicView Instance;

        /// <summary>
        /// Drag helper for this window; it calls EndDrag when a drag finishes.
        /// </summary>
        DragWindowHelper _dragHelper;

        /// <summary>
        /// Confirmation balloon window. It is set when the balloon is created and cleared in the
        /// window's Closed handler.
        /// </summary>
        GotITWnd _mGotItWnd;

        /// <summary>
        /// Routed command bound in the window's XAML to AutoCollapseCommandExecuted, which toggles
        /// auto-collapse mode.
        /// </summary>
        public static Input.RoutedCommand autoCollapseRoutedCommand = new Input.RoutedCommand();

        /// <summary>
        /// Width of each wing when expanded. The wings animate between this value and 40, and
        /// NubbieRect placement trims this much from each side.
        /// </summary>
        double _widthOfWings = 285.0;

        /// <summary>
        /// Top-level menus in the order Init adds them. Tooltip control, menu cycling, localization
        /// and UpdateTopMenus all walk this list.
        /// </summary>
        List<Controls.MenuItem> mTopMenus = new List<Controls.MenuItem>();

        bool _doingDrag = false;
        /// <summary>
        /// Set when a touch expanded the collapsed bar. It lets the next shrink go ahead even
        /// though the pointer may still count as over the window.
        /// </summary>
        bool _expandedDragonbarDueToTouch = false;
        UInt32 _autoCollapseOverride = AutoCollapseOverride_Off;

        /// <summary>
        /// _autoCollapseMode is the user's auto-collapse setting, and _wingsAreIn is true while the
        /// bar is collapsed. _aTime is the shrink animation length in ms; expansion takes _aTime /
        /// _aTimeRatio, 600 / 4 = 150 ms. _messageFlashTime is how long a short message waits
        /// before fading.
        /// </summary>
        bool _autoCollapseMode = true;
        bool _wingsAreIn = false;
        int _aTime = 600;
        int _aTimeRatio = 4;
        int _messageFlashTime = 1000;

        bool WingsAreIn
        {
            get { return _wingsAreIn; }
        }

        bool WingsAreOut
        {
            get { return !_wingsAreIn; }
        }


        /// <summary>
        /// MicView_Loaded starts this timer at one tick per second. It does work only when
        /// _debugShowFocus is set.
        /// </summary>
        DispatcherTimer _deadmanTimer = new DispatcherTimer(DispatcherPriority.Background);
        /// <summary>
        /// Generation counter for AnimateWings, incremented on each call. The delayed visibility
        /// swaps of an animation run only if no newer animation has started since.
        /// </summary>
        uint _shrinkCount = 0;
        /// <summary>
        /// Brush lists that the constructor fills in this order: bar, profile, tools, vocabulary,
        /// audio, help, settings. Because they are static, each new MicView appends another seven
        /// entries.
        /// </summary>
        public static List<DrawingBrush> HoverBrush = new List<DrawingBrush>();
        public static List<DrawingBrush> NormalBrush = new List<DrawingBrush>();
        bool _debugShowFocus = false;
        /// <summary>
        /// Delay before shrinking after the pointer leaves. Leaving the grabber uses half of it,
        /// and a touch expansion uses five times it.
        /// </summary>
        int _shrinkDelayMS = 1000;

        /// <summary>
        /// Mic state tooltip texts. LocalizeTooltips chooses them, and onMicToolTip combines them
        /// with the dictation source name.
        /// </summary>
        string _ttMicOff;
        string _ttMicOn;
        string _ttMicSleep;
        string _ttMicDisabled;

        /// <summary>
        /// Visibility to restore when the session unlocks. While _bScreenLocked is set,
        /// UpdateVisibility stores requested non-hidden states here instead of applying them.
        /// </summary>
        Visibility _prevState;
        bool _bScreenLocked = false;
        /// <summary>
        /// Mic state to restore after a session unlock; dmcMicOff means there is nothing to
        /// restore. A lock that finds the mic on stores dmcMicSleep here.
        /// </summary>
        public static DgnMicStateConstants sMicState = DgnMicStateConstants.dmcMicOff;

        /// <summary>
        /// Hook manager created in _AssureHookMgrReady. Once its callback is enabled, outside
        /// clicks and keystrokes close the context help.
        /// </summary>
        HookMgr _hookMgr;
        /// <summary>
        /// Collapsed state last received through UpdateCollapseMode. It is applied directly when
        /// auto-collapse is off.
        /// </summary>
        bool _LastSavedNubbyState;
        /// <summary>
        /// Context help popup. The constructor creates it once, and it is then shown and hidden
        /// repeatedly.
        /// </summary>
        View.SpeechOptionsView _SpeechOptionsView;

        /// <summary>
        /// Id of the current tip, 0 when there is none. It is reported back through NotifyTipState
        /// when the tip ends.
        /// </summary>
        uint m_nTipId;
        Window m_activeTipWindow;
        InterventionWnd m_tipWindow;

        /// <summary>
        /// Maps tip ids to resource names. The main tip text is that resource; the examples text
        /// uses the same name with _Example appended. Ids not listed here get a placeholder main
        /// text.
        /// </summary>
        static Dictionary<uint, string> _tipNameMap = new Dictionary<uint, string>()
        {
            { 1, "Tip_FTC" },
            { 2, "Tip_NatText" },
            { 3, "Tip_BrowserIE" },
            { 4, "Tip_BrowserChrome" },
            { 5, "Tip_BrowserFirefox" },
            { 7, "Tip_DictationBox" },
            { 9, "Tip_TabletMode" },
            { 10, "Tip_ScratchThat" },
            { 11, "Tip_GoogleDocs" },
            { 12, "Tip_WordOnline" },
            { 13, "Tip_GMail" },
            { 8, "Tip_WhatCanISay" },
            { 14, "Tip_Outlook" },
        };

        /// <summary>
        /// Position requested before the window loaded; MicView_Loaded applies it.
        /// </summary>
        double _posX;
        double _posY;
        /// <summary>
        /// Last state flags from UpdateEnabledState. Every rule evaluation and IsModalDialogUp read
        /// them.
        /// </summary>
        uint mStateFlags;
        /// <summary>
        /// True from the start of AnimateWings until its scale animation completes.
        /// _waitForSizeAnimation polls this flag.
        /// </summary>
        bool _bSizeAnimationInProgress = false;

        /// <summary>
        /// Window handle. It is zero until MicView_Loaded sets it, and IsReallyActive compares the
        /// foreground window against it.
        /// </summary>
        IntPtr mHwnd = IntPtr.Zero;
        /// <summary>
        /// Window the context help refers to, read from the property bag. It equals mHwnd when the
        /// help targets the bar itself.
        /// </summary>
        IntPtr _hwndSpeechOptionTarget = IntPtr.Zero;
        /// <summary>
        /// Voice command targets indexed by command ID: menu items, the combo box wrapper (once for
        /// itself and once per item) and button wrappers. IDs are list positions, and entries are
        /// only ever appended.
        /// </summary>
        List<object> mVCTList = new List<object>();

        /// <summary>
        /// VU bar fill colours chosen by VU state. Any other state gets a new orange brush on each
        /// update.
        /// </summary>
        private SolidColorBrush _brushRed =
            new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
        private SolidColorBrush _brushGreen  =
            new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 147, 213, 36));
        private SolidColorBrush _brushYellow  =
            new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 251, 223, 39));
        private SolidColorBrush _brushBlueGray  =
            new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 154, 194, 183));
        private SolidColorBrush _brushBlack  =
            new SolidColorBrush(System.Windows.Media.Color.FromArgb(255,0,0,0));

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Instance is set before InitializeComponent so that animation callbacks and static
        /// helpers find this window. The constructor wires input and system events and sets initial
        /// opacities. Work that needs the window handle waits for MicView_Loaded, and menu
        /// registration waits for Init.
        /// </summary>
        public MicView()
        {
            Instance = this;
            InitializeComponent();

            _SpeechOptionsView = new View.SpeechOptionsView();

            _dragHelper = new DragWindowHelper(this, EndDrag);

            flashLeft.Opacity = 0.0;
            flashRight.Opacity = 0.0;

            grdFtc_Large.Opacity = 1.0;
            grdFtc_Nubby.Opacity = 0.0;

            this.Loaded += new RoutedEventHandler(MicView_Loaded);
            this.MouseLeftButtonDown += new Input.MouseButtonEventHandler(MicView_MouseLeftButtonDown);
            // onSessionSwitchEvents handles session lock and unlock. The display-change handler
            // has an empty body.
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged += new EventHandler(SystemEvents_DisplaySettingsChanged);
            SystemEvents.SessionSwitch += new Microsoft.Win32.SessionSwitchEventHandler(onSessionSwitchEvents);

            // Control-collapse
            innerGrid.MouseEnter += OnMouseEnter;
            innerGrid.MouseLeave += OnMouseLeave;

            // Mouse, touch, and stylus interrupt auto-collapse
            innerGrid.TouchEnter += new EventHandler<System.Windows.Input.TouchEventArgs>(OnTouchEnter);
            innerGrid.TouchLeave += new EventHandler<System.Windows.Input.TouchEventArgs>(OnTouchLeave);
            innerGrid.StylusEnter += new StylusEventHandler(OnStylusEnter);
            innerGrid.StylusLeave += new StylusEventHandler(OnStylusLeave);
            innerGrid.ContextMenuOpening += new ContextMenuEventHandler(OnContextMenuOpening);

            grdSmallGrabber.MouseEnter += new Input.MouseEventHandler(OnMouseEnterSmallGrabber);
            grdSmallGrabber.MouseLeave += new Input.MouseEventHandler(OnMouseLeaveSmallGrabber);



            this.PreviewMouseMove += new MouseEventHandler(MicView_PreviewMouseMove);

            // The handler runs as the tooltip opens, so the tooltip shows the current mic state
            // and dictation source.
            MicIconName.AddHandler(Controls.ToolTipService.ToolTipOpeningEvent, new RoutedEventHandler(onMicToolTip));

            //Mic Icons
            NormalBrush.Add((DrawingBrush)this.TryFindResource("Flame_normal_Key"));
            NormalBrush.Add((DrawingBrush)this.TryFindResource("Profile_normal_Key"));
            NormalBrush.Add((DrawingBrush)this.TryFindResource("Tools_normal_Key"));
            NormalBrush.Add((DrawingBrush)this.TryFindResource("Vocab_normal_Key"));
            NormalBrush.Add((DrawingBrush)this.TryFindResource("Audio_normal_Key"));
            NormalBrush.Add((DrawingBrush)this.TryFindResource("Help_normal_Key"));
            NormalBrush.Add((DrawingBrush)this.TryFindResource("Settings_normal_Key"));

            HoverBrush.Add((DrawingBrush)this.TryFindResource("DragonBar_hover_Key"));
            HoverBrush.Add((DrawingBrush)this.TryFindResource("Profile_hover_Key"));
            HoverBrush.Add((DrawingBrush)this.TryFindResource("Tools_hover_Key"));
            HoverBrush.Add((DrawingBrush)this.TryFindResource("Vocab_hover_Key"));
            HoverBrush.Add((DrawingBrush)this.TryFindResource("Audio_hover_Key"));
            HoverBrush.Add((DrawingBrush)this.TryFindResource("Help_hover_Key"));
            HoverBrush.Add((DrawingBrush)this.TryFindResource("Settings_hover_Key"));

			//Mic Noise Mute/Unmute Button
			MicIconName.Click += MicIconName_Click;
        }

        /// <summary>
        /// Needs an HwndSource, which exists only once the window has a handle; that is why
        /// MicView_Loaded calls it.
        /// </summary>
        private void RegisterWndProc()
        {
            HwndSource source = (HwndSource)PresentationSource.FromVisual(this);
            source.AddHook(new HwndSourceHook(WndProc));
        }

        /// <summary>
        /// Watches activation messages so that expand and collapse follow real foreground changes.
        /// A pointer-down mouse activation sets the touch bit before the WM_ACTIVATE arrives, so
        /// OnReallyActivated skips the auto-expand for that activation. The bit is cleared right
        /// after each WM_ACTIVATE. handled stays false, so WPF still processes every message.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_ACTIVATE)
            {
                ushort activateState = (ushort)(int)wParam;
                switch (activateState)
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
            }
            else if (msg == WM_MOUSEACTIVATE)
            {
                // Shifting right by 16 takes the high word of lParam, which is the mouse message
                // behind the activation.
                ushort mouseMsg = (ushort)(lParam.ToInt32() >> 16);
                if (mouseMsg == WM_POINTERDOWN)
                {
                    _autoCollapseOverride |= AutoCollapseOverride_Touch;
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Voice commands arrive off the UI thread. The id is queued to the dispatcher, and
        /// VoiceCommand runs there.
        /// </summary>
        public void VoiceCommand_ThreadSafe(int id)
        {
            object[] myArray = { id };
            this.Dispatcher.BeginInvoke(new Action<int>(VoiceCommand), myArray);
        }

        /// <summary>
        /// Resolves the command ID through mVCTList, and non-menu targets handle the command
        /// themselves. For menu items: disabled items are ignored; items with a command are
        /// focused, kept highlighted for 500 ms by Refresh, then executed; checkable items toggle;
        /// any other item, such as a submenu parent, is opened.
        /// </summary>
        void VoiceCommand(int id)
        {
            Controls.MenuItem item = GetMenuItem(id);
            if (item == null)
            {
                object target = mVCTList[id];
                if (target is VCT_Base)
                {
                    ((VCT_Base)target).DoVoiceCommand(this, id);
                }
                return;
            }
            if (!item.IsEnabled)
            {
                return;
            }
            if (item.Command != null)
            {
                item.Focus();
                Refresh(item, 500);
                item.Command.Execute(item.CommandParameter);
                // After toggling, the auto-collapse item closes its parent submenu and leaves
                // focus on the parent.
                if (item.Name == "mi_DB_AutoCollapse")
                {
                    ((Controls.MenuItem)item.Parent).IsSubmenuOpen = false;
                    ((Controls.MenuItem)item.Parent).Focus();
                }
            }
            else if (item.IsCheckable)
            {
                item.Focus();
                item.IsChecked = !item.IsChecked;
                Refresh(item, 500);
            }
            else
            {
                MenuHelper.OpenMenuItem(item);
            }
        }

		/// <summary>
		/// On lock, a mic that is on is turned off with noise mute set, and sleep is recorded in
		/// sMicState so that unlock restores sleep rather than on. The window is then hidden and
		/// its visibility remembered. On unlock, the stored mic state is restored and reset to off,
		/// and the remembered visibility is reapplied.
		/// </summary>
		void onSessionSwitchEvents(object sender, Microsoft.Win32.SessionSwitchEventArgs e)
		{
			switch (e.Reason)
			{
				case SessionSwitchReason.SessionLock:
					_vm.mSdk.LogDragon("Info: WM_WTSSESSION_CHANGE received WTS_SESSION_LOCK (0x7)");

					if (_vm.mSdk.MicState == DgnMicStateConstants.dmcMicOn)
					{
						_vm.mSdk.SetMicOption(DgnMicOptionConstants.dmoNoiseMuteOn, true);
						_vm.mSdk.SetMicOption(DgnMicOptionConstants.dmoNoiseMuteLock, false);
						_vm.mSdk.MicState = DgnMicStateConstants.dmcMicOff;
						sMicState = DgnMicStateConstants.dmcMicSleep;
					}
					// Recorded before hiding. While the session stays locked, UpdateVisibility
					// overwrites it with any later requests.
					_prevState = this.Visibility;
					if (this.Visibility != Visibility.Hidden)
						UpdateVisibility_ThreadSafe(Visibility.Hidden, false);
					_bScreenLocked = true;
					
					break;

				case SessionSwitchReason.SessionUnlock:
					_vm.mSdk.LogDragon("Info: WM_WTSSESSION_CHANGE received WTS_SESSION_UNLOCK (0x8)");

					if (MicView.sMicState != DgnMicStateConstants.dmcMicOff)
					{
						_vm.mSdk.MicState = MicView.sMicState;
						MicView.sMicState = DgnMicStateConstants.dmcMicOff;
					}
					_bScreenLocked = false;
					if (_prevState != this.Visibility)
						UpdateVisibility_ThreadSafe(_prevState, false);
					break;
				default:
					break;
			}
		}



        //
        // handler for any icon tooltip
        //
        void onMicToolTip(object sender, RoutedEventArgs e)
        {
            // Builds the mic tooltip from the current mic state and dictation source. Example:
            // with a user loaded, a source named Headset and the mic on, the tooltip is Headset, a
            // newline, then the mic-on text. With no user loaded, a mic that is off becomes
            // dmcMicNotAllowed, which falls to the default case and shows the disabled text.
            bool bIsUserLoaded = _vm.mSdk.IsUserLoaded;
            DgnMicStateConstants curMic = _vm.mSdk.MicState;
            if ( curMic == DgnMicStateConstants.dmcMicOff
                && !bIsUserLoaded )
            {
                curMic = DgnMicStateConstants.dmcMicNotAllowed;
            }

            string dictSourceName = _vm.mSdk.DictationSourceName;
            // A blank cached source name triggers a direct lookup, and a refresh of the cached
            // value is requested.
            if ( bIsUserLoaded && string.IsNullOrWhiteSpace(dictSourceName) )
            {
                dictSourceName = _vm.mSdk.getDictationSourceName();
                _vm.mSdk.RefreshDictationSourceName();
            }

            string ttMicState;
            switch (curMic)
            {
                case DgnMicStateConstants.dmcMicOff:
                    ttMicState = _ttMicOff;
                    break;
                case DgnMicStateConstants.dmcMicOn:
                    ttMicState = _ttMicOn;
                    break;
                case DgnMicStateConstants.dmcMicSleep:
                    ttMicState = _ttMicSleep;
                    break;
                default:
                    ttMicState = _ttMicDisabled;
                    break;
            }

            string ttCombined = string.Empty;
            // If the direct lookup also came back blank, the cached name is read again.
            if (string.IsNullOrWhiteSpace(dictSourceName))
            {
                dictSourceName = _vm.mSdk.DictationSourceName; 
            }
            if ( bIsUserLoaded && !string.IsNullOrWhiteSpace(dictSourceName) )
            {
                ttCombined = dictSourceName + "\n" + ttMicState;
            }
            else
            {
                ttCombined = ttMicState;
            }

            if ( !string.IsNullOrWhiteSpace(ttCombined) )
            {
                Button btnMicIconName = new Button();
                // The event can come from the button itself or from its ToolTip. In the second
                // case the button is found through the placement target of the tooltip's Popup.
                if (sender.GetType().FullName.Equals("System.Windows.Controls.Button"))
                {
                    btnMicIconName = (Button)sender;
                    btnMicIconName.ToolTip = ttCombined;
                }
                else if (sender.GetType().FullName.Equals("System.Windows.Controls.ToolTip"))
                {
                    Controls.ToolTip tt = (Controls.ToolTip)sender;
                    Controls.Primitives.Popup poptt = (Controls.Primitives.Popup)tt.Parent;
                    btnMicIconName = (Button)poptt.PlacementTarget;
                    btnMicIconName.ToolTip = ttCombined;
                }
            }
        }


        /// <summary>
        /// Must run once after construction, with DataContext set. The order gives the combo box
        /// the first voice command ID, its items the next ones, then the LearnMore and GotIt
        /// buttons. mTopMenus is filled before LocalizeAllMenusAndTitle, which walks it to localize
        /// and register the menus. Menu event handlers are attached last.
        /// </summary>
        public void Init()
        {
            InitRecognitionMode();
            InitButtonVoiceCommand("LearnMore");
            InitButtonVoiceCommand("GotIt");
            mTopMenus.Add(miTop);
            mTopMenus.Add(mi_Profile);
            mTopMenus.Add(mi_Tools);
            mTopMenus.Add(mi_Vocabulary);
            mTopMenus.Add(mi_Audio);
            mTopMenus.Add(mi_Help);
            LocalizeAllMenusAndTitle();
            foreach (Controls.MenuItem menu in mTopMenus)
            {
                RegisterTopLevelMenuEvents(menu);
            }
        }

        private void InitRecognitionMode()
        {
            // The combo box wrapper gets its own ID first. LocalizeItems then allocates one ID per
            // item, and only on this first call.
            VCT_ComboBox cbRecognitionModeVCT = new VCT_ComboBox(cbRecognitionMode, true);
            cbRecognitionModeVCT.ID = AddVoiceCommandTarget(cbRecognitionModeVCT, cbRecognitionMode.Name);
            cbRecognitionModeVCT.LocalizeItems(this);

            cbRecognitionMode.SelectionChanged += OnCbRecognitionMode_SelectionChanged;
            cbRecognitionMode.DropDownOpened += ComboBox_DropDownOpened;
            cbRecognitionMode.DropDownClosed += ComboBox_DropDownClosed;
        }

        /// <summary>
        /// Registers a button wrapper by name only. It acts on voice commands only after a Button
        /// has been attached to it.
        /// </summary>
        private int InitButtonVoiceCommand(string sName)
        {
            VCT_Button btn = new VCT_Button(sName);
            btn.ID = AddVoiceCommandTarget(btn, sName);
            return btn.ID;
        }

        /// <summary>
        /// Attaches keyboard cycling, rule re-evaluation on open and voice menu activation to each
        /// top menu.
        /// </summary>
        private void RegisterTopLevelMenuEvents(Controls.MenuItem item)
        {
            item.PreviewKeyDown += MenuItem_PreviewKeyDown;
            item.SubmenuOpened += MenuItem_SubmenuOpened;
            item.SubmenuClosed += MenuItem_SubmenuClosed;
        }

        /// <summary>
        /// Assure Title is set from resources, register wndProc, fire OnViewLoaded()
        /// </summary>
        private void MicView_Loaded(object sender, RoutedEventArgs e)
        {

            Title = ResourceHelper.GetString("AppTitle");
            RegisterWndProc();

            // Once the handle exists, WS_SYSMENU is removed from the window style; WS_MASK is
            // every bit except that one, so the window has no system menu.
            mHwnd = new WindowInteropHelper(this).Handle;
            const int GWL_STYLE = (-16);
            int style = Utils.GetWindowLong(mHwnd, GWL_STYLE);
            const int WS_SYSMENU = 0x00080000;
            const int WS_MASK = (-1 ^ (WS_SYSMENU));
            Utils.SetWindowLong(mHwnd, GWL_STYLE, style & WS_MASK);

            // Applies the position saved by UpdatePosition calls that arrived before loading.
            UpdatePosition(_posX, _posY, LocationAdjustmentType.FullRect);

            mi_DB_AutoCollapse.IsChecked = _autoCollapseMode;
            _deadmanTimer.Interval = new TimeSpan(0, 0, 1);
            _deadmanTimer.Tick += OnDeadmanTimer_Tick;
            _deadmanTimer.Start();

            // The view model is told the view has loaded before the bar is activated.
            // ApplyCollapseMode then chooses expand or collapse from whether the bar is actually
            // in the foreground.
            _vm.OnViewLoaded();
            this.Activate();
            ApplyCollapseMode();

            _AssureHookMgrReady();
        }

        /// <summary>
        /// Creates the hook manager once. Its callback arrives on the hook thread, so each event is
        /// queued to this dispatcher for OnHookEvent. Returns whether a manager exists.
        /// </summary>
        bool _AssureHookMgrReady() 
        {
            if (null == _hookMgr)
            {
                _hookMgr = new HookMgr((hookEventType) =>
                {
                    this.Dispatcher.BeginInvoke(new Action<HookMgr.HookEventType>(this.OnHookEvent), hookEventType);
                });
            }
            return (null != _hookMgr);

        }


        /// <summary>
        /// Stops the hook manager's thread, if a manager was created.
        /// </summary>
        public void StopHookThread()
        {
            if (null != _hookMgr)
            {
                _hookMgr.StopHookThread();
            }
        }

        private void winMicView_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
        }

        #region MENU STUFF

        /// <summary>
        /// While the confirmation balloon is shown, every top menu is disabled. Otherwise each menu
        /// is re-evaluated against mStateFlags; for top-level rules that also requires the wings to
        /// be out.
        /// </summary>
        private void UpdateTopMenus()
        {
            foreach (Controls.MenuItem item in mTopMenus)
            {
                if ( GotItVisFlag ) 
                {
                    item.IsEnabled = false;
                }
                else
                {
                    UpdateMenuState(item);
                }
            }
        }

        #endregion

        /// <summary>
        /// Handles WM_ACTIVATE with WA_ACTIVE or WA_CLICKACTIVE. A non-click activation restores
        /// the dialog that was in front. A running drag or any override bit stops here. With a
        /// modal dialog up (none of the visible-and-enabled bits set), expansion is scheduled 100
        /// ms later under the resize ticket; otherwise the bar expands now.
        /// </summary>
        private void OnReallyActivated(bool byClick)
        {
            LogDebug("MicView_Activated");
            if (! this.IsLoaded)
            {
                LogDebug("  not loaded!");
                return;
            }
            if (! IsReallyActive)
            {
                return;
            }
            if (!byClick)
            {
                _vm.RestoreForegroundDialog();
            }
            if (_doingDrag || 0 != _autoCollapseOverride)
            {
                LogDebug("  nop");
                return;
            }
            if (IsModalDialogUp)
            {
                AutoSizeLater(false, _FadeInTime);
                return;
            }
            AutoCollapseHelper(false);
        }
        /// <summary>
        /// Schedules a shrink 10 ms later, but only if the bar really lost the foreground,
        /// auto-collapse is on, no drag is running and no override bit is set. AutoCollapseHelper
        /// checks its own conditions again when the timer fires.
        /// </summary>
        private void OnReallyDeactivated()
        {
            LogDebug("MicView_Deactivated");
            if (!this.IsLoaded)
            {
                LogDebug("  not loaded!");
                return;
            }
            if (IsReallyActive)
            {
                return;
            }
            if (!(_autoCollapseMode && !_doingDrag && 0 == _autoCollapseOverride))
            {
                LogDebug("  nop");
                return;
            }
            AutoSizeLater(true, 10);
        }

        /// <summary>
        /// Compares the foreground window with this window's handle instead of relying on WPF
        /// activation state.
        /// </summary>
        public bool IsReallyActive
        {
            get
            {
                IntPtr hwndActive = Utils.GetForegroundWindow();
                return mHwnd == hwndActive;
            }
        }

        /// <summary>
        /// True when none of the bits in the visible-and-enabled mask are set in mStateFlags.
        /// </summary>
        public bool IsModalDialogUp
        {
            get
            {
                return (0 == (mStateFlags & (uint)DgnDragonBarEnableConstants.DGNDB_STATE_REQUIRE_VisibleAndEnabled));
            }
        }

        void OnMouseEnter(object sender, Input.MouseEventArgs e)
        {
            // Not the nubby flame, but instead looking to the left of the nubby flame pointer
            // for the spacer gap between the left wing and the flame
            if ( Input.Mouse.GetPosition(leftWingCap1).X < 15.0 )
            {
                return;
            }
            // Entering any other part of the bar expands it immediately, provided auto-collapse is
            // on.
            AutoCollapseHelper(false);
        }

        /// <summary>
        /// Leaving starts a delayed shrink only when the bar is not in the foreground. Re-entering
        /// cancels it, through CancelResize in AutoCollapseHelper.
        /// </summary>
        void OnMouseLeave(object sender, Input.MouseEventArgs e)
        {
            if (! IsReallyActive)
            {
                AutoSizeLater(true, _shrinkDelayMS);
            }
        }

        // Touch messages do not always fire Enter and Leave with every event.
        void OnTouchEnter(object sender, Input.TouchEventArgs e)
        {
            _autoCollapseOverride |= AutoCollapseOverride_Touch;
        }
        /// <summary>
        /// Touch and stylus share the single touch bit, so a leave from either clears it even if
        /// the other is still in contact.
        /// </summary>
        void OnTouchLeave(object sender, Input.TouchEventArgs e)
        {
            _autoCollapseOverride &= ~AutoCollapseOverride_Touch;
        }
        void OnStylusEnter(object sender, Input.StylusEventArgs e)
        {
            _autoCollapseOverride |= AutoCollapseOverride_Touch;
        }
        void OnStylusLeave(object sender, Input.StylusEventArgs e)
        {
            _autoCollapseOverride &= ~AutoCollapseOverride_Touch;
        }

        /// <summary>
        /// Marking the event handled suppresses any context menu. Instead, the right-click or
        /// press-and-hold cancels pending resizes and expands the bar at once.
        /// </summary>
        void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            CancelResize();
            SetNubby(false);
            _expandedDragonbarDueToTouch = false;
            e.Handled = true;
        }

        /// <summary>
        /// The small grabber is visible only while the bar is collapsed. Hovering it sets an
        /// override, so the bar stays collapsed while the grabber is dragged or clicked.
        /// </summary>
        void OnMouseEnterSmallGrabber(object sender, Input.MouseEventArgs e)
        {
            CancelResize();
            _autoCollapseOverride |= AutoCollapseOverride_Grabber;
        }

        /// <summary>
        /// On leaving, if the hover had set the grabber bit, an expand check runs after half the
        /// shrink delay (500 ms). AutoCollapseHelper expands only if the pointer is over the bar or
        /// the bar is in the foreground.
        /// </summary>
        void OnMouseLeaveSmallGrabber(object sender, Input.MouseEventArgs e)
        {
            UInt32 previousOverride = _autoCollapseOverride;
            CancelResize();
            _autoCollapseOverride &= ~AutoCollapseOverride_Grabber;
            if (0 != (previousOverride & AutoCollapseOverride_Grabber))
            {
                AutoSizeLater(false, _shrinkDelayMS / 2);
            }
        }

        /// <summary>
        /// Single decision point for automatic expand and collapse; every scheduled resize ends
        /// here. Pending resizes are cancelled first. With auto-collapse off, it does nothing in
        /// either direction. A shrink needs the bar out of the foreground and either the pointer
        /// away or a touch-driven expansion. An expand needs the pointer over the bar or the bar in
        /// the foreground.
        /// </summary>
        void AutoCollapseHelper(bool shrink)
        {
            LogDebug("-- AutoCollapseHelper called, shrink=" + shrink.ToString());
            CancelResize();
            if (_autoCollapseOverride != AutoCollapseOverride_Off)
            {
                LogDebug("AutoCollapseHelper nop, _autoCollapseOverride=" + _autoCollapseOverride.ToString());
                return;
            }
            if (shrink)
            {
                if (!_autoCollapseMode)
                {
                    LogDebug("AutoCollapseHelper nop, _autoCollapseMode=false");
                    return;
                }
                if (!IsMouseOver || _expandedDragonbarDueToTouch)
                {
                    if (!IsReallyActive)
                    {
                        _expandedDragonbarDueToTouch = false;
                        SetNubby(true);
                        return;
                    }
                }
                LogDebug("AutoCollapseHelper Not collapsing MouseOver: "
                    + this.IsMouseOver + " IsReallyActive " + IsReallyActive);
            }
            else
            {
                if (!_autoCollapseMode)
                {
                    LogDebug("AutoCollapseHelper nop, _autoCollapseMode=false now also means no auto expand");
                    return;
                }
                if (this.IsMouseOver || this.IsReallyActive)
                {
                    SetNubby(false);
                }
                _expandedDragonbarDueToTouch = false;
            }
        }

        /// <summary>
        /// Changes size only when the requested state differs from the current one and no drag is
        /// running. ToggleShrink then animates and refreshes the top menus.
        /// </summary>
        void SetNubby(bool shrink)
        {
            if ( _doingDrag )
            {
                return;
            }
            if ( shrink == WingsAreIn )
            {
                LogDebug("SetNubby shrink = " + shrink.ToString() + " ignored");
                return;
            }
            bool active = IsReallyActive;
            LogDebug("SetNubby shrink = " + shrink.ToString() + " IsActive=" + active.ToString());
            ToggleShrink();
        }

        /// <summary>
        /// Cancels any pending resize, then schedules AutoCollapseHelper under the AutoSizeTicket
        /// slot. A later AutoSizeLater or CancelResize turns this call into a no-op.
        /// </summary>
        void AutoSizeLater(bool shrink, int delay)
        {
            CancelResize();
            LogDebug("AutoSizeLater " + shrink.ToString());
            DoLater(() => { AutoCollapseHelper(shrink); }, delay, DoLaterTickets.AutoSizeTicket);
        }

        /// <summary>
        /// Runs through the routed command. It toggles the mode, syncs the menu check mark and
        /// saves the setting through the view model.
        /// </summary>
        private void AutoCollapseCommandExecuted(object sender, Input.ExecutedRoutedEventArgs e)
        {
            var myMicView = sender as MicView;
            myMicView._autoCollapseMode = !myMicView._autoCollapseMode;
            myMicView.mi_DB_AutoCollapse.IsChecked = myMicView._autoCollapseMode;

            _vm.saveAutoCollapse(myMicView._autoCollapseMode);
        }


        private void AutoCollapseCommandCanExecute(object sender,
            Input.CanExecuteRoutedEventArgs e) {
            e.CanExecute = true ;
        }

        /// <summary>
        /// Takes the mode from the menu item's check state instead of toggling it.
        /// </summary>
        private void OnAutoCollapseModeMenuClick(object sender, RoutedEventArgs e)
        {
            Controls.MenuItem menuItem = sender as Controls.MenuItem;
            _autoCollapseMode = menuItem.IsChecked;
            _vm.saveAutoCollapse(_autoCollapseMode);
        }
        //
        // This timer normally does nothing, it is just a breakpoint
        // for easier debugging.
        //
        private void OnDeadmanTimer_Tick(object sender, EventArgs e)
        {
            // With _debugShowFocus set, the left wing turns tan while active and black otherwise.
            if ( _debugShowFocus )
            {
                bool hasKeyboardFocusWithin = IsKeyboardFocusWithin;
                bool hasFocus = IsFocused;
                SolidColorBrush br;
                if ( IsActive )
                {
                    br = Brushes.Tan;   // same as background, no visual difference
                }
                else
                {
                    br = (SolidColorBrush)FindResource("BasicBlackKey");
                }
                wingLeft.Background = br;
            }
        }

        /// <summary>
        /// Any left click on the window restores the dialog that was in front.
        /// </summary>
        private void MicView_MouseLeftButtonDown(object sender, Input.MouseButtonEventArgs e)
        {
            MicViewModel mvm = this.DataContext as MicViewModel;
            mvm.RestoreForegroundDialog();
        }

        #endregion

        #region DEBUG HELPERS

        /// <summary>
        /// Empty body, so debug messages passed here are discarded.
        /// </summary>
        private void LogDebug(String sMsg)
        {
        }

        #endregion

        #region MENU EVENT HANDLERS

        /// <summary>
        /// mMenuToolTipsAreEnabled mirrors what was last applied to the menus, and
        /// mMenuToolTipsAreSuppressed blocks re-enabling. Suppression covers the moment one menu
        /// closes and the next opens, because SubmenuClosed calls EnableMenuToolTips in between.
        /// </summary>
        void DisableAndSuppressMenuToolTips()
        {
            DisableMenuToolTips();
            mMenuToolTipsAreSuppressed = true;

        }

        void DisableMenuToolTips()
        {
            if (mMenuToolTipsAreEnabled)
            {
                MenuHelper.EnableMenuToolTips(mTopMenus, false);
            }
            mMenuToolTipsAreEnabled = false;
        }

        void EnableMenuToolTips()
        { 
            if ( ! mMenuToolTipsAreEnabled && ! mMenuToolTipsAreSuppressed )
            {
                MenuHelper.EnableMenuToolTips(mTopMenus, true);
                mMenuToolTipsAreEnabled = true;
            }
        }
        void UnsupressMenuToolTips()
        {
            mMenuToolTipsAreSuppressed = false;
        }

        private void MenuItem_PreviewKeyDown(object sender, Input.KeyEventArgs e)
        {
            if (e.Key == Input.Key.Right || e.Key == Input.Key.Left)
            {
                // Turn off Tooltips as the menu will pop around in the next step
                // and the toolips stick around the menu location.
                DisableAndSuppressMenuToolTips();

                // CycleOpenMenus returns whether it moved to another menu. That result becomes
                // Handled, so the key does not also reach default menu navigation.
                e.Handled = MenuHelper.CycleOpenMenus(mTopMenus, (Controls.MenuItem)sender, e.Key);

                UnsupressMenuToolTips();
                if (!e.Handled)
                {
                    // re-enable tooltips as the popup did not proceed
                    EnableMenuToolTips();
                }
            }
        }

        /// <summary>
        /// Gives the separate top menus menu-bar behaviour. While one is open, moving over another
        /// closes the open one and opens the hovered one, with tooltips suppressed during the
        /// switch.
        /// </summary>
        private void MicView_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            Controls.MenuItem openMenu = MenuHelper.GetOpenMenu(mTopMenus);
            if (openMenu == null)
            {
                return;
            }

            Controls.MenuItem mouseOverMenu = MenuHelper.GetMenuUnderMouse(mTopMenus);
            if (mouseOverMenu != null && !mouseOverMenu.IsSubmenuOpen)
            {
                DisableAndSuppressMenuToolTips();
                
                openMenu.IsSubmenuOpen = false;
                MenuHelper.OpenMenuItem(mouseOverMenu);

                UnsupressMenuToolTips();

                e.Handled = true;
            }
        }

        /// <summary>
        /// A touch on the collapsed bar expands it, marks the expansion as touch-driven, and
        /// schedules a shrink check in 5 seconds.
        /// </summary>
        void OuterGridTouchDown(object sender, RoutedEventArgs e)
        {
            if (_vm.IsNubby)
            {
                SetNubby(false);
                _expandedDragonbarDueToTouch = true;
                AutoSizeLater(true, _shrinkDelayMS * 5);
            }
        }

        /// <summary>
        /// Marks the touch handled so it does not bubble up to the outer grid's TouchDown handler.
        /// </summary>
        void OnMicTouchDown(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// A touch on a top menu whose submenu is already open is swallowed, so the submenu stays
        /// as it is.
        /// </summary>
        void OnMenuPreviewTouchDown(object sender, RoutedEventArgs e)
        {
            Controls.MenuItem menuItem = (Controls.MenuItem)sender;
            if (menuItem.IsSubmenuOpen)
            {
                e.Handled = true;
            }
        }

		#endregion

		#region HANDLERS FOR THINGS WE LISTEN TO
        public void UpdateVU_ThreadSafe(DgnMicVUConstants vUState, double level)
        {
            object[] myArray = { vUState, level };
            this.Dispatcher.BeginInvoke(new Action<DgnMicVUConstants, double>(UpdateVU), myArray);
        }

        /// <summary>
        /// Maps level to one of six Canvas.Top values for vuMask2: below 0.1 gives 53, below 0.2
        /// gives 45.6, below 0.4 gives 39, below 0.5 gives 29, below 0.7 gives 20.3, and anything
        /// higher gives 10. Example: 0.45 gives index 3, top 29. The red state forces the last
        /// value whatever the level. The state also picks the fill brush.
        /// </summary>
        void UpdateVU(DgnMicVUConstants state, double level)
        {
            int mask;
            double[] tops = { 53, 45.6, 39, 29, 20.3, 10 };

            // set vu level
            if (level < 0.1)
                mask = 0;
            else if (level < 0.2)
                mask = 1;
            else if (level < 0.4)
                mask = 2;
            else if (level < 0.5)
                mask = 3;
            else if (level < 0.7)
                mask = 4;
            else
                mask = 5;

            if (state == DgnMicVUConstants.dmvuRed)
            {
                vuMask2.Fill = _brushRed;
                mask = 5;
            }
            else if (state == DgnMicVUConstants.dmvuGreen)
            {
                vuMask2.Fill = _brushGreen;
            }
            else if (state == DgnMicVUConstants.dmvuGray)
            {
                vuMask2.Fill = _brushBlueGray;
            }
            else if ( state == DgnMicVUConstants.dmvuBlack )
            {
                vuMask2.Fill = _brushBlack;
            }
            else
            {
                vuMask2.Fill = new SolidColorBrush(Colors.Orange);
            }

            Canvas.SetTop(vuMask2, tops[mask]);
        }

        public void UpdateCollapseMode_ThreadSafe(bool nubby, bool autoCollapse)
        {
            object[] myArray = { nubby, autoCollapse };

            this.Dispatcher.BeginInvoke(new Action<bool, bool>(OnUpdateCollapseMode), myArray);
        }

        /// <summary>
        /// Playback, training and mic-check running states set the running-state override so the
        /// bar is not auto-resized during them. Any other state clears that bit before the new mode
        /// is applied.
        /// </summary>
        void OnUpdateCollapseMode(bool nubby, bool autoCollapse)
        {
            switch (_vm.mSdk.RunningState)
            {
                // collapsed states
                case DgnDragonBarRunningState.dbsPlayingBackAudio:
                case DgnDragonBarRunningState.dbsTrainingNatSpeakCurrentCorrectionFile:
                case DgnDragonBarRunningState.dbsTrainingDragonCurrentCorrectionFile:
                case DgnDragonBarRunningState.dbsPlayingBackAudioAndReadingRange:
                case DgnDragonBarRunningState.dbsCheckingMic:
                    _autoCollapseOverride |= AutoCollapseOverride_RunningState;
                    break;
                
                default:
                    _autoCollapseOverride &= ~AutoCollapseOverride_RunningState;
                    break;
                    
            }

            UpdateCollapseMode(nubby, autoCollapse);
        }

        void UpdateCollapseMode(bool nubby, bool autoCollapse)
        {
            LogDebug("---- UpdateCollapseMode called " + nubby.ToString() + " " + autoCollapse.ToString());
            _LastSavedNubbyState = nubby;
            _autoCollapseMode = autoCollapse;
            ApplyCollapseMode();
        }

        /// <summary>
        /// Does nothing before loading; MicView_Loaded calls it again. In auto mode the bar follows
        /// foreground state; otherwise it takes the last saved collapsed state.
        /// </summary>
        void ApplyCollapseMode()
        {
            if (! IsLoaded)
            {
                LogDebug("ApplyCollapseMode called when view not loaded");
                return;
            }

            mi_DB_AutoCollapse.IsChecked = _autoCollapseMode;
            if (_autoCollapseMode)
            {
                bool active = IsReallyActive;
                AutoCollapseHelper(!active);
            }
            else
            {
                SetNubby(_LastSavedNubbyState);
            }
        }

        /// <summary>
        /// In auto mode, expansion goes through activation (WM_ACTIVATE, then OnReallyActivated)
        /// instead of sizing the bar directly.
        /// </summary>
        private void DoAction_Expand()
        {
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


        /// <summary>
        /// In auto mode, the collapse is requested from the SDK wrapper; otherwise the bar shrinks
        /// directly.
        /// </summary>
        private void DoAction_Collapse()
        {
            if (_autoCollapseMode)
            {
                _vm.mSdk.PerformSDKOperation(SDKOperation.sdkonCollapseDragonBar);
            }
            else
            {
                SetNubby(true);
                _expandedDragonbarDueToTouch = false;
            }
        }

        /// <summary>
        /// Context help and tip requests come in off the UI thread and are queued to the dispatcher
        /// together with their property bags.
        /// </summary>
        public void OnDragonBarShowContextHelp_ThreadSafe(object vProps)
        {
            this.Dispatcher.BeginInvoke(new Action<object>(OnDragonBarShowContextHelp), vProps);
        }

        public void OnDragonBarShowTip_ThreadSafe(object vProps)
        {
            this.Dispatcher.BeginInvoke(new Action<object>(OnDragonBarShowTip), vProps);
        }
        /// <summary>
        /// Reads a rectangle stored under a key prefix in the property bag and converts it from
        /// physical pixels to WPF units. rcOut is left unchanged when the rectangle is absent.
        /// </summary>
        bool _UnpackRect(IPropertyBag props, string sPrefix, ref System.Windows.Rect rcOut) 
        {
            System.Drawing.Rectangle rc = new System.Drawing.Rectangle();
            if (DragonbarUtils.PropertyBagUtils.UnpackRect(props, sPrefix, ref rc))
            {
                rcOut = RealPixelsToWpf(rc);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Places the help popup's top-left at the target's bottom-left. If that spot has to move
        /// to fit the screen and the fitted top is at or below it, the fitted point is used;
        /// otherwise the popup flips above the target. Example: target top 500, height 20, popup
        /// height 100 gives start Y 520; a flip sets Y = 520 − 120 = 400, so the popup fills 400 to
        /// 500.
        /// </summary>
        void _GetRelativeContentHelpPos(System.Windows.Rect rcRelativeTo, ref System.Windows.Point ptOut)
        {
            ptOut.X = rcRelativeTo.Left;
            ptOut.Y = rcRelativeTo.Bottom; // Bottom - not Top, we are using h=0 here
            System.Windows.Rect rc = new System.Windows.Rect(ptOut.X, ptOut.Y, _SpeechOptionsView.Width, _SpeechOptionsView.Height);

            // The screen is chosen from the target rectangle's centre, not from the popup.
            System.Windows.Rect ws = GetScreenWorkingArea(
                            rcRelativeTo.Left, rcRelativeTo.Top,
                            rcRelativeTo.Width, rcRelativeTo.Height
            );
            System.Windows.Rect rcOffscreen;
            if (GetAdjustedRect(ws, rc, out rcOffscreen))
            {
                ptOut.X = rcOffscreen.Left;
                if ( ptOut.Y <= rcOffscreen.Top )
                {
                    ptOut.Y = rcOffscreen.Top;
                }
                else
                {
                    ptOut.Y -= (_SpeechOptionsView.Height + rcRelativeTo.Height); 
                }
            }
        }
        /// <summary>
        /// Clamps the popup at ptPos onto the screen that holds the popup's centre.
        /// </summary>
        void _AdjustContextHelpPos(ref System.Windows.Point ptPos)
        {
            System.Windows.Rect rc = new System.Windows.Rect(ptPos.X, ptPos.Y, _SpeechOptionsView.Width, _SpeechOptionsView.Height);
            System.Windows.Rect workingArea = GetScreenWorkingArea(ptPos.X, ptPos.Y, _SpeechOptionsView.Width, _SpeechOptionsView.Height);

            System.Windows.Rect rcOffscreen;
            if (GetAdjustedRect(workingArea, rc, out rcOffscreen))
            {
                ptPos.X = rcOffscreen.Left;
                ptPos.Y = rcOffscreen.Top;
            }
        }


        /// <summary>
        /// Chooses where context help goes. In full text control mode with both app and result
        /// rectangles, it goes below the result. If that would cover the result inside the app
        /// window, it goes above the selection or caret instead. Otherwise it uses the selection,
        /// caret or app rectangle, in that order. It then steps left of a visible confirmation
        /// balloon, and finally clamps to the screen.
        /// </summary>
        void _GetContextHelpPos(IPropertyBag props, ref System.Windows.Point ptPos)
        {
            System.Windows.Rect rc = new System.Windows.Rect();
            if (_vm.FullTextControl)
            {
                System.Windows.Rect rcAppRect = new System.Windows.Rect();
                System.Windows.Rect rcResultRect = new System.Windows.Rect();

                if (_UnpackRect(props, "AppRect.", ref rcAppRect) && _UnpackRect(props, "ResultRect.", ref rcResultRect))
                {
                    _GetRelativeContentHelpPos(rcResultRect, ref ptPos);

                    // A Y at or above the result's top means _GetRelativeContentHelpPos flipped or
                    // pushed the popup upward.
                    if ( ptPos.Y <= rcResultRect.Y && rcAppRect.Contains(rcResultRect))
                    {
                        // Unplaceable below the result and hides it, so see if caret/sel pos will work
                        if (_UnpackRect(props, "SelRect.", ref rc))
                        {
                            ptPos.Y = rc.Top - _SpeechOptionsView.Height;
                        }
                        else if (_UnpackRect(props, "CaretRect.", ref rc))
                        {
                            ptPos.Y = rc.Top - _SpeechOptionsView.Height;
                        }
                    }
                    _AdjustContextHelpPos(ref ptPos);

                    return;
                }
            }
            if (_UnpackRect(props, "SelRect.", ref rc))
            {
                _GetRelativeContentHelpPos(rc, ref ptPos);
            }
            else if (_UnpackRect(props, "CaretRect.", ref rc))
            {
                _GetRelativeContentHelpPos(rc, ref ptPos);
            }
            else if (_UnpackRect(props, "AppRect.", ref rc))
            {
                if (_hwndSpeechOptionTarget != mHwnd)
                {
                    // For another application's window, the popup is centred horizontally and
                    // centred on a line one third of the way down, but never over the caption.
                    // Example: app top 100, height 600, popup height 200 gives Y = 100 + 200 − 100
                    // = 200.
                    ptPos.X = rc.Left + rc.Width / 2 - _SpeechOptionsView.Width / 2;
                    ptPos.Y = rc.Top + rc.Height / 3 - _SpeechOptionsView.Height / 2;
                    int titleHeight = GetSystemMetrics(SM_CYCAPTION);
                    if (ptPos.Y < rc.Top + titleHeight)
                    {
                        ptPos.Y = rc.Top + titleHeight;
                    }
                }
                else
                {
                    // targeted at us, so position near nubby
                    Point ptControlPos = GetScreenPosition(MicIconName);

                    // Help aimed at the bar sits just below the mic button and sets the context
                    // help override, so the bar does not collapse underneath it.
                    ptPos.X = rc.Left + rc.Width / 2 - _SpeechOptionsView.Width / 2;
                    ptPos.Y = ptControlPos.Y + MicIconName.ActualHeight;
                    _autoCollapseOverride |= AutoCollapseOverride_ContextHelp;
                }
            }
            if (null != _mGotItWnd && _mGotItWnd.IsVisible)
            {
                rc = new System.Windows.Rect(_mGotItWnd.Left, _mGotItWnd.Top, _mGotItWnd.ActualWidth, _mGotItWnd.ActualHeight);
                System.Windows.Rect workingArea = GetScreenWorkingArea(ptPos.X, ptPos.Y, _SpeechOptionsView.Width, _SpeechOptionsView.Height);
                // The test uses the screen around ptPos, so a visible balloon anywhere on that
                // screen moves the popup to the balloon's left.
                if (rc.IntersectsWith(workingArea))
                {
                    // out of the way of the GotIt wnd if possible
                    ptPos.X = rc.Left - _SpeechOptionsView.Width;
                }
            }

            _AdjustContextHelpPos(ref ptPos);
        }

        /// <summary>
        /// Computes the position, then moves the help popup there.
        /// </summary>
        void _SetContextHelpPos(IPropertyBag props)
        {
            System.Windows.Point ptPos = new System.Windows.Point();
            _GetContextHelpPos(props, ref ptPos);
            _SpeechOptionsView.Left = ptPos.X;
            _SpeechOptionsView.Top = ptPos.Y;
        }

        /// <summary>
        /// Shows context help for the window named in the property bag. It needs the hook manager
        /// and a live presentation source for the mic button, and any pending delayed close is
        /// cancelled. The popup is positioned only when it is not already visible, so updating an
        /// open popup leaves it in place. Focus is then handed back to the target window, and the
        /// hook callback is enabled so outside clicks or keys close the help.
        /// </summary>
        void OnDragonBarShowContextHelp(object vProps)
        {
            if (!_AssureHookMgrReady())
            {
                return; // should never happen, but assure non-NIL before using
            }

            // Without a presentation source, positioning and sizing APIs cannot be used, so abort.
            if (null == PresentationSource.FromVisual(MicIconName))
            {
                return;
            }


            CancelTicket(DoLaterTickets.CloseSpeechOptionTicket);
            IPropertyBag props = (IPropertyBag)vProps;
            if (props == null)
            {
                return;
            }
            object temp = System.IntPtr.Zero;
            props.Read("ForegroundWindow", ref temp, System.IntPtr.Zero);
            // The handle arrives as a boxed 32-bit value; it is unboxed as UInt32 before being
            // widened to IntPtr.
            IntPtr hwnd = (System.IntPtr)(UInt32)temp;
            _hwndSpeechOptionTarget = hwnd;
            _SpeechOptionsView.SetContextHelp(props);
            if (!_SpeechOptionsView.IsVisible)
            {
                _SetContextHelpPos(props);
            }
            _SpeechOptionsView.Show();
            Utils.SetForegroundWindow(_hwndSpeechOptionTarget);
            _hookMgr.IsCallbackEnabled = true;
        }

        public void OnDragonBarHideContextHelp_ThreadSafe(UInt32 msDelay)
        {
            this.Dispatcher.BeginInvoke(new Action<UInt32>(OnDragonBarHideContextHelp), msDelay);
        }

        /// <summary>
        /// A delay of zero hides the help at once. Otherwise the hide runs after the delay under
        /// the CloseSpeechOptionTicket slot, which a new show request cancels.
        /// </summary>
        void OnDragonBarHideContextHelp(UInt32 msDelay)
        {
            if ( 0 == msDelay )
            {
                OnDragonBarHideContextHelpNow();
            }
            else
            {
                DoLater(
                    () => 
                    {
                        OnDragonBarHideContextHelpNow();
                    }, 
                    (int)msDelay, 
                    DoLaterTickets.CloseSpeechOptionTicket);
            }
        }
        /// <summary>
        /// Cancels any pending delayed close, releases the context help override, stops the hook
        /// callback and forgets the target before hiding the popup. This cleanup runs even when the
        /// popup is not visible.
        /// </summary>
        void OnDragonBarHideContextHelpNow()
        {
            CancelTicket(DoLaterTickets.CloseSpeechOptionTicket);
            _autoCollapseOverride &= (~AutoCollapseOverride_ContextHelp);
            if (null != _hookMgr)
            {
                _hookMgr.IsCallbackEnabled = false;
            }
            _hwndSpeechOptionTarget = System.IntPtr.Zero;
            if (_SpeechOptionsView.Visibility != Visibility.Visible)
            {
                return;
            }
            _SpeechOptionsView.Hide();
        }

        /// <summary>
        /// Shows a training tip pointed at the mic, the target window or the text cursor. Tips are
        /// ignored unless the view model's last mode is the full bar and the view was last visible.
        /// Every failure path goes through AbortTipWindow, so the view model learns the tip was
        /// cancelled. After placement the window is clamped on screen, the tip is reported as
        /// trimmed, and its Closed event reports closure.
        /// </summary>
        void OnDragonBarShowTip(object vProps)
        {
            if (_vm.LastDragonBarMode != DgnDragonBarModeConstants.dmDragonBar 
                || _vm.LastViewVisibility != true)
            {
                return;
            }
            if (!this.IsLoaded)
            {
                AbortTipWindow();
                return;
            }
            IPropertyBag props = (DragonbarUtils.IPropertyBag)vProps;
            if (props == null)
            {
                AbortTipWindow();
                return;
            }

            // Stays true for placements whose position is not fixed in advance. Such a tip is
            // aborted, not moved, if it would need any screen adjustment.
            bool initialOffScreen = true;

            // Do this first, falling for the blind spot on the mic icon is confusing
            OnDragonBarHideContextHelpNow();

            m_nTipId = PropertyBagUtils.GetUint(props, "TipMgr.TipID");
            string sMain = _GetTipString(m_nTipId);
            // Tip ids missing from _tipNameMap get a placeholder text that includes the id.
            if (sMain == "")
            {
                sMain = "Tip ID=" + m_nTipId;
            }
            string sExamples = _GetTipExamplesString(m_nTipId);

            m_tipWindow = new InterventionWnd(m_nTipId, this);
			m_activeTipWindow = m_tipWindow;
            m_tipWindow.RightArrow.Visibility = Visibility.Collapsed;
            m_tipWindow.LeftArrow.Visibility = Visibility.Collapsed;
            m_tipWindow.TopArrow.Visibility = Visibility.Collapsed;
            // LayoutOffscreen sizes the tip from its texts; a false result aborts the tip.
            if (!m_tipWindow.LayoutOffscreen(sMain, sExamples))
            {
                AbortTipWindow();
                return;
            }


            // Relative To:  0 = mic, 1 = window, 2 = cursor
            int mode;
            switch (m_nTipId)
            {
                // Tips 1, 8 and 9 point at the mic, tip 10 points at the cursor, and every other
                // tip points at the application window.
                case 1:
                case 8:
                case 9:
                    mode = 0;
                    break;
                case 10:
                    mode = 2;
                    break;
                default:
                    mode = 1;
                    break;
            }

            if ( 1 == mode )
            {
                System.Windows.Rect rcAppRect = new System.Windows.Rect();
                if (!_UnpackRect(props, "AppRect.", ref rcAppRect))
                {
                    AbortTipWindow();
                    return;
                }
                // The app rectangle must overlap the screen chosen from its top-left corner;
                // otherwise the tip is aborted.
                System.Windows.Rect workingArea = GetScreenWorkingArea(rcAppRect.X, rcAppRect.Y);
                if (! workingArea.IntersectsWith(rcAppRect))
                {
                    AbortTipWindow();
                    return;
                }

                if ( (int)TrainingTipsConstants.TipID_DictationBox == m_nTipId )               
                {
                    // special case at the side of the app window
                    if ( ! (m_tipWindow.AimArrowLeft(rcAppRect) || m_tipWindow.AimArrowRight(rcAppRect)) )
                    {
                        AbortTipWindow();
                        return;
                    }
                }
                else
                {
                    initialOffScreen = false; // for window modes, we know where the position is ...

                    // Centred horizontally on the app window, at its top edge. Example: app X 100,
                    // width 800, tip width 300 gives VLeft = 100 + 400 − 150 = 350.
                    m_tipWindow.VLeft = rcAppRect.X + rcAppRect.Width / 2 - m_tipWindow.Width / 2;
                    m_tipWindow.VTop = rcAppRect.Y;
                }
            }
            else if ( 0 == mode )
            {
                if ( _vm.mSdk.DisplayMode != DgnDragonBarModeConstants.dmDragonBar
                    && _vm.mSdk.DisplayMode != DgnDragonBarModeConstants.dmTabletDragonBar )
                {
                    AbortTipWindow();
                    return;
                }
                // Outside the bar display modes, or while the bar is hidden (except for the
                // what-can-I-say tip), tips aimed at the mic are aborted.
                if ( ! IsVisible && (int)TrainingTipsConstants.TipID_WhatCanISay != m_nTipId )
                {
                    AbortTipWindow();
                    return;
                }
                if ( (int)TrainingTipsConstants.TipID_WhatCanISay == m_nTipId )
                {
                    // expand the bar and point at it from below
                    CancelResize();
                    SetNubby(false);
                    m_tipWindow.TopArrow.Visibility = Visibility.Visible;
                }

                // Positions are read only after any size animation has finished, because the bar's
                // scale changes while it runs.
                _waitForSizeAnimation();        // wait until size changes are complete
                Point ptControlPos = GetScreenPosition(MicIconName);
                
                Point ptMicPos = GetScreenPosition(micElipse);

                // The layout scale transform affects this - must multiply the
                // position offset
                m_tipWindow.VLeft = ptControlPos.X + MicIconName.ActualWidth * xx.ScaleY / 2 - m_tipWindow.Width / 2;
                m_tipWindow.VTop = ptMicPos.Y + micElipse.ActualHeight * xx.ScaleY;
            }

            else if (2 == mode)
            {
                System.Windows.Rect caretRect = new System.Windows.Rect();
                System.Windows.Rect selRect = new System.Windows.Rect();
                System.Windows.Rect resultRect = new System.Windows.Rect();
                System.Windows.Rect appRect = new System.Windows.Rect();
                _UnpackRect(props, "CaretRect.", ref caretRect);
                _UnpackRect(props, "SelRect.", ref selRect);
                _UnpackRect(props, "ResultRect.", ref resultRect);
                _UnpackRect(props, "AppRect.", ref appRect);

                System.Windows.Rect target;
                // Targets the first of the caret, selection and result rectangles with nonzero
                // width and height. Rectangles absent from the bag stay empty and are skipped.
                if (caretRect.Width != 0 && caretRect.Height != 0)
                {
                    target = caretRect; // always most accurate of the 3
                }
                else if (selRect.Width != 0 && selRect.Height != 0)
                {
                    target = selRect;
                }
                else if (resultRect.Width != 0 && resultRect.Height !=0)
                {
                    target = resultRect;
                }
                else
                {
                    target = new System.Windows.Rect(); // and will cause AbortTipWindow() !
                }
                // cascade to centered always on the first of these which operates
                if ( ! m_tipWindow.AimArrowTop(target) 
                    && !m_tipWindow.AimArrowLeft(target)
                    && !m_tipWindow.AimArrowRight(target)
                    && ! m_tipWindow.CenterTop(appRect) )
                {
                    AbortTipWindow();
                    return;
                }
            }

            // adjust onscreen ...
            try
            {
                // GetVisRect may sit at a fixed offset from VLeft and VTop, so when clamping moves
                // the visible rectangle, VLeft and VTop move by the same amount. Example: a
                // visible left of 1900 with VLeft 1880 is clamped to 1700, so VLeft becomes 1700 −
                // 20 = 1680.
                System.Windows.Rect rcUnadjusted = m_tipWindow.GetVisRect();

                System.Windows.Rect rcWnd = rcUnadjusted;


                if (_AdjustWindowRectPos(ref rcWnd))
                {
                    if (initialOffScreen)
                    {
                        AbortTipWindow();
                        return;
                    }
                    if ( rcWnd.Left != rcUnadjusted.Left )
                    {
                        double deltaOriginal = rcUnadjusted.Left - m_tipWindow.VLeft;
                        m_tipWindow.VLeft = rcWnd.Left - deltaOriginal;
                    }
                    if ( rcWnd.Top != rcUnadjusted.Top )
                    {
                        double deltaOriginal = rcUnadjusted.Top - m_tipWindow.VTop;
                        m_tipWindow.VTop = rcWnd.Top - deltaOriginal;

                    }
                }
                // MoveOnscreen applies the virtual position. Any exception during placement aborts
                // the tip.
                m_tipWindow.MoveOnscreen();
                _vm.NotifyTipState(m_nTipId, (uint)DgnTipManagerState.dtmsHintTrimmed);
            }
            catch (Exception)
            {
                AbortTipWindow();
                return;
            }
            // Attached only after placement succeeds, so aborted tips are reported through
            // AbortTipWindow alone.
            m_tipWindow.Closed += new EventHandler(_mTipWnd_Closed);
        }

        /// <summary>
        /// Clamps a window's position onto the screen that holds its centre.
        /// </summary>
        void _AdjustWindowsPos(Window wnd)
        {
            System.Windows.Rect rcWnd = new System.Windows.Rect(wnd.Left, wnd.Top, wnd.Width, wnd.Height);
            System.Windows.Rect workingArea = GetScreenWorkingArea(wnd.Left, wnd.Top, wnd.Width, wnd.Height);
            System.Windows.Rect rcOffscreen;

            if (GetAdjustedRect(workingArea, rcWnd, out rcOffscreen))
            {
                wnd.Left = rcOffscreen.Left;
                wnd.Top = rcOffscreen.Top;
            }
        }

        /// <summary>
        /// Cancels any tip window and reports the tip as cancelled.
        /// </summary>
        void AbortTipWindow()
        {
            if (null != m_tipWindow)
            {
                m_tipWindow.Cancel();
            }
            OnTipWindowClosed((uint)DgnTipManagerState.dtmsCancelled);
        }

        /// <summary>
        /// Common end of every tip: clears the tip window and the balloon override, re-evaluates
        /// menus, reports nState for the current id, then resets the id to 0. The report must come
        /// before the reset.
        /// </summary>
        void OnTipWindowClosed(uint nState)
        {
            m_tipWindow = null;
            _autoCollapseOverride &= ~AutoCollapseOverride_GotItBalloon;
            UpdateTopMenus();
            _vm.NotifyTipState(m_nTipId, nState);
            m_nTipId = 0;
        }

        /// <summary>
        /// When rcWnd needed moving, replaces it with the clamped rectangle of the same size and
        /// returns true.
        /// </summary>
        bool _AdjustWindowRectPos(ref System.Windows.Rect rcWnd)
        {
            System.Windows.Rect workingArea = GetScreenWorkingArea(rcWnd.Left, rcWnd.Top, rcWnd.Width, rcWnd.Height);
            System.Windows.Rect rcOffscreen;

            if (GetAdjustedRect(workingArea, rcWnd, out rcOffscreen))
            {
                System.Windows.Rect adjusted = new System.Windows.Rect(rcOffscreen.Left, rcOffscreen.Top, rcWnd.Width, rcWnd.Height);
                rcWnd = adjusted;
                return true ;
            }
            return false ;
        }

        void  _mTipWnd_Closed(object sender, EventArgs e)
        {
            OnTipWindowClosed((uint)DgnTipManagerState.dtmsClosed);
        }

        /// <summary>
        /// Missing ids give an empty string, which the caller replaces with a placeholder.
        /// </summary>
        static string _GetTipString(UInt32 id)
        {
            string name;
            if (_tipNameMap.TryGetValue(id, out name))
            {
                return ResourceHelper.GetString(name);
            }
            return "";
        }

        /// <summary>
        /// This lookup passes false as a second argument to GetString, unlike the main text lookup.
        /// </summary>
        static string _GetTipExamplesString(UInt32 id)
        {
            string name;
            if (_tipNameMap.TryGetValue(id, out name))
            {
                return ResourceHelper.GetString(name + "_Example", false);
            }
            return "";
        }

        /// <summary>
        /// Closes the context help unless a click lands inside the popup, or a keystroke leaves the
        /// popup itself as the foreground window. Any other event type also closes it.
        /// </summary>
        void OnHookEvent(HookMgr.HookEventType hookEventType)
        {
            switch (hookEventType)
            {
                case HookMgr.HookEventType.MouseClick:
                    {
                        System.Windows.Point pt = Input.Mouse.GetPosition(_SpeechOptionsView);
                        System.Windows.Rect rc = new System.Windows.Rect(0, 0, _SpeechOptionsView.ActualWidth, _SpeechOptionsView.ActualHeight);
                        if (rc.Contains(pt))
                        {
                            // The user's click was in the speech options "tip" so we should leave it open
                            return;
                        }
                        // The user clicked inside another app or dialog window, we should close
                        break;
                    }
                case HookMgr.HookEventType.Keystroke:
                    {
                        IntPtr hwndActive = Utils.GetForegroundWindow();
                        System.IntPtr hSelf = new WindowInteropHelper(_SpeechOptionsView).Handle;
                        if (hwndActive == hSelf)
                        {
                            // We are the owner of the new foreground window, we should leave the tip open.
                            return;
                        }
                        // The foreground window belongs to someone else, don't leave the tip open
                        break;
                    }
                default:
                    break;
            }
            OnDragonBarHideContextHelpNow();
        }

        public void OnDragonBarAction_ThreadSafe(XBarActionConstants action)
        {
            object[] myArray = { action };
            this.Dispatcher.BeginInvoke(new Action<XBarActionConstants>(OnDragonBarAction), myArray);
		}

        /// <summary>
        /// After activating the bar, the profile menu is opened only if its rule currently enables
        /// it.
        /// </summary>
        void OnDragonBarAction(XBarActionConstants action)
        {
            switch (action)
            {
                case XBarActionConstants.xbarActionExpand:
                    DoAction_Expand();
                    break;

                case XBarActionConstants.xbarActionCollapse:
                    DoAction_Collapse();
                    break;

                case XBarActionConstants.xbarActionActivate:
                    LogDebug("xbarActionActivate");
                    Activate();
                    break;

                case XBarActionConstants.xbarActionLaunchProfileMenu:
                    if (mi_Profile.IsEnabled)
                    {
                        Activate();
                        MenuHelper.OpenMenuItem(mi_Profile);
                    }
                    break;
            }
        }

        #endregion

        #region POSITINING

        /// <summary>
        /// Various members to keep track of the position, and the function for going there.
        /// </summary>
        public void UpdatePosition_ThreadSafe(double X, double Y, LocationAdjustmentType adjustmentType = LocationAdjustmentType.Default)
        {
            // This queued entry point defaults to centre-point clamping, while direct calls to
            // UpdatePosition default to full-rectangle clamping.
            object[] args = { X, Y, adjustmentType };
            this.Dispatcher.BeginInvoke(new Action<double, double, LocationAdjustmentType>(UpdatePosition), args);
        }

        /// <summary>
        /// NaN coordinates are ignored. Before loading, the position is only stored, because the
        /// window size and screen lookup are not ready yet; MicView_Loaded applies it later.
        /// </summary>
        void UpdatePosition(double X, double Y, LocationAdjustmentType adjustmentType = LocationAdjustmentType.FullRect)
        {
            if (Double.IsNaN(Y))
            {
                return;
            }
            if (Double.IsNaN(X))
            {
                return;
            }
            if (!this.IsLoaded)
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
                // if in a timing window Loaded is not yet set, ignore this event as it will be fixed
                // up shortly                 
            }
            Top = Y;
            Left = X;
        }

        /// <summary>
        /// ActualWidth and ActualHeight are zero before the first layout pass, so the declared size
        /// is used until then.
        /// </summary>
        public System.Windows.Size GetAppSize()
        {
            if (ActualWidth != 0 && ActualHeight != 0)
            {
                return new System.Windows.Size(ActualWidth, ActualHeight);
            }
            return new System.Windows.Size(Width, Height);
        }

        /// <summary>
        /// Puts the window at the top of the screen that holds the requested position's centre,
        /// then clamps according to adjustmentType. Y is reset to that screen's top before
        /// clamping, so the bar stays on the top edge unless clamping moves it.
        /// </summary>
        void AdjustLocationToStayOnScreen(ref double X, ref double Y, LocationAdjustmentType adjustmentType)
        {
            System.Windows.Rect appRect;
            System.Windows.Rect workingArea;
            System.Windows.Point pt;
            System.Windows.Rect rcOffscreen;

            System.Windows.Point OriginalWpfPos = new System.Windows.Point(X, Y);

            appRect = new System.Windows.Rect(OriginalWpfPos, GetAppSize());
            workingArea = GetScreenWorkingArea(X, Y, appRect.Width, appRect.Height);
            Y = workingArea.Top;

            switch (adjustmentType)
            {
                case LocationAdjustmentType.Default:
                case LocationAdjustmentType.CenterPoint:
                    {
                        pt = new System.Windows.Point(X + (appRect.Width / 2), Y + (appRect.Height / 2));
                        if (GetAdjustedPoint(workingArea, pt, out pt))
                        {
                            X = pt.X - appRect.Width / 2;
                            Y = pt.Y - appRect.Height / 2;
                        }
                        break;
                    }

                case LocationAdjustmentType.FullRect:
                    {
                        if (GetAdjustedRect(workingArea, appRect, out rcOffscreen))
                        {
                            X = rcOffscreen.Left;
                            Y = rcOffscreen.Top;
                        }
                        break;
                    }

                case LocationAdjustmentType.NubbieRect:
                    {
                        // Keeps only the mic part on screen. Example: a 618-wide bar at X 1700 on
                        // a 1920-wide screen gives an inner rectangle from 1985 to 2033; clamping
                        // moves it to 1871, so X becomes 1871 − 285 = 1586.
                        System.Windows.Rect rcOrg = new System.Windows.Rect(new System.Windows.Point(X + _widthOfWings, Y), new System.Windows.Size(appRect.Width - 2 * _widthOfWings, appRect.Height));
                        if (GetAdjustedRect(workingArea, rcOrg, out rcOffscreen))
                        {
                            X = rcOffscreen.Left - _widthOfWings;
                            Y = rcOffscreen.Top;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Screen under this window's centre.
        /// </summary>
        public System.Windows.Rect GetScreenWorkingArea()
        {
            return GetScreenWorkingArea(Left, Top);
        }

        public System.Windows.Rect GetScreenWorkingArea(double X, double Y)
        {
            double width = ActualWidth != 0 ? ActualWidth : Width;
            double height = ActualHeight != 0 ? ActualHeight : Height;
            return GetScreenWorkingArea(X, Y, width, height);
        }

        /// <summary>
        /// Picks the monitor containing the rectangle's centre and returns that monitor's working
        /// area in WPF units, the taskbar excluded.
        /// </summary>
        public static System.Windows.Rect GetScreenWorkingArea(double X, double Y, double W, double H)
        {
            System.Windows.Point pt = new System.Windows.Point(X + W / 2, Y + H / 2);
            System.Drawing.Point realPt = WpfToRealPixels(pt);
            System.Drawing.Rectangle workingArea = System.Windows.Forms.Screen.FromPoint(realPt).WorkingArea;
            return RealPixelsToWpf(workingArea);
        }

        /// <summary>
        /// Union of the bounds of all monitors.
        /// </summary>
        public static System.Windows.Rect GetDesktopBounds()
        {
            // Starts from an inverted rectangle, then unions each screen's bounds into it.
            System.Drawing.Rectangle rc = new System.Drawing.Rectangle(int.MaxValue, int.MaxValue, int.MinValue, int.MinValue);
            foreach (System.Windows.Forms.Screen screen in System.Windows.Forms.Screen.AllScreens)
            {
                rc = System.Drawing.Rectangle.Union(rc, screen.Bounds);
            }
            return RealPixelsToWpf(rc);
        }

        /// <summary>
        /// Clamps a point into workingArea and returns whether it changed. Beyond the right or
        /// bottom edge the point lands one unit inside; exactly on the edge it stays. Example: with
        /// an area from 0 to 1920, x 2000 becomes 1919 and x −5 becomes 0.
        /// </summary>
        public static bool GetAdjustedPoint(System.Windows.Rect workingArea, System.Windows.Point ptInput, out System.Windows.Point pt)
        {
            pt = new System.Windows.Point(ptInput.X, ptInput.Y);
            if (pt.X < workingArea.Left)
            {
                pt.X = workingArea.Left;
            }
            else if (pt.X > workingArea.Right)
            {
                pt.X = workingArea.Right - 1;
            }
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
        /// Moves a rectangle without resizing it so both corners are inside: the bottom-right
        /// first, then the top-left, so the top-left wins when the rectangle is larger than the
        /// area. Example: area 0 to 1920, left 1800, width 200: the right edge 2000 clamps to 1919,
        /// so the left becomes 1719.
        /// </summary>
        bool GetAdjustedRect(System.Windows.Rect workingArea, System.Windows.Rect rcInput, out System.Windows.Rect rcOut)
        {
            bool bAdjusted = false;

            rcOut = new System.Windows.Rect(rcInput.TopLeft, rcInput.BottomRight);
            System.Windows.Point pt;
            if (GetAdjustedPoint(workingArea, rcOut.BottomRight, out pt))
            {
                rcOut.Offset(pt.X - rcOut.Right, pt.Y - rcOut.Bottom);
                bAdjusted = true;
            }
            if (GetAdjustedPoint(workingArea, rcOut.TopLeft, out pt))
            {
                rcOut.Offset(pt.X - rcOut.Left, pt.Y - rcOut.Top);
                bAdjusted = true;
            }
            return bAdjusted;
        }

        /// <summary>
        /// Queues saving of the window position through the view model onto the dispatcher.
        /// </summary>
        public void SaveWindowPosition_ThreadSafe()
        {
            this.Dispatcher.BeginInvoke(new Action(SaveWindowPosition));
        }

        public void SaveWindowPosition()
        {
            _vm.saveWindowPosition();
        }
        #endregion

        #region CONVERSIONS

        /// <summary>
        /// Converts physical pixels to WPF units using the desktop DPI. Example: 1920 at 144 DPI
        /// gives 1920 / 144 × 96 = 1280. Both coordinates use the horizontal DPI value. Rounding
        /// goes through Convert.ToInt32, which rounds halves to even.
        /// </summary>
        public static System.Windows.Point RealPixelsToWpf(System.Drawing.Point p, bool bRounded = true)
        {
            System.Drawing.Graphics graphicsContext = System.Drawing.Graphics.FromHwnd(System.IntPtr.Zero);

            // WPF pictures SVGs for example are always sized for 96 dpi.
            double x_transformed = (p.X / graphicsContext.DpiX) * LogicalDPI;
            double y_transformed = (p.Y / graphicsContext.DpiX) * LogicalDPI;

            graphicsContext.Dispose();

            if (bRounded)
            {
                return new System.Windows.Point(System.Convert.ToInt32(x_transformed), System.Convert.ToInt32(y_transformed));
            }
            else
            {
                return new System.Windows.Point(x_transformed, y_transformed);
            }
        }

        /// <summary>
        /// Converts the two corners separately, so the size comes from the rounded corners.
        /// </summary>
        public static System.Windows.Rect RealPixelsToWpf(System.Drawing.Rectangle rcReal)
        {
            System.Windows.Point pt1 = RealPixelsToWpf(rcReal.Location);
            System.Windows.Point pt2 = RealPixelsToWpf(new System.Drawing.Point(rcReal.Right, rcReal.Bottom));
            return new System.Windows.Rect(pt1, pt2);
        }

        /// <summary>
        /// Inverse of RealPixelsToWpf. Example: 1280 at 144 DPI gives 1280 / 96 × 144 = 1920,
        /// rounded to whole pixels.
        /// </summary>
        public static System.Drawing.Point WpfToRealPixels(System.Windows.Point p)
        {
            System.Drawing.Graphics graphicsContext = System.Drawing.Graphics.FromHwnd(System.IntPtr.Zero);

            // WPF pictures SVGs for example are always sized for 96 dpi.
            double x_transformed = (p.X / LogicalDPI) * graphicsContext.DpiX;
            double y_transformed = (p.Y / LogicalDPI) * graphicsContext.DpiX;

            graphicsContext.Dispose();

            return new System.Drawing.Point(System.Convert.ToInt32(x_transformed), System.Convert.ToInt32(y_transformed));
        }
        #endregion

        #region LOCALIZATION
        public void UpdateSpeakerLanguage_ThreadSafe(string isoLanguage)
        {
            object[] myArray = { isoLanguage };
            this.Dispatcher.BeginInvoke(new Action<string>(UpdateSpeakerLanguage), myArray);
        }

        /// <summary>
        /// Applies only in the full bar display mode. It sets the resource culture, then
        /// re-localizes and re-registers the voice commands.
        /// </summary>
        void UpdateSpeakerLanguage(string isoLanguage)
        {
            if (_vm.mSdk.DisplayMode != DgnDragonBarModeConstants.dmDragonBar)
            {
                return;
            }
            ResourceHelper.Culture = new System.Globalization.CultureInfo(isoLanguage);
            LocalizeAllMenusAndTitle();
        }

        #endregion

        #region INTEGRATION OF VOICE COMMANDS

        /// <summary>
        /// Click word passed to the SDK wrapper with each voice command list.
        /// </summary>
        public string VCI_ClickString
        {
            get { return ResourceHelper.GetString("vciClick"); }
        }


        //
        // Each element gets an ID in mVCTList; the name is the XAML Name registered with resources.
        // AddVoiceCommandTarget() also accepts non-menu targets (combo boxes, buttons, ...)
        // without attaching anything to the XAML structure.
        //
        int GetVoiceCommandID(FrameworkElement item)
        {
            MenuRules mr = GetMenuRules(item);
            return mr.ID;
        }

        /// <summary>
        /// Returns the rule for an element's name and registers the element as a voice target the
        /// first time. An unknown name gets a plain MenuRules added to the static table; a known
        /// rule with ID −1 gets the next mVCTList index. Later calls return the same ID, and the
        /// method never returns null.
        /// </summary>
        private MenuRules GetMenuRules(FrameworkElement item)
        {
            MenuRules mr;
            if (!mMenuRulesDictionary.TryGetValue(item.Name, out mr))
            {
                mr = new MenuRules();
                mr.ID = mVCTList.Count;
                mVCTList.Add(item);
                MicView.mMenuRulesDictionary[item.Name] = mr;
            }
            else if (mr.ID < 0)
            {
                mr.ID = mVCTList.Count;
                mVCTList.Add(item);
            }
            return mr;
        }

        /// <summary>
        /// Returns the target only if it is a MenuItem. Other targets give null, so VoiceCommand
        /// passes them to their VCT_Base.
        /// </summary>
        private Controls.MenuItem GetMenuItem(int i)
        {
            object x = mVCTList[i];
            if (x is Controls.MenuItem)
            {
                return (Controls.MenuItem)x;
            }
            return null;
        }
        /// <summary>
        /// Returns the target registered under a name, or null when the name is unknown or its rule
        /// still has ID −1.
        /// </summary>
        public object GetVCTObjectByName(string name)
        {
            try
            {
                return mVCTList[mMenuRulesDictionary[name].ID];
            }
            catch
            {
            }
            return null;
        }

        private int AddVoiceCommandTarget(Controls.MenuItem item)
        {
            return AddVoiceCommandTarget(item, item.Name);
        }

        /// <summary>
        /// Registers any object as a voice command target.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>the int index of the VCT</returns>
        private int AddVoiceCommandTarget(Object obj, String name)
        {
            // The object is appended even when name is null. A named rule that already has an ID
            // keeps it, while the new list index is still returned.
            int nVCID = AddVoiceCommandTarget(obj);
            if (name != null)
            {
                MenuRules mr;
                if (!mMenuRulesDictionary.TryGetValue(name, out mr))
                {
                    mr = new MenuRules();
                    mr.ID = nVCID;
                    MicView.mMenuRulesDictionary[name] = mr;
                }
                else if (mr.ID < 0)
                {
                    mr.ID = nVCID;
                }
            }
            return nVCID;
        }

        /// <summary>
        /// The returned ID is the new element's index in mVCTList.
        /// </summary>
        private int AddVoiceCommandTarget(Object obj)
        {
            mVCTList.Add(obj);
            return mVCTList.Count - 1;
        }

        private int UpdateMenuState(Controls.MenuItem item, MenuRules mr = null)
        {
            return UpdateElementState(item, mr);
        }

        /// <summary>
        /// Applies a rule. A visible element gets the rule's enablement; a hidden one gets
        /// NotVisibleValue and is disabled. Returns the voice command ID. GetMenuRules never
        /// returns null, so the −1 return is not reached through it.
        /// </summary>
        private int UpdateElementState(FrameworkElement item, MenuRules mr=null)
        {
            if (mr == null)
            {
                mr = GetMenuRules(item);
                if (mr == null)
                {
                    return -1;
                }
            }

            if (mr.allowVisible(mStateFlags, this))
            {
                item.Visibility = Visibility.Visible;
                item.IsEnabled = mr.allowEnable(mStateFlags, this);
            }
            else
            {
                item.Visibility = mr.NotVisibleValue;
                item.IsEnabled = false;
            }
            return mr.ID;
        }

        /// <summary>
        /// Re-evaluates a submenu tree when it opens; on close it only walks the tree. Pass one
        /// collapses any separator with no shown item since the previous separator. Pass two
        /// collapses trailing separators back to the last shown item. Example: separator, hidden A,
        /// B, separator, separator, hidden C: pass one collapses the first and third separators,
        /// and pass two collapses the second.
        /// </summary>
        private void WalkSubMenus_OnOpenOrClose(Controls.MenuItem item, bool bOpen)
        {
            int shownItemCount = 0;
            int count = item.Items.Count;
            for (int i = 0; i < count; i++)
            {
                if (item.Items[i] is Controls.MenuItem)
                {
                    Controls.MenuItem submenuItem = (Controls.MenuItem)item.Items[i];
                    MenuRules mr = GetMenuRules(submenuItem);
                    if (mr != null)
                    {
                        if (bOpen) 
                        {
                            UpdateMenuState(submenuItem, mr);
                        }
                        if (submenuItem.Visibility != Visibility.Collapsed)
                        {
                            shownItemCount++;
                        }
                        WalkSubMenus_OnOpenOrClose(submenuItem, bOpen);
                    }
                } 
                else if (bOpen && item.Items[i] is Controls.Separator)
                { 
                    if (shownItemCount == 0)
                    {
                        //shown menu item separator is duplicated and consecutive
                        ((Controls.Separator)item.Items[i]).Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ((Controls.Separator)item.Items[i]).Visibility = Visibility.Visible;
                        shownItemCount = 0;
                    }                    
                }
            }

            if (bOpen)
            {
                for (int i = count - 1; i >= 0; i--)
                {
                    if (item.Items[i] is Controls.Separator)
                    {
                        //separator is not used at all
                        ((Controls.Separator)item.Items[i]).Visibility = Visibility.Collapsed;
                    }
                    else if (item.Items[i] is Controls.MenuItem
                        && ((Controls.MenuItem)item.Items[i]).Visibility != Visibility.Collapsed)
                    {
                        break;
                    }

                }
            }
        }

        /// <summary>
        /// Localizes the title, tooltips and menus, then re-registers the voice command lists.
        /// mTopMenus must already be filled.
        /// </summary>
        private void LocalizeAllMenusAndTitle()
        {
            Title = ResourceHelper.GetString("AppTitle");
            txtRecognitionMode.Text = ResourceHelper.GetString("txtRecognitionMode");
            LocalizeTooltips();
            for (int i = 0; i < mTopMenus.Count; i++)
            {
                LocalizeMenuAndRegisterVoiceCommands(mTopMenus[i]);
            }
            VCT_ComboBox cb = (MicView.VCT_ComboBox)GetVCTObjectByName(cbRecognitionMode.Name);
            if (cb != null)
            {
                cb.LocalizeItems(this);
            }
			InterventionWnd.RegisterVoiceCommands(InterventionWnd.eWhichView.Full_DeagonBar);
        }

        /// <summary>
        /// The mic tooltip texts differ when the dictation source is the hybrid one.
        /// </summary>
        private void LocalizeTooltips()
        {
            grdFlame.ToolTip = ResourceHelper.GetString("ttDragonBar");
            grdProfile.ToolTip = ResourceHelper.GetString("ttProfile");
            grdTools.ToolTip = ResourceHelper.GetString("ttTools");
            endCap1b.ToolTip = ResourceHelper.GetString("ttCollapse");
            bdrSmallGrabber.ToolTip = ResourceHelper.GetString("ttExpand");
            endCap1c.ToolTip = ResourceHelper.GetString("ttDrag");
            rctSmallGrabber.ToolTip = ResourceHelper.GetString("ttDrag");
            grdVocabulary.ToolTip = ResourceHelper.GetString("ttVocabulary");
            grdAudio.ToolTip = ResourceHelper.GetString("ttAudio");
            grdHelp.ToolTip = ResourceHelper.GetString("ttHelp");
            cbRecognitionMode.ToolTip = ResourceHelper.GetString("ttRecogMode");
            elFTCOff1.ToolTip = ResourceHelper.GetString("ttFTCOff");
            elFTCOff2.ToolTip = ResourceHelper.GetString("ttFTCOff");
            elFTCOn1.ToolTip = ResourceHelper.GetString("ttFTCOn");
            elFTCOn2.ToolTip = ResourceHelper.GetString("ttFTCOn");
            MicIconName.ToolTip = ResourceHelper.GetString("ttMicDefault");
            if ((int)DgnDictationSourceConstants.dsHybrid
                == (int)_vm.mSdk.DictationSource)
            {
                _ttMicOff = ResourceHelper.GetString("ttSmartMicOff");
                _ttMicOn = ResourceHelper.GetString("ttSmartMicOn");
                _ttMicSleep = ResourceHelper.GetString("ttSmartMicSleep");
            }
            else
            {
                _ttMicOff = ResourceHelper.GetString("ttMicOff");
                _ttMicOn = ResourceHelper.GetString("ttMicOn");
                _ttMicSleep = ResourceHelper.GetString("ttMicSleep");
            }
            _ttMicDisabled = ResourceHelper.GetString("ttMicDisabled");
        }

        /// <summary>
        /// Collects one voice command entry per menu item under this top menu, nested items
        /// included, and registers them under the top menu's name.
        /// </summary>
        private void LocalizeMenuAndRegisterVoiceCommands(Controls.MenuItem topLevelMenu)
        {
            List<DNSSDKConnection.VoiceCommandInfo> vciList = new List<DNSSDKConnection.VoiceCommandInfo>();
            WalkMenus_LocalizeAndBuildVoiceCommandList(topLevelMenu, ref vciList);
            _vm.mSdk.RegisterVoiceCommands(VC_AppName, topLevelMenu.Name, VCI_ClickString, vciList, true);
        }

        /// <summary>
        /// Example: "Add New Word..." becomes "Add New Word", "_Tools" becomes "Tools", and
        /// "Auto-Formatting" becomes "Auto Formatting".
        /// </summary>
        public static string SanitizeVoiceCommand(string sVoiceCommand)
        {
            string s = sVoiceCommand.Replace("…", "");
            s = s.Replace("...", "");
            s = s.Replace("_", "");
            s = s.Replace("-", " ");
            return s;
        }

        /// <summary>
        /// Each entry is registered with Enabled false. The header shown is the localized string,
        /// while the voice command is its sanitized form.
        /// </summary>
        private void WalkMenus_LocalizeAndBuildVoiceCommandList(Controls.MenuItem item, ref List<DNSSDKConnection.VoiceCommandInfo> vciList)
        {
            MenuRules mr = GetMenuRules(item); // may allocate ID if it wasn't added to lists in init
            
            string sLocalized = ResourceHelper.GetString(item.Name);

            // Clean up the string before registering it as a voice command
            String voCoString = MicView.SanitizeVoiceCommand(sLocalized);

            item.Header = sLocalized;

            bool bPass = false;
            vciList.Add(new DNSSDKConnection.VoiceCommandInfo { ID = mr.ID, CommandString = voCoString, Enabled = bPass });
            for (int i = 0; i < item.Items.Count; i++)
            {
                if (item.Items[i] is Controls.MenuItem)
                {
                    WalkMenus_LocalizeAndBuildVoiceCommandList((Controls.MenuItem)item.Items[i], ref vciList);
                }
            }
        }

        #endregion

        /// <summary>
        /// Re-evaluates the opened submenu's items and activates that menu's voice commands.
        /// Tooltips stay off while the submenu is open.
        /// </summary>
        private void MenuItem_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            DisableMenuToolTips();

            Controls.MenuItem item = (Controls.MenuItem)sender;
            WalkSubMenus_OnOpenOrClose(item, true);
            _vm.mSdk.ActivateVoiceMenu(item.Name, true);
        }

        private void MenuItem_SubmenuClosed(object sender, RoutedEventArgs e)
        {
            Controls.MenuItem item = (Controls.MenuItem)sender;
            WalkSubMenus_OnOpenOrClose(item, false);
            _vm.mSdk.ActivateVoiceMenu(item.Name, false);

            EnableMenuToolTips();
        }

        /// <summary>
        /// Invoking an empty action at Render priority lets pending render-priority work run first.
        /// The UI thread then sleeps lingerMS, so a highlight stays visible before the command
        /// runs.
        /// </summary>
        private void Refresh(UIElement el, int lingerMS = 500)
        {
            // this call will cause a too-brief repaint
            el.Dispatcher.Invoke(DispatcherPriority.Render, new Action(delegate { }));
            if (0 != lingerMS)
            {
                System.Threading.Thread.Sleep(lingerMS);
            }
        }

        public void UpdateVisibility_ThreadSafe(Visibility vis, bool bForceActive)
        {
            object[] myArray = { vis, bForceActive };
            this.Dispatcher.BeginInvoke(new Action<Visibility, bool>(UpdateVisibility), myArray);
        }

        /// <summary>
        /// While the session is locked, only hiding is applied; other requests are stored as the
        /// visibility to restore on unlock. Each change first re-clamps the position. Hiding while
        /// the confirmation balloon is up closes the balloon and remembers to show it again on the
        /// next show.
        /// </summary>
        void UpdateVisibility(Visibility vis, bool bForceActive)
        {
            bool isActive = this.IsReallyActive;

            if (!_bScreenLocked || vis == Visibility.Hidden)
            {
                if (vis != this.Visibility)
                {
                    if (IsLoaded)
                    {
                        UpdatePosition(Left, Top, LocationAdjustmentType.FullRect);
                    }
                    this.Visibility = vis;
                    if ( vis == Visibility.Visible) 
                    {
                        if (mRestoreGotIt)
                        {
                            ShowGotItBalloonNow(true);
                            mRestoreGotIt = false;
                        }
                    }
                    else if ( GotItVisFlag ) 
                    {
                        mRestoreGotIt = true;
                        ShowGotItBalloonNow(false);
                    }

                }
                if (bForceActive)
                {
                    Activate();
                }
            }
            else
                if (_bScreenLocked)
                    _prevState = vis;
        }

        public void UpdateEnabledState_ThreadSafe(uint dwState)
        {
            object[] myArray = { dwState };
            this.Dispatcher.BeginInvoke(new Action<UInt32>(UpdateEnabledState), myArray);
        }

        /// <summary>
        /// Stores the flags for all later rule checks, then updates the combo box rule and its
        /// voice menu state, the mic button and the top menus. The mic button is disabled during
        /// audio playback while audio input is not ready, even when its own bit is set.
        /// </summary>
        void UpdateEnabledState(uint stateFlags)
        {

            mStateFlags = stateFlags;

            UpdateElementState(cbRecognitionMode);
            VCT_ComboBox cb = (MicView.VCT_ComboBox)GetVCTObjectByName(cbRecognitionMode.Name);
            if (cb != null)
            {
                cb.Update(this);
            }



            bool enableMicIcon =
                testBits(stateFlags, DgnDragonBarEnableConstants.DGNDB_STATE_MIC_ICON_ENABLED);

            if ( enableMicIcon && 0 != (stateFlags & (uint)DgnDragonBarEnableConstants.DGNDB_STATE_AUDIO_PLAYBACK_ACTIVE)
                &&  0 == (stateFlags & (uint)DgnDragonBarEnableConstants.DGNDB_STATE_AUDIO_INPUT_READY))
            {
                enableMicIcon = false ;
                stateFlags &= ~(uint)DgnDragonBarEnableConstants.DGNDB_STATE_MIC_ICON_ENABLED;
            }
            MicIconName.IsEnabled = enableMicIcon;

           UpdateTopMenus();
        }

        #region COMBOBOX and RECOGNITION MODE
        /// <summary>
        /// Passes the new index to the view model as a change made by the user.
        /// </summary>
        private void OnCbRecognitionMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            int index = cb.SelectedIndex;

            MicViewModel mvm = this.DataContext as MicViewModel;
            mvm.OnRecognitionModeChangedByOurUser((DgnRecognitionModeConstants)index);

        }

        /// <summary>
        /// Opening and closing the drop-down switches the item voice commands of the combo box on
        /// and off.
        /// </summary>
        void ComboBox_DropDownOpened(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            VCT_ComboBox vcb = (VCT_ComboBox)this.GetVCTObjectByName(cb.Name);
            if (vcb != null)
            {
                vcb.OnOpen(this);
            }
        }

        void ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            VCT_ComboBox vcb = (VCT_ComboBox)this.GetVCTObjectByName(cb.Name);
            if (vcb != null)
            {
                vcb.OnClosed(this);
            }
        }

        public void SetMicBrush_ThreadSafe(string key)
        {
            object[] myArray = { key };
            this.Dispatcher.BeginInvoke(new Action<string>(SetMicBrush), myArray);
        }

        /// <summary>
        /// Looks the brush up by resource key; a key that is not found yields null, which clears
        /// the fill.
        /// </summary>
        void SetMicBrush(string key)
        {
            System.Windows.Media.Brush b = this.TryFindResource(key) as System.Windows.Media.Brush;
            micEllipse.Fill = b;
        }

        #endregion


        /// <summary>
        /// Non-menu voice target. VoiceCommand calls DoVoiceCommand with the ID for any mVCTList
        /// entry that is not a MenuItem.
        /// </summary>
        public abstract class VCT_Base
        {
            public abstract void DoVoiceCommand(MicView mv, int id);
        }
        /// <summary>
        /// Voice target for a combo box. Its own ID opens the drop-down. Each item has a separate
        /// ID, kept in mSelectionCmds, that selects that item while the drop-down is open.
        /// </summary>
        private class VCT_ComboBox : VCT_Base
        {
            ComboBox mComboBox;
            bool mAllowVoiceCommands;
            /// <summary>
            /// Maps item command IDs to item indexes; mCommandIDs holds the same IDs in item order.
            /// </summary>
            private Dictionary<int, int> mSelectionCmds = new Dictionary<int, int>();
            private List<int> mCommandIDs = new List<int>();

            public VCT_ComboBox(ComboBox cmb, bool bAllowVoiceCommands = false)
            {
                mComboBox = cmb;
                mAllowVoiceCommands = bAllowVoiceCommands;
            }

            public int ID { get; set; }

            /// <summary>
            /// IDs are allocated only on the first call, so re-localizing keeps them. The combo
            /// entry's enabled state matches the box, and item entries are registered disabled.
            /// Registration happens only when voice commands are allowed.
            /// </summary>
            public void LocalizeItems(MicView mv)
            {
                if (mSelectionCmds.Count == 0)
                {
                    for (int i = 0; i < mComboBox.Items.Count; i++)
                    {
                        ComboBoxItem item = (ComboBoxItem)mComboBox.Items[i];
                        int cmd = mv.AddVoiceCommandTarget(this, null);
                        mCommandIDs.Add(cmd);
                        mSelectionCmds[cmd] = i;
                    }
                }
                List<DNSSDKConnection.VoiceCommandInfo> vciList = new List<DNSSDKConnection.VoiceCommandInfo>();
                vciList.Add(new DNSSDKConnection.VoiceCommandInfo
                {
                    ID = ID,
                    CommandString = ResourceHelper.GetString("vciRecognitionMode"),
                    Enabled = mComboBox.IsEnabled
                });
                for (int i = 0; i < mComboBox.Items.Count; i++)
                {
                    ComboBoxItem item = (ComboBoxItem)mComboBox.Items[i];
                    string str = ResourceHelper.GetString(item.Name);
                    item.Content = str;
                    string sVoiceCommand = ResourceHelper.GetVoiceCommand(item.Name);
                    vciList.Add(new DNSSDKConnection.VoiceCommandInfo { ID = mCommandIDs[i], CommandString = sVoiceCommand, Enabled = false });
                }
                if (mAllowVoiceCommands)
                {
                    mv._vm.mSdk.RegisterVoiceCommands(VC_AppName, mComboBox.Name, mv.VCI_ClickString, vciList, true);
                }
            }

            /// <summary>
            /// When voice commands are allowed, keeps the item commands active exactly while the
            /// drop-down is open.
            /// </summary>
            public void Update(MicView mv)
            {
                if (mAllowVoiceCommands)
                {
                    mv._vm.mSdk.ActivateVoiceMenu(mComboBox.Name, mComboBox.IsDropDownOpen);
                }
            }

            /// <summary>
            /// An item command while the drop-down is closed does nothing. A selection made by
            /// voice stays visible for 500 ms before the drop-down closes.
            /// </summary>
            public override void DoVoiceCommand(MicView mv, int id)
            {
                if (ID == id)
                {
                    if (mComboBox.IsEnabled) {
                        mComboBox.IsDropDownOpen = true;
                    }
                }
                else if (mComboBox.IsDropDownOpen)
                {
                    int i = mSelectionCmds[id];
                    mComboBox.SelectedIndex = i;
                    mv.Refresh(mComboBox, 500);
                    mComboBox.IsDropDownOpen = false;
                }
            }

            public void OnOpen(MicView mv)
            {
                if (mAllowVoiceCommands)
                {
                    mv._vm.mSdk.ActivateVoiceMenu(mComboBox.Name, true);
                }
            }
            
            public void OnClosed(MicView mv)
            {
                if (mAllowVoiceCommands)
                {
                    mv._vm.mSdk.ActivateVoiceMenu(mComboBox.Name, false);
                }
            }
        }

        /// <summary>
        /// Voice target for a named button. The ID belongs to the wrapper, and the button attached
        /// through AttachButton receives a Click when that ID arrives.
        /// </summary>
        public class VCT_Button : VCT_Base
        {
            Button mBtn;
            string mName;
            public int ID { get; set; }

            public VCT_Button(string sName)
            {
                mName = sName;
            }

            public void AttachButton(Button btn)
            {
                mBtn = btn;
            }

            public void DetachButton()
            {
                mBtn = null;
            }

            public override void DoVoiceCommand(MicView mv, int id)
            {
                if ( (null != mBtn) && ID == id)        // Could fail due to async calls into core ...
                    mBtn.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            }
        }

        #region INDIVIDUAL MENU LOGIC, VISIBILITY MASKS, XREF OF ID WITH STRING

        /// <summary>
        /// Base rule: visible when RequireFeatures is null or verifies, and enabled when testBits
        /// passes with RequireSetBits and RequireClearBits. The two checks are independent here;
        /// UpdateElementState asks about enablement only for visible elements.
        /// </summary>
        public class MenuRules 
        {
            public DgnDragonBarEnableConstants RequireSetBits 
            { 
                get; 
                set; 
            }
            public DgnDragonBarEnableConstants RequireClearBits 
            { 
                get; 
                set; 
            }
            /// <summary>
            /// Voice command ID, −1 until the element is registered.
            /// </summary>
            public int ID 
            { 
                get; 
                set; 
            }

			public int [] RequireFeatures
			{
				get;
				set;
			}

            /// <summary>
            /// Visibility used when the rule hides an element. The default is Collapsed, so hidden
            /// items take no space.
            /// </summary>
            private System.Windows.Visibility mNotVisibleValue = System.Windows.Visibility.Collapsed;
            public System.Windows.Visibility NotVisibleValue
            {
                get { return mNotVisibleValue; }
                set { mNotVisibleValue = value; }
            }

            public MenuRules()
            {
                ID = -1;
                RequireSetBits = DgnDragonBarEnableConstants.DGNDB_STATE_NONE;
                RequireClearBits = DgnDragonBarEnableConstants.DGNDB_STATE_NONE;
            }



            public virtual bool allowVisible(uint stateFlags, MicView mv)
            {
                if ( null == RequireFeatures )
                {
                    return true;
				}
				MicViewModel mvm = mv.DataContext as MicViewModel;
				return mvm.VerifyFeatureSet(RequireFeatures);
            }

			/// <summary>
			/// Overloads for the small bar check the same data through its own view model. They are
			/// not virtual, so subclass overrides do not apply to them.
			/// </summary>
			public bool allowVisible(uint stateFlags, SmallDragonBar mv)
            {
                if ( null == RequireFeatures )
                {
                    return true;
				}
				SmallDragonBarModel mvm = mv.DataContext as SmallDragonBarModel;
				return mvm.VerifyFeatureSet(RequireFeatures);
            }


			public virtual bool allowEnable(uint stateFlags, MicView mv)
            {
                return testBits(stateFlags, RequireSetBits, RequireClearBits);
            }
			public bool allowEnable(uint stateFlags, SmallDragonBar mv)
            {
                return testBits(stateFlags, RequireSetBits, RequireClearBits);
            }


            /// <summary>
            /// Maps true to Visible and false to Collapsed.
            /// </summary>
            public virtual Visibility ConvertBoolToVisibility(bool bVisible)
            {
                if (bVisible)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Adds delegates on top of the base checks, and both must pass. A null delegate counts as
        /// false, so an entry without DelegateVisibleLogic is never visible.
        /// </summary>
        public class MenuRulesEx : MenuRules
        {
            public delegate bool DelegateEnableLogicProc(uint stateFlags, MicView mv);
            public delegate bool DelegateVisibleLogicProc(uint stateFlags, MicView mv);

            public DelegateEnableLogicProc DelegateEnableLogic;
            public DelegateVisibleLogicProc DelegateVisibleLogic;

            public override bool allowEnable(uint stateFlags, MicView mv)
            {
                if (! base.allowEnable(stateFlags, mv))
                {
                    return false;
                }
                return DelegateEnableLogic != null && DelegateEnableLogic(stateFlags, mv);
            }

            public override bool allowVisible(uint stateFlags, MicView mv)
            {
                if (!base.allowVisible(stateFlags, mv))
                {
                    return false;
                }
                return DelegateVisibleLogic != null && DelegateVisibleLogic(stateFlags, mv);
            }
        }


        /// <summary>
        /// Top menus are enabled only while the wings are out, so collapsing the bar disables them.
        /// </summary>
        public class MenuRules_TopLevel : MenuRules
        {
            public override bool allowEnable(uint stateFlags, MicView mv)
            {
                return mv.WingsAreOut && base.allowEnable(stateFlags, mv);
            }
        }

        /// <summary>
        /// Visibility also needs VisibilitySetBits set and VisibilityClearBits clear in the state
        /// flags. These items can therefore hide as state changes, which feature-only rules cannot.
        /// </summary>
        public class MenuRules_WithVisibilityFlags : MenuRules
        {
            public DgnDragonBarEnableConstants VisibilitySetBits { get; set; }
            public DgnDragonBarEnableConstants VisibilityClearBits { get; set; }


            public override bool allowVisible(uint stateFlags, MicView mv)
            {
                if (testBits(stateFlags, VisibilitySetBits, VisibilityClearBits) && base.allowVisible(stateFlags, mv))
                {
                    return true;
                }
                return false;
            }

        }

        /// <summary>
        /// Hides the item when the SDK wrapper's app language is in RestrictedAppLanguages, or when
        /// the UI culture name is in RestrictedProfileLanguages. Both checks run before the flag
        /// and feature checks.
        /// </summary>
        public class MenuRules_WithLanguageRestriction : MenuRules_WithVisibilityFlags
        {
            public List<string> RestrictedProfileLanguages;
            public List<DgnLanguageConstants> RestrictedAppLanguages;


            public override bool allowVisible(uint stateFlags, MicView mv)
            {
                // First, lets see if it's banned because of the currently running program's dictation language
                if (RestrictedAppLanguages != null)
                {
                    MicViewModel mvm = mv.DataContext as MicViewModel;
                    DgnLanguageConstants curLang = mvm.mSdk.AppLanguage;
                    int idx = RestrictedAppLanguages.FindIndex(lang => lang == curLang);
                    if (idx >= 0)
                    {
                        return false;
                    }
                }

                // Otherwise, see if it's banned for the user's localized UI
                if (RestrictedProfileLanguages != null)
                {
                    if (RestrictedProfileLanguages.Find(s => s == ResourceHelper.Culture.Name) != null)
                    {
                        return false;
                    }
                }

                return base.allowVisible(stateFlags, mv);
            }
        }

        /// <summary>
        /// Enabled only when USER_ACTIONS_ENABLED is set. Beyond that, when the
        /// ONLY_ENGLISH_DEFAULT_USER feature verifies and login is enabled, a user must be logged
        /// in; every other path enables the item.
        /// </summary>
        public class MenuRules_ManageProfile : MenuRules
        {
            public override bool allowEnable(uint stateFlags, MicView mv)
            {
                bool isAvailable = testBits(stateFlags,
                    DgnDragonBarEnableConstants.DGNDB_STATE_USER_ACTIONS_ENABLED, 0);

                if (isAvailable)
                {
                    int[] featureTest = new int[1] { (int)SharedEnums.DgnFeature.DGNSDKF_ONLY_ENGLISH_DEFAULT_USER };
                    MicViewModel mvm = mv.DataContext as MicViewModel;
                    if (mvm.VerifyFeatureSet(featureTest))
                    {
                        if (testBits(stateFlags, DgnDragonBarEnableConstants.DGNDB_STATE_LOGIN_ENABLED, 0))
                        {
                            if (testBits(stateFlags, DgnDragonBarEnableConstants.DGNDB_STATE_USER_LOGGED_IN, 0))
                            {
                                return true;
                            }
                            return false;
                        }
                        return true;
                    }
                    return true;       
                }
                
				return isAvailable;
            }
        }
        #endregion

        #region MENU SUPPRESSION

        /// <summary>
        /// Enabled mirrors what was last applied to the menus, and suppressed blocks re-enabling
        /// until UnsupressMenuToolTips.
        /// </summary>
        bool mMenuToolTipsAreEnabled = true;
        bool mMenuToolTipsAreSuppressed = false;
        #endregion

        #region PROPERRTIES AND ANIMATION SUPPORT
        /// <summary>
        /// GoToTopHelper and GoLeftRightHelper are dependency properties that a DoubleAnimation can
        /// target. Their change callbacks copy each value to Top or Left of Instance.
        /// </summary>
        public double GoToTopHelper
        {
            get { return (double)GetValue(GoToTopHelperProperty); }
            set { SetValue(GoToTopHelperProperty, value); }
        }
        public static readonly DependencyProperty GoToTopHelperProperty =
                    DependencyProperty.Register("GoToTopHelper", typeof(double), typeof(MicView),
                    new FrameworkPropertyMetadata(0.0, new PropertyChangedCallback(OnGoToTopHelperChanged)));
        private static void OnGoToTopHelperChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Instance.Top = (double)e.NewValue;
        }


        public double GoLeftRightHelper
        {
            get { return (double)GetValue(GoLeftRightHelperProperty); }
            set { SetValue(GoLeftRightHelperProperty, value); }
        }

        public static readonly DependencyProperty GoLeftRightHelperProperty =
                    DependencyProperty.Register("GoLeftRightHelper", typeof(double), typeof(MicView),
                    new FrameworkPropertyMetadata(0.0, new PropertyChangedCallback(OnGoLeftRightHelperChanged)));
        private static void OnGoLeftRightHelperChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Instance.Left = (double)e.NewValue;
        }

        /// <summary>
        /// Animated by AnimateWings. Each value becomes both scales of innerGrid's xx transform,
        /// and AssureOnScreen then re-clamps, so the bar stays on screen at every frame.
        /// </summary>
        public double SlideHelper
        {
            get { return (double)GetValue(SlideHelperProperty); }
            set { SetValue(SlideHelperProperty, value); }
        }

        public static readonly DependencyProperty SlideHelperProperty =
            DependencyProperty.Register("SlideHelper", typeof(double), typeof(MicView),
            new FrameworkPropertyMetadata(0.0, new PropertyChangedCallback(OnSlideHelperChanged)));
        private static void OnSlideHelperChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Instance.xx.ScaleX = (double)e.NewValue;
            Instance.xx.ScaleY = (double)e.NewValue;
            Instance.AssureOnScreen();
        }
        #endregion

        #region DRAG AND RESIZE

        /// <summary>
        /// Blocked while the confirmation balloon is shown. _doingDrag stops SetNubby and the
        /// activation handlers from resizing until EndDrag runs.
        /// </summary>
        private void OnStartDrag(object sender, Input.MouseButtonEventArgs e)
        {
            if ( GotItVisFlag )
            {
                return;
            }
            _dragHelper.IgnoreY = true;
            _dragHelper.Start(sender, e);
            _doingDrag = true;
        }

        /// <summary>
        /// Called by the drag helper when a drag ends. Focus returns to the previous window when
        /// collapsed, or to the foreground dialog when expanded, before the drag flag clears.
        /// </summary>
        public void EndDrag()
        {
            if (_wingsAreIn)
            {
                _vm.restorePreviousWindowHwnd();
            }
            else
            {
                _vm.RestoreForegroundDialog();
            }


            _doingDrag = false;
        }

        /// <summary>
        /// Clicking an end cap or the small grabber toggles the size directly, whatever the
        /// auto-collapse setting.
        /// </summary>
        private void OnShrink1(object sender, Input.MouseButtonEventArgs e)
        {
            ToggleShrink();
        }

        private void OnShrink2(object sender, Input.MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Counts the click through the view model, then shows the last message again.
        /// </summary>
        private void OnShowMessage(object sender, Input.MouseButtonEventArgs e)
        {
            _vm.countShowLastMessageBtnClicks();
            FlashMessage();
        }
        #endregion

        #region SLIDING

        /// <summary>
        /// ToggleShrinkHelper flips the state first, so UpdateTopMenus sees the new wing state.
        /// </summary>
        void ToggleShrink()
        {
            ToggleShrinkHelper();
            UpdateTopMenus();
        }

        /// <summary>
        /// AnimateWings takes its direction from the state before the flip: wings out means shrink.
        /// </summary>
        void ToggleShrinkHelper()
        {
            AnimateWings(WingsAreOut);
            _wingsAreIn = !_wingsAreIn;
            _vm.IsNubby = _wingsAreIn;
        }

        /// <summary>
        /// Shrinking takes 600 ms and expanding 150 ms. A shrink animates the wings from 285 to 40,
        /// the scale from 1.0 to 0.5 and the flashDown width from 270 to 0, and swaps visibilities
        /// when the animation should end. An expand shows the menus at once, runs the reverse and
        /// swaps the caps at the end. Delayed swaps check _shrinkCount. An expand also slides the
        /// bar back on screen.
        /// </summary>
        void AnimateWings(bool shrink)
        {
            uint shrinkCount = ++_shrinkCount;
            _bSizeAnimationInProgress = true;
            // Any message is hidden before resizing; SizeAnimationCompleted shows a sticky one
            // again.
            HideMessageNow();
            _bSizeAnimationInProgress = true;
            int aTime = shrink ? _aTime : _aTime / _aTimeRatio;

            double wingSize;
            double capSize;
            double nubbieOpacity;
            double flameOpacity;
            double flashDownLen;
            double flashDownPos;

            double wingsEndWidth = 40.0;



            if ( shrink )
            {
                wingSize = _widthOfWings;
                capSize = wingsEndWidth;
                nubbieOpacity = 1.0;
                flameOpacity = 0.500;
                flashDownLen = 270;
                flashDownPos = 0;
                grdFtc_Large.Opacity = 0;
                DoLater(
                    () =>
                    {
                        if ( shrinkCount == _shrinkCount )
                        {
                            grdFlame.Visibility = Visibility.Collapsed;
                            grdAudio.Visibility = Visibility.Collapsed;
                            grdSmallGrabber.Visibility = System.Windows.Visibility.Visible;
                            grdFtc_Nubby.Opacity = 1;
                            leftWingCap1.Visibility = Visibility.Collapsed;
                            leftWingCap2.Visibility = Visibility.Visible;
                            rightWingCap1.Visibility = Visibility.Collapsed;
                            rightWingCap2.Visibility = Visibility.Visible;
                            endCap1b.Visibility = Visibility.Collapsed;
                            endCap1c.Visibility = Visibility.Collapsed;
                        }
                    },
                    aTime,
                    DoLaterTickets.DummyTicket);
            }
            else
            {
                wingSize = wingsEndWidth;
                capSize = _widthOfWings;
                nubbieOpacity = 0.5;
                flameOpacity = 1.0;
                flashDownLen = 50;
                flashDownPos = 270;
                grdFtc_Nubby.Opacity = 0;
                grdFlame.Visibility = Visibility.Visible;
                grdAudio.Visibility = Visibility.Visible;
                grdSmallGrabber.Visibility = System.Windows.Visibility.Collapsed;
                DoLater(
                () =>
                {
                    if (shrinkCount == _shrinkCount)
                    {
                        grdFtc_Large.Opacity = 1;
                        leftWingCap1.Visibility = Visibility.Visible;
                        leftWingCap2.Visibility = Visibility.Collapsed;
                        rightWingCap1.Visibility = Visibility.Visible;
                        rightWingCap2.Visibility = Visibility.Collapsed;
                        endCap1b.Visibility = Visibility.Visible;
                        endCap1c.Visibility = Visibility.Visible;
                    }
                },
                    aTime,
                    DoLaterTickets.DummyTicket);

            }
            // WINGS
            AnimateOneThing(wingLeft, Controls.Canvas.WidthProperty, wingSize, capSize, aTime);
            AnimateOneThing(wingRight, Controls.Canvas.WidthProperty, wingSize, capSize, aTime);

            // Only the scale animation carries the completion handler, which clears
            // _bSizeAnimationInProgress.
            EventHandler sizeCompletion = new EventHandler(SizeAnimationCompleted);
            AnimateOneThing(this, SlideHelperProperty, nubbieOpacity, flameOpacity, aTime, sizeCompletion);
            AnimateOneThing(flashDown, Controls.Canvas.WidthProperty, flashDownLen, flashDownPos, aTime);

            if ( ! shrink )
            {
                double newX = Left, newY = Top;
                AdjustLocationToStayOnScreen(ref newX, ref newY, LocationAdjustmentType.FullRect);
                if ( newX != Left )
                {
                    AnimateOneThing(this, GoLeftRightHelperProperty, Left, newX, aTime);
                }
            }
        }
        /// <summary>
        /// With HoldEnd the animation keeps its end value after it finishes, so direct sets on that
        /// property do not show until another animation replaces this one.
        /// </summary>
        void AnimateOneThing(UIElement el, DependencyProperty prop, double from, double to, int aTime, EventHandler completionEvent = null)
        {
            DoubleAnimation a = new DoubleAnimation();
            a.Duration = new Duration(TimeSpan.FromMilliseconds(aTime));
            a.From = from;
            a.To = to;
            a.FillBehavior = FillBehavior.HoldEnd;
            if (completionEvent != null)
            {
                a.Completed += completionEvent;
            }
            el.BeginAnimation(prop, a);
        }

        /// <summary>
        /// Clamps the whole window onto its screen, and writes Left or Top only when the value
        /// changes.
        /// </summary>
        public void AssureOnScreen()
        {
            double newX = Left, newY = Top;
            Instance.AdjustLocationToStayOnScreen(ref newX, ref newY, LocationAdjustmentType.FullRect);
            if ( newX != Left )
            {
                Left = newX;
            }
            if ( newY != Top )
            {
                Top = newY;
            }
        }

        /// <summary>
        /// Clears the flag that _waitForSizeAnimation polls, re-clamps the window, and shows a
        /// sticky message again.
        /// </summary>
        private void SizeAnimationCompleted(object sender, EventArgs e)
        {
            _bSizeAnimationInProgress = false;
            AssureOnScreen();
            if (IsStickyMessage)
            {
                FlashMessage();
            }
        }

        #endregion

        #region MESSAGE TEXT, FLASH, FADE IN AND OUT BEHAVIOR
        /// <summary>
        /// Zero-length animations to 0 replace any running fade and hold the elements invisible.
        /// </summary>
        private void HideMessageNow()
        {
            AnimateOneThing(flashLeft, UIElement.OpacityProperty, flashLeft.Opacity, 0.0, 0);
            AnimateOneThing(flashRight, UIElement.OpacityProperty, flashRight.Opacity, 0.0, 0);
            AnimateOneThing(flashDown, UIElement.OpacityProperty, flashDown.Opacity, 0.0, 0);
        }

        /// <summary>
        /// Bumping a slot cancels every pending DoLater call scheduled with it.
        /// </summary>
        void CancelMessageFadeouts()
        {
            ++mDoLaterTickets[(uint)DoLaterTickets.MessageFadeoutTicket];
        }

        void CancelResize()
        {
            ++mDoLaterTickets[(uint)DoLaterTickets.AutoSizeTicket];
        }

        /// <summary>
        /// DummyTicket is never bumped here, so its callbacks cannot be cancelled this way.
        /// </summary>
        void CancelTicket(DoLaterTickets ticket)
        {
            if (ticket != DoLaterTickets.DummyTicket)
            {
                ++mDoLaterTickets[(uint)ticket];
            }
        }

        /// <summary>
        /// Waits aTime (3000 ms by default), then fades over delayInMs. Example: FadeOutLater(x,
        /// 1000, ticket) starts a 1000 ms fade three seconds later, unless the ticket is bumped
        /// before then.
        /// </summary>
        void FadeOutLater(FrameworkElement el, int delayInMs, DoLaterTickets ticket, int aTime = _FadeOutTime)
        {
            DoLater(() =>
            {
                FadeElement(el, false, delayInMs);
            }, aTime, ticket);
        }

        /// <summary>
        /// Shows the current text again with the flags of the last message.
        /// </summary>
        void FlashMessage()
        {
            FlashMessage(mMessageFlags, null);
        }

        /// <summary>
        /// A null text shows the current text again, if there is one; an empty text fades out. Only
        /// sticky or long-fade messages get new text and are shown; others fade the chosen element
        /// after 1000 ms and clear every text. Expanded bars use flashDown, while collapsed ones
        /// pick a side. Shown non-sticky messages wait 3 s, then fade over 1 s.
        /// </summary>
        void FlashMessage(MessageConstants flags, string text)
        {
            bool deferToLeft = true;
            IsStickyMessage = 0 != ((uint)flags & (uint)(MessageConstants.DGNSDK_MBR_STICK_UP_MSG
                | MessageConstants.DGNSDK_MBR_STICK_DOWN_MSG));

            bool longFadeOut = 0 != ((uint)flags & (uint)MessageConstants.DGNSDK_SBR_SHOW_SHORTCURSBR_MESSAGE);

            bool runFadeoutNow = false;

            if (text == null)
            {
                if ((txtFlashDown.Text == null || txtFlashDown.Text == ""))
                {
                    return;
                }
                // re-show the text already in place
            }
            else if (text == "")
            {
                runFadeoutNow = true;
            }

            if (!IsStickyMessage && !longFadeOut)
            {
                runFadeoutNow = true;
            }

            if (!runFadeoutNow && text != null)
            {
                txtFlashDown.Text = text;
                txtFlashRight.Text = text;
                txtFlashLeft.Text = text;
            }


            FrameworkElement theMessage;

            // Try to pick the right side if the mic is near the right side of the screen
            // otherwise stick to the left

            if (WingsAreOut)
            {
                theMessage = flashDown;
            }
            else
            {
                System.Windows.Rect workingArea = GetScreenWorkingArea();
                // Near the right edge the message goes on the left. Example: with screen right
                // 1920 and Left 1500, 1500 > 1920 − 540 = 1380, so flashLeft is used.
                if (this.Left > workingArea.Right - 540)
                {
                    deferToLeft = false;
                }
                if (deferToLeft)
                {
                    AnimateOneThing(flashLeft, UIElement.OpacityProperty, flashLeft.Opacity, 0.0, 0);
                    theMessage = flashRight;
                }
                else
                {
                    AnimateOneThing(flashRight, UIElement.OpacityProperty, flashRight.Opacity, 0.0, 0);
                    theMessage = flashLeft;
                }
            }
            if ( runFadeoutNow )
            {
                DoLater(() =>
                {
                    FadeElement(theMessage, false, _FadeInTime) ;

                    txtFlashDown.Text = txtFlashRight.Text = txtFlashLeft.Text = "";
                },
                    _messageFlashTime, DoLaterTickets.MessageFadeoutTicket);
                return;
            }
            // Cancels earlier scheduled fade-outs so they do not cut this message short.
            CancelMessageFadeouts();
            FadeElement(theMessage, true, _FadeInTime);

            if (!IsStickyMessage)
            {
                FadeOutLater(theMessage, _messageFlashTime, DoLaterTickets.MessageFadeoutTicket);
            }
        }

        void FadeElement(FrameworkElement el, bool bFadeIn, int aTime = _FadeInTime)
        {
            double opacityInTarget = bFadeIn ? 1.0 : 0.0;
            AnimateOneThing(el, UIElement.OpacityProperty, el.Opacity, opacityInTarget, aTime);
        }

        /// <summary>
        /// Set from the flags on every FlashMessage call. Sticky messages never fade on a timer.
        /// </summary>
        bool IsStickyMessage
        {
            get;
            set;
        }
        #endregion

        #region MESSAGES
        MessageConstants mMessageFlags;
        public void UpdateMessage_ThreadSafe(MessageConstants flags, string text)
        {
            object[] myArray = { flags, text };
            this.Dispatcher.BeginInvoke(new Action<MessageConstants, string>(UpdateMessage), myArray);
        }

        /// <summary>
        /// Stores the flags so FlashMessage() can replay the message later.
        /// </summary>
        void UpdateMessage(MessageConstants flags, string text)
        {
            mMessageFlags = flags;
            FlashMessage(flags, text);
        }


        static UInt32[] mDoLaterTickets = new UInt32[(UInt32)DoLaterTickets.Count];                  // DO NOT resize, here through Shutdown
        /// <summary>
        /// Runs functionToCall once, after delayInMs, on the dispatcher at Background priority,
        /// unless the ticket slot was bumped in the meantime. Example: scheduled when the slot
        /// reads 3, then CancelResize makes it 4; on the tick 4 ≠ 3, so the call is skipped. Either
        /// way the timer stops after its first tick.
        /// </summary>
        private static void DoLater(Action functionToCall, int delayInMs, DoLaterTickets ticketIndex = DoLaterTickets.DummyTicket)
        {
            DispatcherTimer timer = new DispatcherTimer(DispatcherPriority.Background);
            timer.Interval = TimeSpan.FromMilliseconds(delayInMs);

            UInt32 myTicket = mDoLaterTickets[(UInt32)ticketIndex];

            timer.Tick += delegate(object s, EventArgs args)
            {
                UInt32 nTicketIndex = mDoLaterTickets[(UInt32)ticketIndex];
                if (nTicketIndex == myTicket)
                {
                    functionToCall();
                }

                timer.Stop();
            };

            timer.Start();
        }

        #endregion

        #region GOTIT BALLOON

        /// <summary>
        /// Converts the control's top-left corner from device pixels on screen to WPF units.
        /// </summary>
        Point GetMicControlPosition(Controls.Control myControl)
        {
            Point pt = myControl.PointToScreen(new Point(0, 0));
            PresentationSource source = PresentationSource.FromVisual(myControl);
            return source.CompositionTarget.TransformFromDevice.Transform(pt);
        }

        public Point GetScreenPosition(Media.Visual myElement)
        {
            Point pt = myElement.PointToScreen(new Point(0, 0));
            PresentationSource source = PresentationSource.FromVisual(myElement);
            return source.CompositionTarget.TransformFromDevice.Transform(pt);
        }

        Point location;
        bool GotItVisFlag = false;
        bool mRestoreGotIt = false;

        /// <summary>
        /// Ctrl-clicking the mic while it is off collapses the bar, waits for the animation, and
        /// requests the confirmation balloon 500 ms later. Any other click does nothing here.
        /// </summary>
        private void MicIconName_Click(object sender, RoutedEventArgs e)
        {
			
			if (_vm.mSdk.MicState == DgnMicStateConstants.dmcMicOff)
			{
				int bStateL = GetAsyncKeyState(VK_CONTROL);

				if ((bStateL & 0x8000) != 0)
				{
					SetNubby(true);
					_expandedDragonbarDueToTouch = false;
					_waitForSizeAnimation();        // wait until size changes are complete

					ShowGotItBalloonLater(0);
				}
			}
        }

		/// <summary>
		/// Queues a delayed balloon request onto the dispatcher.
		/// </summary>
		public void ShowGotItBalloon_ThreadSafe(int reserved)
		{
			Dispatcher.BeginInvoke(new Action<int>(ShowGotItBalloonLater), reserved);
		}

        /// <summary>
        /// Loops until the scale animation completes. Each turn invokes a sleep of delay
        /// milliseconds through the dispatcher at ApplicationIdle priority.
        /// </summary>
        void _waitForSizeAnimation(int delay = 50)
        {
            while ( _bSizeAnimationInProgress )
            {
                System.Windows.Application.Current.Dispatcher.Invoke(
                                    System.Windows.Threading.DispatcherPriority.ApplicationIdle,
                                   new ThreadStart(() => 
                                                    { 
                                                        Thread.Sleep(delay); 
                                                    }
                                   )
                );
                
            }
        }

		/// <summary>
		/// Cancels any pending balloon request and schedules a new one 500 ms later.
		/// </summary>
		void ShowGotItBalloonLater(int reserved)
		{
            CancelTicket(DoLaterTickets.GotItBalloonTicket);
			DoLater(() =>
			{
				ShowGotItBalloonNow(true);
			}, 500, DoLaterTickets.GotItBalloonTicket);
		}
		/// <summary>
		/// Showing does nothing if a balloon is already up, and retries every 500 ms while the bar
		/// is hidden. It sets the balloon override, expands the bar, waits for the animation,
		/// places the balloon at a fixed offset from the mic button, disables the top menus, then
		/// shows it. Hiding just closes the window, and its Closed handler does the cleanup.
		/// </summary>
		void ShowGotItBalloonNow(bool bshow)
		{
			if (bshow)
			{
				if (GotItVisFlag)
				{
					return;
				}
                if ( null != _mGotItWnd )
                {
                    return;
                }
                if ( ! IsVisible )
                {
                    ShowGotItBalloonLater(0);    // retry until the view is visible
                    return;
                }

                _mGotItWnd = new GotITWnd();
                _mGotItWnd.Closed += _mGotItWnd_Closed;
                _autoCollapseOverride |= AutoCollapseOverride_GotItBalloon;


				// expand the bar so the balloon can point at the mic
				CancelResize();
				SetNubby(false);
				_expandedDragonbarDueToTouch = false;
                _waitForSizeAnimation();        // wait until size changes are complete

                location = GetMicControlPosition(MicIconName);
				_mGotItWnd.Left = location.X - 26;
				_mGotItWnd.Top = location.Y + 63;
				_mGotItWnd.Owner = this;
				_mGotItWnd.txtHeading.Text = ResourceHelper.GetString("GotIt_Heading");
				_mGotItWnd.btnGotIt.Content = ResourceHelper.GetString("GotIt_Button");
				_mGotItWnd.txbMessage.Text = ResourceHelper.GetString("GotIt_MicHint");
				GotItVisFlag = true;
				UpdateTopMenus();
				_mGotItWnd.Show();
			}
			else
			{
				_mGotItWnd.Close();
			}
		}

		/// <summary>
		/// Clears the balloon state and re-enables the menus. If the current tip is the
		/// what-can-I-say tip, that tip is reported closed here too.
		/// </summary>
		void _mGotItWnd_Closed(object sender, EventArgs e)
		{
            _autoCollapseOverride &= ~AutoCollapseOverride_GotItBalloon;
			GotItVisFlag = false;
			UpdateTopMenus();
			_mGotItWnd = null;
            if ( m_nTipId == (uint)TrainingTipsConstants.TipID_WhatCanISay )
            {
                _vm.NotifyTipState(m_nTipId, (uint)DgnTipManagerState.dtmsClosed);
                m_nTipId = 0;
            }
		}
        #endregion
    }
}
