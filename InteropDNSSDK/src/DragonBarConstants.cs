namespace Interop.DNSSDK {
    // The dictation SDK's type library constants that the dragon bar reads. Where two names
    // stand for one value the bar's older and newer code use both. Bit values follow the numeric
    // masks in SmallDragonBar next to the named masks in MicView for the same menu items; a name
    // with no value in the code gets a value no other member of its enum uses.

    public enum DgnDragonBarEnableConstants {
        DGNDB_STATE_NONE = 0,
        DGNDB_STATE_DRAGON_READY = 0x1,
        DGNDB_STATE_MIC_ICON_ENABLED = 0x2,
        xbarEnableState_MicChecked = DGNDB_STATE_MIC_ICON_ENABLED,
        DGNDB_STATE_QUIT_ALLOWED = 0x4,
        DGNDB_STATE_REQUIRE_VisibleAndEnabled = 0x8,
        DGNDB_STATE_SAVE_USER_ENABLED = 0x10,
        DGNDB_STATE_USER_ACTIONS_ENABLED = 0x20,
        DGNDB_STATE_FILTER_UNWANTED_AUDIO = 0x40,
        kDgnDragonBarEnable_PossiblyGood_StandaloneActivationStatus = 0x80,
        DGNDB_STATE_CURRENT_VOCABULARY_READY = 0x100,
        DGNDB_STATE_USER_PROFILE_READY = 0x200,
        DGNDB_STATE_USER_LOGGED_IN = 0x400,
        DGNDB_STATE_CUSTOM_COMMANDS_ENABLED = 0x800,
        DGNDB_STATE_DOCUMENT_SCAN_IN_PROGRESS = 0x1000,
        DGNDB_STATE_CURRENT_USER_HAS_PROFILE = 0x2000,
        DGN_DRAGONBAR_MANAGE_PROFILE = DGNDB_STATE_CURRENT_USER_HAS_PROFILE,
        DGNDB_STATE_ACCESS_TO_DOCUMENTS = 0x4000,
        DGNDB_STATE_AUDIO_PLAYBACK_ACTIVE = 0x8000,
        DGNDB_STATE_READ_TEXT_ACTIVE = 0x10000,
        DGNDB_STATE_DICTATION_SOURCE_READY = 0x20000,
        DGN_DRAGONBAR_RECOGNITION_STATE = DGNDB_STATE_DICTATION_SOURCE_READY,
        DGNDB_STATE_DICTATION_IS_ALLOWED = 0x40000,
        DGNDB_STATE_USER_LOADED = 0x80000,
        DGN_DRAGONBAR_PROFILE_LOADED = DGNDB_STATE_USER_LOADED,
        DGNDB_STATE_WAVE_IN_DEVICE_AVAILABLE = 0x100000,
        DGNDB_STATE_AUDIO_SETUP_ENABLED = 0x200000,
        DGNDB_STATE_ANY_BACKUP_RESTORE_ACTIVE = 0x400000,
        DGNDB_STATE_INC_BACKUP_ACTIVE = 0x800000,
        kDgnDragonBarEnable_DefinitelyBad_StandaloneActivationStatus = 0x1000000,
        DGNDB_STATE_CHANGE_PASSWORD_ENABLED = 0x2000000,
        DGNDB_STATE_AUDIO_INPUT_READY = 0x4000000,
        DGNDB_STATE_MANAGE_USERS_VISIBLE = 0x8000000,
        DGNDB_STATE_USER_PROFILE_SELECTED = 0x10000000,
        DGNDB_STATE_AUDIO_SETUP_ACTIVE = 0x20000000,
        DGNDB_STATE_LOGIN_ENABLED = 0x40000000,
        DGNDB_STATE_DICTATION_SOURCE_SELECTED = unchecked((int)0x80000000),
    }

    // Windows language identifiers.
    public enum DgnLanguageConstants {
        dlcSpanishSpain = 1034,
        dlcFrenchFrance = 1036,
        dlcItalianItaly = 1040,
        dlcDutchNetherlands = 1043,
    }

    public enum DgnMicStateConstants {
        DgnMicStateConstants_Unknown = 0,
        DgnMicStateConstants_MicOff = 1,
        DgnMicStateOff = 1,
        dgnmicOff = 1,
        dmcMicOff = 1,
        DgnMicStateConstants_MicOn = 2,
        DgnMicStateOn = 2,
        dgnmicOn = 2,
        dmcMicOn = 2,
        xmicEnabled = 2,
        DgnMicStateConstants_Sleeping = 3,
        DgnMicStateSleeping = 3,
        dgnmicSleeping = 3,
        dmcMicSleep = 3,
        dgnmicDisabled = 4,
        dmcMicNotAllowed = 4,
        DgnMicStateConstants_Dragon_Locked = 5,
        DgnMicStateConstants_Mic_Locked = 6,
    }

    // The meter's colour for each microphone state.
    public enum DgnMicVUConstants {
        DgnMicVUConstants_MicOff = 0,
        dmvuBlack = 0,
        xvuDisabled = 0,
        DgnMicVUConstants_MicOn = 1,
        dmvuGreen = 1,
        xvuMonitor = 1,
        DgnMicVUConstants_MicSleeping = 2,
        dmvuGray = 2,
        xvuIdle = 2,
        dmvuRed = 3,
        xvuMuted = 3,
    }

    // Message flags: either stick bit makes a message sticky, 0x20000 marks it non-sticky.
    public enum MessageConstants {
        DgnMessageConstants_Unknown = 0,
        DGNSDK_MBR_STICK_UP_MSG = 0x10000,
        DGNSDK_MBR_STICK_DOWN_MSG = 0x40000,
        DGNSDK_SBR_SHOW_SHORTCURSBR_MESSAGE = 0x80000,
    }

    public enum XBarActionConstants {
        xbarActionActivate = 0,
        xbarActionExpand = 1,
        xbarActionCollapse = 2,
        xbarActionLaunchProfileMenu = 3,
    }

    public enum DgnDragonBarModeConstants {
        DgnDragonBarModeFloat = 0,
        dmDragonBar = 0,
        xmodeDragonBar = 0,
        DgnDragonBarModeMinimized = 1,
        dmTabletDragonBar = 2,
        xmodeContextHelp = 3,
        DgnDragonBarModeConstants_MetroModeNormal = 4,
        DgnDragonBarModeConstants_MetroFull = 5,
        DgnDragonBarModeConstants_MetroMinimized = 6,
        DgnDragonBarModeConstants_HiddenMetro = 7,
        DgnDragonBarModeConstants_SmallDock = 8,
    }

    public enum DgnDragonBarRunningState {
        dgnbarStarting = 0,
        dgnbarUp = 1,
        dgnbarRunning = 1,
        dgnbarNewUserTutorial = 2,
        DRAGONBAR_STATE_RESULTS = 3,
        DRAGONBAR_STATE_SELECTING = 4,
        DRAGONBAR_STATE_QUESTION = 5,
        DRAGONBAR_STATE_RECORDING = 6,
        DRAGONBAR_STATE_RECORDING_SELECTED = 7,
        dbsPlayingBackAudio = 8,
        dbsTrainingNatSpeakCurrentCorrectionFile = 9,
        dbsTrainingDragonCurrentCorrectionFile = 10,
        dbsPlayingBackAudioAndReadingRange = 11,
        dbsCheckingMic = 12,
    }

    public enum DgnRecognitionModeConstants {
        DgnRecognitionMode_Normal = 0,
        kDgnNormalRecognitionMode = 0,
        DgnRecognitionMode_Dictation = 1,
        kDgnDictationMode = 1,
        DgnRecognitionMode_Command = 2,
        kDgnCommandsMode = 2,
        DgnRecognitionMode_Number = 3,
        kDgnNumbersMode = 3,
        DgnRecognitionMode_Spell = 4,
        kDgnSpellingMode = 4,
    }

    // Dictation sources, numbered as the bar's resource list numbers them.
    public enum DgnDictationSourceConstants {
        DgnDictationSource_Unknown = 0,
        DgnDictationSource_LocalMicrophone = 1,
        DgnDictationSource_SoundFile = 2,
        DgnDictationSource_VersaVox = 10,
        DgnDictationSource_UsbRM7 = 13,
        DgnDictationSource_BrailleNote = 14,
        DgnDictationSource_DssAbc = 15,
        DgnDictationSource_LocalTelephony = 17,
        DgnDictationSource_BlueTooth = 20,
        DgnDictationSource_Sonic = 22,
        DgnDictationSource_Dfp = 23,
        kDgnDictationSource_Smart = 24,
        dsHybrid = 24,
    }

    // The bars set silent (noise mute on) and hot mic (noise mute lock) in the same place.
    public enum DgnMicOptionConstants {
        DgnMicOptionSilent = 0,
        dmoNoiseMuteOn = 0,
        DgnMicOptionHotMic = 1,
        dmoNoiseMuteLock = 1,
    }

    public enum CompatibilityStatusConstants {
        CompatibilityStatusFullTextControl = 1,
    }

    // Tip IDs; the bar's tip table names 9 the tablet-mode tip.
    public enum DragonbarSDKTips {
        dgnbar_tip_tablet_mode = 9,
    }

    // Bits of the allowed dragon bar modes.
    public enum DgnDBMode {
        DGNSDK_DBMODE_MODERN_FLOATING = 1,
        DGNSDK_DBMODE_MODERN_FLOATING2 = 2,
        DGNSDK_DBMODE_CLASSIC = 4,
        DGNSDK_DBMODE_TRAY_ONLY = 8,
    }

    // What became of a tip, as the bars report it: 0 cancelled, 1 shown, 2 closed.
    public enum DgnTipManagerState {
        dtmsCancelled = 0,
        dtmsClosed = 2,
        dtmsHintTrimmed = 3,
    }

    public enum DragonbarSDKTipStates {
        dgnbar_shown_status = 1,
    }

    public enum TrainingTipsConstants {
        TipID_DictationBox = 7,
        TipID_WhatCanISay = 8,
    }
}
