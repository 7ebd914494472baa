/*
 * Static state for the small toolbar window is built once, the first time the type is used. A
 * tip-name table and empty brush lists are set up, then one rules object per menu element name is
 * collected into a local dictionary. Several rules carry lambdas that reach the engine wrapper and
 * model through the menu element's DataContext. The finished dictionary is published to
 * mMenuRulesDictionary. Three double dependency properties with change callbacks are registered
 * last.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace dragonbar
{
    using Interop.DNSSDK;
    using EnableBits = Interop.DNSSDK.DgnDragonBarEnableConstants;
    using Feature = SharedEnums.DgnFeature;
    using Language = Interop.DNSSDK.DgnLanguageConstants;

    public partial class SmallDragonBar : Window, IComponentConnector
    {
        /// <summary>
        /// The CLR runs this static constructor once, before the first instance or static member is
        /// used. If anything here throws, for example a duplicate dictionary key or a failed
        /// property registration, later uses of the type raise TypeInitializationException.
        /// </summary>
        static SmallDragonBar()
        {
            // Gives the shared microphone state a starting value before any window exists.
            sMicState = (DgnMicStateConstants)1;
            // One command object is shared by all instances because it is stored in a static
            // field.
            autoCollapseRoutedCommand = new RoutedCommand();
            // Both brush lists start empty.
            HoverBrush = new List<DrawingBrush>();
            NormalBrush = new List<DrawingBrush>();
            // The collection initializer calls Add for each pair, so a repeated key throws
            // ArgumentException during type initialization. Keys are not contiguous, and their
            // order in the initializer has no effect on lookups.
            _tipNameMap = new Dictionary<uint, string>
            {
                { 1u, "Tip_FTC" },
                { 2u, "Tip_NatText" },
                { 3u, "Tip_BrowserIE" },
                { 4u, "Tip_BrowserChrome" },
                { 5u, "Tip_BrowserFirefox" },
                { 7u, "Tip_DictationBox" },
                { 9u, "Tip_TabletMode" },
                { 10u, "Tip_ScratchThat" },
                { 11u, "Tip_GoogleDocs" },
                { 12u, "Tip_WordOnline" },
                { 13u, "Tip_GMail" },
                { 8u, "Tip_WhatCanISay" },
                { 14u, "Tip_Outlook" }
            };
            // Five slots, all zero until assigned.
            mDoLaterTickets = new uint[5];

            // These shared delegates capture no outer variables, so one instance can serve many
            // rules.
            MenuRulesEx.DelegateVisibleLogicProc alwaysVisible = (stateFlags, mv) => true;
            MenuRulesEx.DelegateEnableLogicProc alwaysEnabled = (stateFlags, mv) => true;
            // Every rule lambda that reads the model needs the element's DataContext to be a
            // SmallDragonBarModel. Otherwise 'as' yields null and the next member access throws
            // NullReferenceException.
            MenuRulesEx.DelegateVisibleLogicProc visibleOutsideSingleUserNMS = (stateFlags, mv) =>
            {
                SmallDragonBarModel model = mv.DataContext as SmallDragonBarModel;
                return !model.mSdk.IsSingleUserProfileNMSMode();
            };
            // This is the exact inverse of the previous delegate. Items given one of the two are
            // shown in single-user NMS profile mode or outside it, but never in both.
            MenuRulesEx.DelegateVisibleLogicProc visibleInSingleUserNMS = (stateFlags, mv) =>
            {
                SmallDragonBarModel model = mv.DataContext as SmallDragonBarModel;
                return model.mSdk.IsSingleUserProfileNMSMode();
            };
            // This hides the support-related Help items whenever the SDK sets
            // ShouldHideSupportMenuItems.
            MenuRulesEx.DelegateVisibleLogicProc visibleUnlessSupportHidden = (stateFlags, mv) =>
            {
                SmallDragonBarModel model = mv.DataContext as SmallDragonBarModel;
                return !model.mSdk.ShouldHideSupportMenuItems;
            };
            // This depends only on the model's IsTabletMode and ignores stateFlags. Both tray-only
            // items use it.
            MenuRulesEx.DelegateEnableLogicProc enabledOutsideTabletMode = (stateFlags, mv) =>
            {
                SmallDragonBarModel model = mv.DataContext as SmallDragonBarModel;
                return !model.IsTabletMode;
            };

            // The table is filled in a local variable and assigned to the static field only once
            // it is complete. Keys use the default ordinal, case-sensitive string comparer, so
            // lookups must match spelling and case exactly.
            Dictionary<string, MenuRules> rules = new Dictionary<string, MenuRules>();

            // mi_Tools, mi_Settings, mi_Settings_DragonBar, mi_Help and mi_Help_About all use the
            // same single bit, 8.
            rules.Add("mi_Tools", new MenuRules_TopLevel { RequireSetBits = (EnableBits)8 });
            rules.Add("mi_Settings", new MenuRules_TopLevel { RequireSetBits = (EnableBits)8 });
            rules.Add("mi_Settings_DragonBar", new MenuRules
            {
                RequireSetBits = (EnableBits)8,
                RequireFeatures = new int[] { FF_NOT((Feature)166), 185 }
            });
            rules.Add("mi_Help", new MenuRules_TopLevel { RequireSetBits = (EnableBits)8 });
            // The mask 655360 is 524288 | 131072, the two bits that mi_Tools_Options and other
            // rules use on their own.
            rules.Add("mi_Help_ImproveMyAccuracy", new MenuRules
            {
                RequireSetBits = (EnableBits)655360,
                RequireFeatures = new int[] { 147, 162 }
            });
            rules.Add("mi_Help_RegisterOnline", new MenuRules { RequireFeatures = new int[] { 164 } });
            // This pairs with mi_Help_About_Medical. Here feature 173 is wrapped in FF_NOT, and
            // the next rule lists 173 plainly.
            rules.Add("mi_Help_About", new MenuRules
            {
                RequireFeatures = new int[] { FF_NOT((Feature)173) },
                RequireSetBits = (EnableBits)8
            });
            rules.Add("mi_Help_About_Medical", new MenuRules { RequireFeatures = new int[] { 173 } });

            // Feature 60 and feature 59 are each wrapped in FF_OR. Enablement is delegated to
            // isStandaloneOrNMSLoggedIn, called with the same stateFlags and element.
            rules.Add("mi_Profile", new MenuRulesEx_WithVisibilityFlags
            {
                RequireFeatures = new int[] { FF_OR((Feature)60), FF_OR((Feature)59) },
                DelegateVisibleLogic = alwaysVisible,
                DelegateEnableLogic = (stateFlags, mv) => isStandaloneOrNMSLoggedIn(stateFlags, mv)
            });
            // Visibility uses the shared outside-single-user-NMS delegate. Enablement is the
            // multi-step check below.
            rules.Add("mi_Profile_NewUserProfile", new MenuRulesEx_WithVisibilityFlags
            {
                RequireSetBits = (EnableBits)131072,
                RequireFeatures = new int[] { 40, 60 },
                DelegateVisibleLogic = visibleOutsideSingleUserNMS,
                DelegateEnableLogic = (stateFlags, mv) =>
                {
                    // The feature check comes first. When VerifyFeatureSet fails for feature 68,
                    // the item stays enabled regardless of any flags.
                    int[] features = new int[] { 68 };
                    SmallDragonBarModel model = mv.DataContext as SmallDragonBarModel;
                    if (!model.VerifyFeatureSet(features))
                        return true;
                    // Each testBits call here passes a set mask and a zero clear mask. When the
                    // 1073741824 test fails, the item is enabled without looking at other bits.
                    if (!testBits(stateFlags, (EnableBits)1073741824, (EnableBits)0))
                        return true;
                    // Once the previous test has passed, a failing 1024 test disables the item.
                    // Worked case: feature 68 present, 1073741824 passing and 1024 failing returns
                    // false.
                    if (!testBits(stateFlags, (EnableBits)1024, (EnableBits)0))
                        return false;
                    // int.MinValue has only bit 31 set, pattern 0x80000000. The item is disabled
                    // when either that bit or 256 tests true and 268435456 also tests true.
                    if ((testBits(stateFlags, unchecked((EnableBits)int.MinValue), (EnableBits)0) || testBits(stateFlags, (EnableBits)256, (EnableBits)0))
                        && testBits(stateFlags, (EnableBits)268435456, (EnableBits)0))
                        return false;
                    // This is reached when the 1024 test passes and the combined condition above
                    // does not hold.
                    return true;
                }
            });
            // The mask 2236416 is 2097152 | 131072 | 8192. The feature list combines FF_NOT on 140
            // with plain 58.
            rules.Add("mi_ChooseMicrophone", new MenuRules_WithVisibilityFlags
            {
                RequireSetBits = (EnableBits)2236416,
                RequireFeatures = new int[] { FF_NOT((Feature)140), 58 }
            });
            // The set mask 8192 appears on its own here and inside many composite masks below.
            rules.Add("mi_Profile_AddVocabulary", new MenuRulesEx_WithVisibilityFlags
            {
                RequireSetBits = (EnableBits)8192,
                RequireFeatures = new int[] { 59 },
                DelegateVisibleLogic = visibleOutsideSingleUserNMS,
                DelegateEnableLogic = alwaysEnabled
            });
            // This item has no bit or feature requirements. Only the single-user NMS delegate
            // decides whether it is shown.
            rules.Add("mi_Profile_OpenUserProfile", new MenuRulesEx_WithVisibilityFlags
            {
                DelegateVisibleLogic = visibleOutsideSingleUserNMS,
                DelegateEnableLogic = alwaysEnabled
            });
            // The language selector uses the inverse visibility, so it appears exactly where
            // OpenUserProfile is hidden.
            rules.Add("mi_Profile_SelectLanguage", new MenuRulesEx_WithVisibilityFlags
            {
                DelegateVisibleLogic = visibleInSingleUserNMS,
                DelegateEnableLogic = alwaysEnabled
            });
            // The mask 8224 is 8192 | 32.
            rules.Add("mi_Profile_CloseUserProfile", new MenuRulesEx_WithVisibilityFlags
            {
                RequireSetBits = (EnableBits)8224,
                DelegateVisibleLogic = visibleOutsideSingleUserNMS,
                DelegateEnableLogic = alwaysEnabled
            });
            // SaveUserProfile and mi_Profile_Save share mask 8209, which is 8192 | 16 | 1. Their
            // visibility delegates are opposite, so only one of the two is shown at a time.
            rules.Add("mi_Profile_SaveUserProfile", new MenuRulesEx_WithVisibilityFlags
            {
                RequireSetBits = (EnableBits)8209,
                DelegateVisibleLogic = visibleOutsideSingleUserNMS,
                DelegateEnableLogic = alwaysEnabled
            });
            rules.Add("mi_Profile_Save", new MenuRulesEx_WithVisibilityFlags
            {
                RequireSetBits = (EnableBits)8209,
                DelegateVisibleLogic = visibleInSingleUserNMS,
                DelegateEnableLogic = alwaysEnabled
            });
            rules.Add("mi_Profile_ManageUserProfile", new MenuRulesEx_WithVisibilityFlags
            {
                RequireFeatures = new int[] { 60 },
                DelegateVisibleLogic = visibleOutsideSingleUserNMS,
                DelegateEnableLogic = alwaysEnabled
            });
            // The set mask 8704 is 8192 | 512. The clear mask 524288 is a bit that many other
            // items require to be set.
            rules.Add("mi_Profile_PrepareUserProfile", new MenuRulesEx_WithVisibilityFlags
            {
                RequireSetBits = (EnableBits)8704,
                RequireClearBits = (EnableBits)524288,
                RequireFeatures = new int[] { 51 },
                DelegateVisibleLogic = visibleOutsideSingleUserNMS,
                DelegateEnableLogic = alwaysEnabled
            });
            // Backup and Restore have identical rules. The set mask 532480 is 524288 | 8192, and
            // the clear mask 12582912 is 8388608 | 4194304.
            rules.Add("mi_Profile_BackupUserProfile", new MenuRulesEx_WithVisibilityFlags
            {
                RequireSetBits = (EnableBits)532480,
                RequireClearBits = (EnableBits)12582912,
                RequireFeatures = new int[] { 124 },
                DelegateVisibleLogic = visibleOutsideSingleUserNMS,
                DelegateEnableLogic = alwaysEnabled
            });
            rules.Add("mi_Profile_RestoreUserProfile", new MenuRulesEx_WithVisibilityFlags
            {
                RequireSetBits = (EnableBits)532480,
                RequireClearBits = (EnableBits)12582912,
                RequireFeatures = new int[] { 124 },
                DelegateVisibleLogic = visibleOutsideSingleUserNMS,
                DelegateEnableLogic = alwaysEnabled
            });
            // Login and Logout hinge on bit 1024 in opposite directions. Login lists it in both
            // clear masks, while Logout lists it as a set bit.
            rules.Add("mi_Profile_Login", new MenuRules_WithVisibilityFlags
            {
                RequireClearBits = (EnableBits)1024,
                VisibilityClearBits = (EnableBits)1024,
                VisibilitySetBits = (EnableBits)1073741824
            });
            // The visibility mask 1073742848 is 1073741824 | 1024, combining Login's visibility
            // bit with Logout's required bit.
            rules.Add("mi_Profile_Logout", new MenuRules_WithVisibilityFlags
            {
                RequireSetBits = (EnableBits)1024,
                VisibilitySetBits = (EnableBits)1073742848
            });
            // The set mask 33555456 is 33554432 | 1024.
            rules.Add("mi_Profile_Change_Password", new MenuRules_WithVisibilityFlags
            {
                RequireSetBits = (EnableBits)33555456,
                VisibilitySetBits = (EnableBits)1073741824
            });
            // DragonAnywhere and SubscriptionInfo share the same four-language list. They differ
            // on bit 64: this one lists it as a visibility clear bit, and the next lists it as a
            // visibility set bit.
            rules.Add("mi_Profile_DragonAnywhere", new MenuRules_WithLanguageRestriction
            {
                RequireFeatures = new int[] { 123 },
                VisibilityClearBits = (EnableBits)64,
                RestrictedAppLanguages = new List<Language> { (Language)1036, (Language)1040, (Language)1034, (Language)1043 }
            });
            rules.Add("mi_Profile_SubscriptionInfo", new MenuRules_WithLanguageRestriction
            {
                VisibilitySetBits = (EnableBits)64,
                RestrictedAppLanguages = new List<Language> { (Language)1036, (Language)1040, (Language)1034, (Language)1043 }
            });
            // The mask 9248 is 8192 | 1024 | 32. Like Import and Export below, this item is shown
            // only in single-user NMS mode.
            rules.Add("mi_Profile_Reset", new MenuRulesEx_WithVisibilityFlags
            {
                RequireSetBits = (EnableBits)9248,
                DelegateVisibleLogic = visibleInSingleUserNMS,
                DelegateEnableLogic = alwaysEnabled
            });
            rules.Add("mi_Profile_Import", new MenuRulesEx_WithVisibilityFlags
            {
                RequireSetBits = (EnableBits)1024,
                DelegateVisibleLogic = visibleInSingleUserNMS,
                DelegateEnableLogic = alwaysEnabled
            });
            // The mask 9216 is 8192 | 1024.
            rules.Add("mi_Profile_Export", new MenuRulesEx_WithVisibilityFlags
            {
                RequireSetBits = (EnableBits)9216,
                DelegateVisibleLogic = visibleInSingleUserNMS,
                DelegateEnableLogic = (stateFlags, mv) =>
                {
                    // Export is disabled only when all three checks hold: feature 98 verifies, the
                    // 268435456 test passes, and the default roaming master location is
                    // unavailable.
                    int[] features = new int[] { 98 };
                    SmallDragonBarModel model = mv.DataContext as SmallDragonBarModel;
                    if (model.VerifyFeatureSet(features)
                        && testBits(stateFlags, (EnableBits)268435456, (EnableBits)0)
                        && !model.mSdk.IsDefaultRoamingUserMasterLocationAvailable())
                        return false;
                    // If any one of the three checks fails, the item stays enabled. For example,
                    // it is enabled when feature 98 is not licensed.
                    return true;
                }
            });

            // The mask 917504 is 524288 | 262144 | 131072, the same mask that
            // mi_Tools_DictationBox uses.
            rules.Add("txtRecognitionModeS", new MenuRules
            {
                RequireSetBits = (EnableBits)917504,
                RequireFeatures = new int[] { 145 }
            });
            rules.Add("mi_Tools_Transcribe_audio", new MenuRules_WithVisibilityFlags { RequireFeatures = new int[] { 157 } });
            // Three features are each wrapped in FF_OR. mi_Tools_Vocabulary_Center below follows
            // the same pattern with two features.
            rules.Add("mi_Tools_Command_Center", new MenuRules_WithVisibilityFlags
            {
                RequireFeatures = new int[] { FF_OR((Feature)150), FF_OR((Feature)64), FF_OR((Feature)67) }
            });
            rules.Add("mi_Tools_Vocabulary_Center", new MenuRules_WithVisibilityFlags
            {
                RequireFeatures = new int[] { FF_OR((Feature)162), FF_OR((Feature)12) }
            });
            // mi_Microphone and mi_ChooseMicrophone2 both need 51 but treat 189 oppositely. One
            // lists 189 plainly, and the other wraps it in FF_NOT.
            rules.Add("mi_Microphone", new MenuRules_WithVisibilityFlags { RequireFeatures = new int[] { 189, 51 } });
            rules.Add("mi_ChooseMicrophone2", new MenuRules_WithVisibilityFlags
            {
                RequireSetBits = (EnableBits)2236416,
                RequireFeatures = new int[] { FF_NOT((Feature)189), 51 }
            });
            // Administrative Settings and Check For Updates share visibility bit 134217728.
            rules.Add("mi_Tools_Administrative_Settings", new MenuRules_WithVisibilityFlags
            {
                VisibilitySetBits = (EnableBits)134217728,
                RequireFeatures = new int[] { 6 }
            });
            // The mask 786432 is 524288 | 262144.
            rules.Add("mi_Tools_Auto_Formatting_Options", new MenuRules { RequireSetBits = (EnableBits)786432 });
            rules.Add("mi_Tools_Options", new MenuRules { RequireSetBits = (EnableBits)524288 });
            rules.Add("mi_Tools_DragonPad", new MenuRules
            {
                RequireSetBits = (EnableBits)786432,
                RequireFeatures = new int[] { 25 }
            });
            rules.Add("mi_Tools_DictationBox", new MenuRules
            {
                RequireSetBits = (EnableBits)917504,
                RequireFeatures = new int[] { 25, 51 }
            });
            // The set mask 262176 is 262144 | 32. Visibility is unconditional, and enablement is
            // checked against the transcription state below.
            rules.Add("mi_Tools_TranscribeRecording", new MenuRulesEx
            {
                RequireSetBits = (EnableBits)262176,
                DelegateVisibleLogic = alwaysVisible,
                DelegateEnableLogic = (stateFlags, mv) =>
                {
                    // The transcription state is consulted only when this two-mask test passes.
                    // Otherwise the item is enabled.
                    if (testBits(stateFlags, (EnableBits)2097152, (EnableBits)131072))
                    {
                        SmallDragonBarModel model = mv.DataContext as SmallDragonBarModel;
                        uint transcriptionState = model.mSdk.TranscriptionState;
                        // The value 5 is binary 101, meaning bits 0 and 2.
                        uint readyMask = 5u;
                        // The item is disabled when the state has neither of those bits. A state
                        // of 2 gives 5 & 2 = 0, so the item is disabled. A state of 4 gives 4, and
                        // a state of 1 gives 1, so the item stays enabled.
                        if ((readyMask & transcriptionState) == 0u)
                            return false;
                    }
                    return true;
                }
            });
            rules.Add("mi_Tools_AutoTranscribeFolderAgent", new MenuRules { RequireFeatures = new int[] { 110 } });
            // The mask 526336 is 524288 | 2048. The same four FF_OR features repeat in the next
            // two rules, and this one also requires feature 105.
            rules.Add("mi_Tools_AddNewCommandAutoText", new MenuRules
            {
                RequireSetBits = (EnableBits)526336,
                RequireFeatures = new int[] { FF_OR((Feature)108), FF_OR((Feature)129), FF_OR((Feature)156), FF_OR((Feature)67), 105 }
            });
            rules.Add("mi_Tools_ManageCustomCommands", new MenuRules
            {
                RequireSetBits = (EnableBits)526336,
                RequireFeatures = new int[] { FF_OR((Feature)108), FF_OR((Feature)129), FF_OR((Feature)156), FF_OR((Feature)67) }
            });
            rules.Add("mi_Tools_AddNewCommand", new MenuRules
            {
                RequireSetBits = (EnableBits)526336,
                RequireFeatures = new int[] { FF_OR((Feature)108), FF_OR((Feature)129), FF_OR((Feature)156), FF_OR((Feature)67) }
            });
            rules.Add("mi_Tools_CommandBrowser", new MenuRules
            {
                RequireSetBits = (EnableBits)524288,
                RequireFeatures = new int[] { 150 }
            });
            rules.Add("mi_Tool_RecognitionHistory", new MenuRules { RequireSetBits = (EnableBits)655360 });
            // The visibility mask 67108865 is 67108864 | 1.
            rules.Add("mi_Tool_RemoteMicrophoneInfo", new MenuRules_WithVisibilityFlags
            {
                RequireSetBits = (EnableBits)8192,
                VisibilitySetBits = (EnableBits)67108865
            });

            // The mask 540672 is 524288 | 16384, and bit 4096 must be clear. LearnFromEmails
            // repeats these masks and adds feature 5.
            rules.Add("mi_Vocabulary_LearnFromDocs", new MenuRules
            {
                RequireSetBits = (EnableBits)540672,
                RequireClearBits = (EnableBits)4096
            });
            rules.Add("mi_Vocabulary_LearnFromEmails", new MenuRules
            {
                RequireSetBits = (EnableBits)540672,
                RequireClearBits = (EnableBits)4096,
                RequireFeatures = new int[] { 5 }
            });
            // The mask 802816 is 524288 | 262144 | 16384. ImportListOfWords uses it too, while the
            // export items drop 16384 and use 786432.
            rules.Add("mi_Vocabulary_AddNewWord", new MenuRules { RequireSetBits = (EnableBits)802816 });
            rules.Add("mi_Vocabulary_OpenVocabularyEditor", new MenuRules { RequireSetBits = (EnableBits)524288 });
            rules.Add("mi_Vocabulary_ImportListOfWords", new MenuRules
            {
                RequireSetBits = (EnableBits)802816,
                RequireFeatures = new int[] { 137 }
            });
            rules.Add("mi_Vocabulary_ExportListOfWords", new MenuRules
            {
                RequireSetBits = (EnableBits)786432,
                RequireFeatures = new int[] { 137 }
            });
            rules.Add("mi_Vocabulary_ExportCustomizedWords", new MenuRules
            {
                RequireSetBits = (EnableBits)786432,
                RequireFeatures = new int[] { 137, 135, 20 }
            });
            rules.Add("mi_Vocabulary_ManageVocabularies", new MenuRules
            {
                RequireSetBits = (EnableBits)8224,
                RequireFeatures = new int[] { 59 }
            });

            rules.Add("mi_Audio_Playback", new MenuRules
            {
                RequireSetBits = (EnableBits)524288,
                RequireFeatures = new int[] { 81 }
            });
            // The mask 524289 is 524288 | 1.
            rules.Add("mi_Audio_ReadThat", new MenuRules
            {
                RequireSetBits = (EnableBits)524289,
                RequireFeatures = new int[] { 120 }
            });
            // The set mask 139776 is 131072 | 8192 | 512. The clear mask 603979776 is 536870912 |
            // 67108864, and it is used both for enablement and for visibility.
            rules.Add("mi_Audio_CheckMic", new MenuRules_WithVisibilityFlags
            {
                RequireSetBits = (EnableBits)139776,
                RequireClearBits = (EnableBits)603979776,
                VisibilitySetBits = (EnableBits)2097152,
                VisibilityClearBits = (EnableBits)603979776
            });
            // The mask 2752512 is 2097152 | 524288 | 131072. mi_Help_InteractiveTutorial shares
            // this mask.
            rules.Add("mi_Audio_ResetCalibration", new MenuRules
            {
                RequireSetBits = (EnableBits)2752512,
                RequireFeatures = new int[] { 189 }
            });
            // The mask 655874 is 524288 | 131072 | 512 | 2.
            rules.Add("mi_Audio_ImproveRecognition", new MenuRules
            {
                RequireSetBits = (EnableBits)655874,
                RequireFeatures = new int[] { 116 }
            });
            // The set mask 1188352 is 1048576 | 131072 | 8192 | 512. Bit 65536 must be clear.
            rules.Add("mi_Audio_ReadText", new MenuRules
            {
                RequireSetBits = (EnableBits)1188352,
                RequireClearBits = (EnableBits)65536,
                RequireFeatures = new int[] { 37, 191 }
            });
            rules.Add("mi_Audio_LaunchAccuracyTraining", new MenuRules
            {
                RequireSetBits = (EnableBits)524288,
                RequireClearBits = (EnableBits)12582912,
                RequireFeatures = new int[] { 4 }
            });

            rules.Add("mi_Help_InteractiveTutorial", new MenuRules
            {
                RequireSetBits = (EnableBits)2752512,
                RequireFeatures = new int[] { 51 }
            });
            // Feature 51 is wrapped in FF_NOT here. Many other items list 51 plainly.
            rules.Add("mi_Help_UpgradeInformation", new MenuRules { RequireFeatures = new int[] { FF_NOT((Feature)51) } });
            rules.Add("mi_Help_CheckForUpdates", new MenuRules_WithVisibilityFlags
            {
                VisibilitySetBits = (EnableBits)134217728,
                RequireFeatures = new int[] { 165 }
            });
            // The three support items share the hide-support delegate and feature 163. Each later
            // item adds more features.
            rules.Add("mi_Help_DragonOnTheWeb", new MenuRulesEx
            {
                RequireFeatures = new int[] { 163 },
                DelegateVisibleLogic = visibleUnlessSupportHidden,
                DelegateEnableLogic = alwaysEnabled
            });
            rules.Add("mi_Help_UserDocumentation", new MenuRulesEx
            {
                RequireFeatures = new int[] { 163, 51, 157 },
                DelegateVisibleLogic = visibleUnlessSupportHidden,
                DelegateEnableLogic = alwaysEnabled
            });
            rules.Add("mi_Help_TechnicalSupport", new MenuRulesEx
            {
                RequireFeatures = new int[] { 163, 51 },
                DelegateVisibleLogic = visibleUnlessSupportHidden,
                DelegateEnableLogic = alwaysEnabled
            });

            // The four display-mode items test separate bits of AllowedDBMode: Classic uses 4,
            // ModernFloating uses 1, ModernSmall uses 2 and TrayOnly uses 8.
            rules.Add("mi_DB_Classic", new MenuRulesEx
            {
                DelegateVisibleLogic = (stateFlags, mv) =>
                {
                    SmallDragonBarModel model = mv.DataContext as SmallDragonBarModel;
                    // AllowedDBMode is cast to int, masked, and compared with the bit itself. A
                    // mode value of 5 shows Classic and ModernFloating but hides ModernSmall.
                    return ((int)model.mSdk.AllowedDBMode & 4) == 4;
                },
                DelegateEnableLogic = alwaysEnabled
            });
            rules.Add("mi_DB_ModernFloating", new MenuRulesEx
            {
                DelegateVisibleLogic = (stateFlags, mv) =>
                {
                    SmallDragonBarModel model = mv.DataContext as SmallDragonBarModel;
                    return ((int)model.mSdk.AllowedDBMode & 1) == 1;
                },
                DelegateEnableLogic = alwaysEnabled
            });
            rules.Add("mi_DB_ModernSmall", new MenuRulesEx
            {
                RequireFeatures = new int[] { 185 },
                DelegateVisibleLogic = (stateFlags, mv) =>
                {
                    SmallDragonBarModel model = mv.DataContext as SmallDragonBarModel;
                    return ((int)model.mSdk.AllowedDBMode & 2) == 2;
                },
                DelegateEnableLogic = alwaysEnabled
            });
            rules.Add("mi_DB_TrayOnly", new MenuRulesEx
            {
                RequireFeatures = new int[] { FF_NOT((Feature)186) },
                DelegateVisibleLogic = (stateFlags, mv) =>
                {
                    SmallDragonBarModel model = mv.DataContext as SmallDragonBarModel;
                    // Unlike mi_Tools_TrayOnly, this item is also hidden in single-user NMS mode,
                    // so both conditions must hold. With AllowedDBMode 8 outside that mode, it is
                    // shown.
                    return !model.mSdk.IsSingleUserProfileNMSMode() && ((int)model.mSdk.AllowedDBMode & 8) == 8;
                },
                DelegateEnableLogic = enabledOutsideTabletMode
            });
            // This item requires the same mode bit 8 but has no profile-mode check. Its feature is
            // 185, while mi_DB_TrayOnly wraps 186 in FF_NOT.
            rules.Add("mi_Tools_TrayOnly", new MenuRulesEx
            {
                RequireFeatures = new int[] { 185 },
                DelegateVisibleLogic = (stateFlags, mv) =>
                {
                    SmallDragonBarModel model = mv.DataContext as SmallDragonBarModel;
                    return ((int)model.mSdk.AllowedDBMode & 8) == 8;
                },
                DelegateEnableLogic = enabledOutsideTabletMode
            });
            // Quit depends only on bit 4.
            rules.Add("mi_Quit", new MenuRules_TopLevel { RequireSetBits = (EnableBits)4 });

            // Nothing is added after this assignment.
            mMenuRulesDictionary = rules;

            // The default 0d must be a double because the property type is double. An int default
            // would make Register throw an ArgumentException during type initialization.
            // OnSlideHelperChanged runs whenever the value changes, including under animation.
            SlideHelperProperty = DependencyProperty.Register("SlideHelper", typeof(double), typeof(SmallDragonBar),
                new FrameworkPropertyMetadata(0d, new PropertyChangedCallback(OnSlideHelperChanged)));
            // The registration pattern matches SlideHelper, with changes routed to
            // OnGoToTopHelperChanged.
            GoToTopHelperProperty = DependencyProperty.Register("GoToTopHelper", typeof(double), typeof(SmallDragonBar),
                new FrameworkPropertyMetadata(0d, new PropertyChangedCallback(OnGoToTopHelperChanged)));
            // Each name can be registered only once per owner type, so repeating a name here would
            // throw during type initialization.
            GoLeftRightHelperProperty = DependencyProperty.Register("GoLeftRightHelper", typeof(double), typeof(SmallDragonBar),
                new FrameworkPropertyMetadata(0d, new PropertyChangedCallback(OnGoLeftRightHelperChanged)));
        }
    }
}
