/*
 * Turns the floating bar's menus into voice-command targets and keeps their visibility and enabled
 * state in step with the state flags and licensed features. LocalizeAllMenusAndTitle walks each
 * top menu, sets every header from resources and sends a list of commands to the SDK, one per
 * visible item, keyed by the IDs that AddVoiceCommandTarget put into mMenuRulesDictionary. When a
 * submenu opens, its children are re-evaluated and separators with nothing visible to separate are
 * collapsed. The menu tooltip handlers share two flags that keep tooltips off while a submenu is
 * open or while the open menu is being switched. The rest handles touch, drag, shrink, animation
 * callbacks and recognition mode clicks.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Threading;
using System.Windows.Threading;
using DragonbarUtils;
using dragonbar;
using SharedEnums;
using SDKWrapper;

namespace dragonbar
{
    /// <summary>
    /// Interaction logic for SmallDragonBar.xaml
    /// </summary>
    public partial class SmallDragonBar : Window
    {
        /// <summary>
        /// Registers the menu item under its own Name, so its rules entry can pick up the new
        /// target index.
        /// </summary>
        int AddVoiceCommandTarget(MenuItem item)
        {
            return AddVoiceCommandTarget(item, item.Name);
        }

        /// <summary>
        /// Appends the object as a target and links the rules for name to its index. A missing
        /// entry is created; an existing entry takes the index only while its ID is still negative.
        /// A second registration under the same name therefore keeps the first index in the rules,
        /// but the new index is still returned.
        /// </summary>
        int AddVoiceCommandTarget(Object obj, String name)
        {
            int newIndex = AddVoiceCommandTarget(obj);
            if (null != name)
            {
                MenuRules mr;
                if (false == mMenuRulesDictionary.TryGetValue(name, out mr))
                {
                    mr = new MenuRules();
                    mr.ID = newIndex;
                    mMenuRulesDictionary[name] = mr;
                }
                else if (mr.ID < 0)
                {
                    mr.ID = newIndex;
                }
            }
            return newIndex;
        }

        /// <summary>
        /// The returned index is the object's position in mVCTList: with three targets already
        /// stored, the new one gets 2 + 1 = 3.
        /// </summary>
        int AddVoiceCommandTarget(Object obj)
        {
            mVCTList.Add(obj);
            return mVCTList.Count - 1;
        }

        int UpdateMenuState(MenuItem item, MenuRules mr = null)
        {
            return UpdateElementState(item, mr);
        }

        /// <summary>
        /// Returns -1 and leaves the element untouched when no rules are found. A visible element
        /// takes its enabled state from allowEnable; a hidden one gets NotVisibleValue and is
        /// always disabled. Otherwise the rules' ID is returned.
        /// </summary>
        int UpdateElementState(FrameworkElement item, MenuRules mr = null)
        {
            if (null == mr)
            {
                mr = GetMenuRules(item);
                if (null == mr)
                {
                    return -1;
                }
            }
            if (mr.allowVisible(this.mStateFlags, this))
            {
                item.Visibility = Visibility.Visible;
                item.IsEnabled = mr.allowEnable(this.mStateFlags, this);
            }
            else
            {
                item.Visibility = mr.NotVisibleValue;
                item.IsEnabled = false;
            }
            return mr.ID;
        }


        /// <summary>
        /// On open, each child that has rules is refreshed and visCnt counts the visible ones since
        /// the last separator. A separator reached with a count of zero is collapsed, and any other
        /// separator resets the count. For [A collapsed, Sep1, B visible, Sep2, C], Sep1 is
        /// collapsed and Sep2 stays. Children without rules are neither counted nor descended into.
        /// On close, the walk only recurses.
        /// </summary>
        void WalkSubMenus_OnOpenOrClose(MenuItem item, bool bOpen)
        {
            int visCnt = 0;
            int itemCount = item.Items.Count;

            for (int i = 0; i < itemCount; ++i)
            {
                if (item.Items[i] is MenuItem)
                {
                    MenuItem mi = (MenuItem)item.Items[i];
                    MenuRules mr = GetMenuRules(mi);
                    if (null != mr)
                    {
                        if (bOpen)
                        {
                            UpdateMenuState(mi, mr);
                        }
                        // Only Collapsed counts as gone; a Hidden item still takes up space, so it
                        // counts as visible.
                        if (mi.Visibility != Visibility.Collapsed)
                        {
                            ++visCnt;
                        }
                        WalkSubMenus_OnOpenOrClose(mi, bOpen);
                    }
                }
                else
                {
                    if (bOpen && item.Items[i] is Separator)
                    {
                        if (0 == visCnt)
                        {
                            ((Separator)item.Items[i]).Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            ((Separator)item.Items[i]).Visibility = Visibility.Visible;
                            visCnt = 0;
                        }
                    }
                }
            }

            if (bOpen)
            {
                // Walks back from the end, collapsing separators until the last non-collapsed
                // MenuItem, so the menu never ends on a separator; other item types are passed
                // over.
                for (int i = itemCount - 1; i >= 0; --i)
                {
                    //Separators are not MenuItems, need to check first or else we step on the logic for MenuItems which we need to do
                    if (item.Items[i] is Separator)
                    {
                        ((Separator)item.Items[i]).Visibility = Visibility.Collapsed;
                    }
                    else if (item.Items[i] is MenuItem)
                    {
                        if (((MenuItem)item.Items[i]).Visibility != Visibility.Collapsed)
                        {
                            break;
                        }
                    }
                }
            }
        }

        void LocalizeAllMenusAndTitle()
        {
            // DO NOT SELECT LOCALIZABLE but update to the decided localized version.
            // If you accidentally select localizable, it will just double LocalizeAllMenusAndTitle
            this.Title = ResourceHelper.GetString("AppTitleSmall", true);
            LocalizeTooltips();
            // We want all regular menus to precede InterventionMenu in the index of WordsCustomingAndCorrectionMenu,
            //  but RegisterVoiceCommands has to traverse visible items. So, we do a separate loop for InterventionMenu
            //  to place its entries after all regular menu's entries. No voice command ID values have to be
            //  known outside this class, so this change is only to sequence the items in WordsCustomizingAndCorrectionMenu.
            for (int i = 0; i < mTopMenus.Count; ++i)
            {
                // Each top menu is registered as its own command set, named after the menu.
                LocalizeMenuAndRegisterVoiceCommands(mTopMenus[i]);
            }
            View.InterventionWnd.RegisterVoiceCommands(View.InterventionWnd.eWhichView.Small_DragonBar);
        }


        void LocalizeTooltips()
        {
            grdTools.ToolTip = ResourceHelper.GetString("ttTools", true);
            endCap1b.ToolTip = ResourceHelper.GetString("ttCollapse", true);
            bdrSmallGrabber.ToolTip = ResourceHelper.GetString("ttExpand", true);
            endCap1c.ToolTip = ResourceHelper.GetString("ttDrag", true);
            rctSmallGrabber.ToolTip = ResourceHelper.GetString("ttDrag", true);
            grdSettings.ToolTip = ResourceHelper.GetString("ttSettings", true);
            appbar_close.ToolTip = ResourceHelper.GetString("ttMinimize", true);
            grdQuestionMark.ToolTip = ResourceHelper.GetString("ttHelp", true);
            elFTCOff1.ToolTip = ResourceHelper.GetString("ttFTCOff", true);
            elFTCOff2.ToolTip = ResourceHelper.GetString("ttFTCOff", true);
            elFTCOn1.ToolTip = ResourceHelper.GetString("ttFTCOn", true);
            elFTCOn2.ToolTip = ResourceHelper.GetString("ttFTCOn", true);

            MicIconName.ToolTip = ResourceHelper.GetString("ttMicDefault", true);
            // The three mic tooltips go into fields, not onto a control, and their text depends on
            // whether the dictation source is Smart.
            if (_vm.mSdk.DictationSource == Interop.DNSSDK.DgnDictationSourceConstants.kDgnDictationSource_Smart)
            {
                _ttMicOff = ResourceHelper.GetString("ttSmartMicOff", true);
                _ttMicOn = ResourceHelper.GetString("ttSmartMicOn", true);
                _ttMicSleep = ResourceHelper.GetString("ttSmartMicSleep", true);
            }
            else
            {
                _ttMicOff = ResourceHelper.GetString("ttMicOff", true);
                _ttMicOn = ResourceHelper.GetString("ttMicOn", true);
                _ttMicSleep = ResourceHelper.GetString("ttMicSleep", true);
            }

            _ttMicDisabled = ResourceHelper.GetString("ttMicDisabled", true);
            _ttMicDisabledNMSLogOff = ResourceHelper.GetString("ttMicDisabledNMSLogOff", true);
        }

        /// <summary>
        /// Collects the whole menu tree into one list and registers it in a single SDK call under
        /// the app name and this menu's Name.
        /// </summary>
        void LocalizeMenuAndRegisterVoiceCommands(MenuItem topLevelMenu)
        {
            List<DNSSDKConnection.VoiceCommandInfo> vciList = new List<DNSSDKConnection.VoiceCommandInfo>();
            WalkMenus_LocalizeAndBuildVoiceCommandList(topLevelMenu, ref vciList);
            _vm.mSdk.RegisterVoiceCommands(VC_AppName, topLevelMenu.Name, VCI_ClickString, vciList, true);
        }


        /// <summary>
        /// Strips ellipses and underscores and turns hyphens into spaces: "_Re-open..." becomes "Re
        /// open". The "…" character is removed before the three-dot form. A null argument throws.
        /// </summary>
        public static string SanitizeVoiceCommand(string sVoiceCommand)
        {
            string sanitizedString = sVoiceCommand.Replace("…", ""); // remove …
            sanitizedString = sanitizedString.Replace("...", ""); // remove ...
            sanitizedString = sanitizedString.Replace("_", ""); // remove _
            sanitizedString = sanitizedString.Replace("-", " "); // replace - with space
            return sanitizedString;
        }


        /// <summary>
        /// Each visited item must have rules, because mr is dereferenced without a check. The
        /// header is set before the visibility test, but a hidden item returns before the loop, so
        /// its whole subtree gets neither headers nor commands.
        /// </summary>
        void WalkMenus_LocalizeAndBuildVoiceCommandList(MenuItem item, ref List<DNSSDKConnection.VoiceCommandInfo> vciList)
        {
            MenuRules mr = GetMenuRules(item);
            String stringName = ResourceHelper.GetString(item.Name, true);
            item.Header = stringName;
            if (!mr.allowVisible(mStateFlags, this))
            {
                return; 
            }

            String cmdString = ResourceHelper.GetVoiceCommand(item.Name);
            cmdString = SanitizeVoiceCommand(cmdString);

            if (mr.allowVisible(mStateFlags, this))
            {
                bool enabled = false;
                // Every command starts disabled. The ID is the rules' ID, which
                // AddVoiceCommandTarget sets to an index in the target list.
                vciList.Add(new DNSSDKConnection.VoiceCommandInfo { ID = mr.ID, CommandString = cmdString, Enabled = enabled });
            }
            for (int i = 0; i < item.Items.Count; ++i)
            {
                if (item.Items[i] is MenuItem)
                {
                    WalkMenus_LocalizeAndBuildVoiceCommandList((MenuItem)item.Items[i], ref vciList);
                }
            }
        }


        /// <summary>
        /// Tooltips go off before the children are refreshed, and the SDK voice menu is activated
        /// only after the item states are current.
        /// </summary>
        private void MenuItem_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            DisableMenuToolTips();
            MenuItem item = (MenuItem)sender;
            WalkSubMenus_OnOpenOrClose(item, true);
            _vm.mSdk.ActivateVoiceMenu(item.Name,true);
        }

        /// <summary>
        /// Runs in reverse order to opening, turning tooltips back on last; EnableMenuToolTips
        /// still respects suppression.
        /// </summary>
        private void MenuItem_SubmenuClosed(object sender, RoutedEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            WalkSubMenus_OnOpenOrClose(item, false);
            _vm.mSdk.ActivateVoiceMenu(item.Name, false);
            EnableMenuToolTips();
        }

        /// <summary>
        /// The empty Invoke at Render priority blocks until the dispatcher has worked through
        /// queued work at that priority or higher. Then the calling thread sleeps for lingerMS; 0
        /// skips the sleep.
        /// </summary>
        private void Refresh(UIElement el, int lingerMS = 500)
        {
            // get rid of whatever is being handled by GUI thread (should get menu closing refresh in particular)
            el.Dispatcher.Invoke(DispatcherPriority.Render, new Action(delegate { }));
            if (0 != lingerMS)
            {
                Thread.Sleep(lingerMS);
            }
        }



        /// <summary>
        /// Suppression stops EnableMenuToolTips from turning tooltips back on until
        /// UnsupressMenuToolTips clears the flag.
        /// </summary>
        private void DisableAndSuppressMenuToolTips()
        {
            DisableMenuToolTips();
            mMenuToolTipsAreSuppressed = true;
        }

        /// <summary>
        /// The helper is called only on a real change from enabled to disabled; the flag ends false
        /// either way.
        /// </summary>
        private void DisableMenuToolTips()
        {
            if (mMenuToolTipsAreEnabled)
            {
                MenuHelper.EnableMenuToolTips(mTopMenus, false);
            }
            mMenuToolTipsAreEnabled = false;
        }

        private void EnableMenuToolTips()
        {
            if (false == mMenuToolTipsAreEnabled && false == mMenuToolTipsAreSuppressed)
            {
                MenuHelper.EnableMenuToolTips(mTopMenus, true);
                mMenuToolTipsAreEnabled = true;
            }
        }

        private void UnsupressMenuToolTips()
        {
            mMenuToolTipsAreSuppressed = false;
        }

        /// <summary>
        /// Left and Right move between top menus. Suppression covers the switch, so submenu close
        /// events fired during the cycle cannot turn tooltips back on. When the key was handled,
        /// tooltips stay off.
        /// </summary>
        private void MenuItem_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Right || e.Key == Key.Left)
            {
                DisableAndSuppressMenuToolTips();
                e.Handled = MenuHelper.CycleOpenMenus(mTopMenus, (MenuItem)sender, e.Key);
                UnsupressMenuToolTips();
                if (false == e.Handled)
                {
                    EnableMenuToolTips();
                }
            }
        }

        /// <summary>
        /// Acts only while some menu is open and the pointer is over a different top menu whose
        /// submenu is closed. That menu then opens in place of the current one, without tooltips
        /// flashing.
        /// </summary>
        private void SmallDragonBar_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            MenuItem openMenu = MenuHelper.GetOpenMenu(mTopMenus);
            if (null == openMenu)
            {
                return;
            }
            MenuItem mouseMenu = MenuHelper.GetMenuUnderMouse(mTopMenus);
            if (null != mouseMenu && false == mouseMenu.IsSubmenuOpen)
            {
                DisableAndSuppressMenuToolTips();
                openMenu.IsSubmenuOpen = false;
                MenuHelper.OpenMenuItem(mouseMenu);
                UnsupressMenuToolTips();
                e.Handled = true;
            }
        }


        // If the user touches the outer grid (before its auto-turned off) just make the button larger
        void OuterGridTouchDown(object sender, RoutedEventArgs e)
        {
            // A touch on the shrunk bar expands it and schedules auto-sizing after five times the
            // normal shrink delay.
            if (_vm.IsNubby)
            {
                SetNubby(false);
                _expandedDragonbarDueToTouch = true;
                AutoSizeLater(true, _shrinkDelayMS * 5); // give more time to notice
            }
        }

        /// <summary>
        /// Marks the touch handled, so handlers later on the route see it as already consumed.
        /// </summary>
        void OnMicTouchDown(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// A touch on a menu whose submenu is already open is swallowed; a closed menu lets the
        /// touch through.
        /// </summary>
        void OnMenuPreviewTouchDown(object sender, RoutedEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            if (item.IsSubmenuOpen)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// No drag starts while GotItVisFlag is set, and the drag helper ignores vertical movement,
        /// so the bar moves only sideways.
        /// </summary>
        void OnStartDrag(object sender, MouseButtonEventArgs e)
        {
            if (GotItVisFlag)
            {
                return;
            }
            _dragHelper.IgnoreY = true;
            _dragHelper.Start(sender, e);
            _doingDrag = true;
        }

        /// <summary>
        /// Which previous window or dialog is restored depends on _wingsAreIn; _doingDrag is
        /// cleared in both cases.
        /// </summary>
        public  void EndDrag()
        {
            if (this._wingsAreIn)
            {
                _vm.restorePreviousWindowHwnd();
            }
            else
            {
                _vm.RestoreForegroundDialog();
            }
            _doingDrag = false;
        }

        void OnShrink1(object sender, MouseButtonEventArgs e)
        {
            ToggleShrink();
        }

        void OnShrink2(object sender, MouseButtonEventArgs e)
        {
            // don't do anything: clicking the shape doesn't collapse,
            // it just continues to drag
        }

        void OnShowMessage(object sender, MouseButtonEventArgs e)
        {
            _vm.countShowLastMessageBtnClicks();
            this.FlashMessage();
        }

        #region Utility functions
        /// <summary>
        /// True when every mustBeSet bit is set and every mustBeClear bit not also in mustBeSet is
        /// clear. With flags 0b0110, set 0b0010 and clear 0b0100, the masked value 0b0110 is not
        /// 0b0010, so the result is false; flags 0b0010 give true. With the default clear mask of
        /// 0, only the set bits are checked.
        /// </summary>
        public static bool testBits(uint stateFlags, Interop.DNSSDK.DgnDragonBarEnableConstants mustBeSet, Interop.DNSSDK.DgnDragonBarEnableConstants mustBeClear = 0)
        {
            if ((stateFlags & (uint)(mustBeSet | mustBeClear)) == (uint)mustBeSet)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Wraps one feature ID in an array for VerifyFeatureSet.
        /// </summary>
        public static bool testFeature(SharedEnums.DgnFeature featureID, SmallDragonBarModel mvm)
        {
            int[] toCheck = new int[] { (int)featureID };
            return mvm.VerifyFeatureSet(toCheck);
        }

        /// <summary>
        /// Puts the feature ID and the NOT test flag into one int, for use as an entry in a feature
        /// array.
        /// </summary>
        static private int FF_NOT(SharedEnums.DgnFeature featureID)
        {
            return (int)featureID | (int)SDKWrapper.DNSSDKConnection.FeatureTestORNot_flags.FEATURE_TEST_NOT;
        }

        /// <summary>
        /// Puts the feature ID and the OR test flag into one int, in the same way.
        /// </summary>
        static private int FF_OR(SharedEnums.DgnFeature featureID)
        {
            return (int)featureID | (int)SDKWrapper.DNSSDKConnection.FeatureTestORNot_flags.FEATURE_TEST_OR;
        }

        /// <summary>
        /// Returns false only when online activation functions are licensed, the PossiblyGood
        /// status bit is set and the DefinitelyBad bit is clear; every other combination returns
        /// true. The model is taken from the DataContext with "as", so it is null if the
        /// DataContext is another type.
        /// </summary>
        static private bool isStandaloneOrNMSLoggedIn(uint stateFlags, SmallDragonBar mv)
        {
            SmallDragonBarModel vm = mv.DataContext as SmallDragonBarModel;
            int[] features = new int[] {(int)SharedEnums.DgnFeature.FEATURE_STANDARD_ONLINE_ACTIVATION_FUNCTIONS};
            if (vm.VerifyFeatureSet(features) &&
                (SmallDragonBar.testBits(stateFlags, Interop.DNSSDK.DgnDragonBarEnableConstants.kDgnDragonBarEnable_PossiblyGood_StandaloneActivationStatus)) &&
                (false == SmallDragonBar.testBits(stateFlags, Interop.DNSSDK.DgnDragonBarEnableConstants.kDgnDragonBarEnable_DefinitelyBad_StandaloneActivationStatus)))
            {
                return false;
            }
            return true;
        }

        #endregion


        #region Dependency Properties (with settor callback notification)


        public double SlideHelper
        {
            get { return (double)GetValue(SlideHelperProperty); }
            set { SetValue(SlideHelperProperty, value); }
        }

        /// <summary>
        /// Uses the static Instance rather than d: applies the animated value to both scale axes,
        /// then pulls the window back on screen if the new size pushed it off.
        /// </summary>
        private static void OnSlideHelperChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Instance.xx.ScaleX = (double)(e.NewValue);
            Instance.xx.ScaleY = (double)(e.NewValue);
            Instance.AssureOnScreen();
        }


        public double GoToTopHelper
        {
            get { return (double)GetValue(GoToTopHelperProperty); }
            set { SetValue(GoToTopHelperProperty, value); }
        }

        /// <summary>
        /// Copies each animated value onto the Top of the window held in Instance.
        /// </summary>
        private static void OnGoToTopHelperChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Instance.Top = (double)e.NewValue;
        }


        public double GoLeftRightHelper
        {
            get { return (double)GetValue(GoLeftRightHelperProperty); }
            set { SetValue(GoLeftRightHelperProperty, value); }
        }

        /// <summary>
        /// Copies each animated value onto the Left of the window held in Instance.
        /// </summary>
        private static void OnGoLeftRightHelperChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
           Instance.Left = (double)e.NewValue;
        }

        #endregion // Dependency Properties


        #region Mic Menu routines

        /// <summary>
        /// Every mode item passes its constant through here to the model, taken from the
        /// DataContext.
        /// </summary>
        private void RecognitionModeChanged(Interop.DNSSDK.DgnRecognitionModeConstants newMode)
        {
            SmallDragonBarModel vm = this.DataContext as SmallDragonBarModel;
            vm.OnRecognitionModeChangedByOurUser(newMode);
        }
        /// <summary>
        /// Each mode item's click maps to exactly one recognition mode constant.
        /// </summary>
        private void cbiNormal_Click(object sender, RoutedEventArgs e)
        {
            RecognitionModeChanged(Interop.DNSSDK.DgnRecognitionModeConstants.kDgnNormalRecognitionMode);
        }

        private void cbiDictation_Click(object sender, RoutedEventArgs e)
        {
            RecognitionModeChanged(Interop.DNSSDK.DgnRecognitionModeConstants.kDgnDictationMode);
        }

        private void cbiCommands_Click(object sender, RoutedEventArgs e)
        {
            RecognitionModeChanged(Interop.DNSSDK.DgnRecognitionModeConstants.kDgnCommandsMode);
        }

        private void cbiNumbers_Click(object sender, RoutedEventArgs e)
        {
            RecognitionModeChanged(Interop.DNSSDK.DgnRecognitionModeConstants.kDgnNumbersMode);
        }

        private void cbiSpell_Click(object sender, RoutedEventArgs e)
        {
            RecognitionModeChanged(Interop.DNSSDK.DgnRecognitionModeConstants.kDgnSpellingMode);
        }



        #endregion
    }
}
