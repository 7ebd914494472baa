/*
 * Holds the rule objects that decide, for each toolbar menu entry, whether it is visible and
 * whether it is enabled, plus voice-command targets that turn a recognised command ID into a
 * button click or a combo-box action. Rules check state flags against bit masks through testBits
 * and check required SDK features through the model in the window's DataContext. Subclasses add
 * conditions chained onto the base check. Voice targets compare the incoming ID with their own,
 * and the combo-box target also tells the SDK when its voice menu is active.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Interop.DNSSDK;
using SDKWrapper;

namespace dragonbar
{
  public partial class SmallDragonBar : Window
  {
    public enum LocationAdjustmentType
    {
      Default = 0,
      CenterPoint = 1,
      FullRect = 2,
      NubbieRect = 3,
    };

    private enum DoLaterTickets
    {
      DummyTicket = 0,
      MessageFadeoutTicket = 1,
      AutoSizeTicket = 2,
      CloseSpeechOptionTicket = 3,
      GotItBalloonTicket = 4,
      /// <summary>
      /// Count is 5, one past the last ticket value.
      /// </summary>
      Count = 5,
    };

    public class MenuRules
    {
      private Visibility mNotVisibleValue = Visibility.Collapsed;
      public Visibility NotVisibleValue { get { return mNotVisibleValue; } set { mNotVisibleValue = value; } }

      /// <summary>
      /// ID starts at -1 and both masks at 0 until an object initializer sets them.
      /// </summary>
      public MenuRules() { ID = -1; RequireSetBits = 0; RequireClearBits = 0; }
      public DgnDragonBarEnableConstants RequireSetBits { get; set; }
      public DgnDragonBarEnableConstants RequireClearBits { get; set; }
      public int ID { get; set; }

      // if all of the flags listed are not 'supported' , then hide the combobox
      public int[] RequireFeatures { get; set; }

      public virtual bool allowVisible(uint stateFlags, SmallDragonBar mv)
      {
        // A null RequireFeatures makes the entry visible without consulting the model; otherwise
        // the whole array goes to the model's VerifyFeatureSet.
        if (RequireFeatures == null)
          return true;
        else
        {
          SmallDragonBarModel model = mv.DataContext as SmallDragonBarModel;
          return model.VerifyFeatureSet(RequireFeatures);
        }
      }

      public virtual bool allowEnable(uint stateFlags, SmallDragonBar mv) 
      {
        // Enablement depends only on stateFlags checked against the two masks; the window argument
        // is not used here.
        return SmallDragonBar.testBits(stateFlags, RequireSetBits, RequireClearBits);
      }

      public virtual System.Windows.Visibility ConvertBoolToVisibility(bool bVisible)
      {
        return bVisible ? Visibility.Visible : Visibility.Collapsed;
      }
    }

    // the delegate version of menu rules
    public class MenuRulesEx : MenuRules
    {
      public delegate bool DelegateEnableLogicProc(uint stateFlags, SmallDragonBar mv);
      public delegate bool DelegateVisibleLogicProc(uint stateFlags, SmallDragonBar mv);

      public DelegateEnableLogicProc DelegateEnableLogic = null;
      public DelegateVisibleLogicProc DelegateVisibleLogic = null;

      public override bool allowEnable(uint stateFlags, SmallDragonBar mv)
      {
        // The inherited mask check runs first, and the delegate is called only when it passes.
        // With no delegate assigned, the entry is never enabled.
        if (base.allowEnable(stateFlags, mv) == false)
          return false;

        return (this.DelegateEnableLogic != null) ? this.DelegateEnableLogic(stateFlags, mv) : false;
      }

      public override bool allowVisible(uint stateFlags, SmallDragonBar mv)
      {
        // Visibility is chained the same way: the required-features check runs first, then the
        // delegate. A null delegate means the entry is never visible.
        if (base.allowVisible(stateFlags, mv) == false)
          return false;

        return (this.DelegateVisibleLogic != null) ? this.DelegateVisibleLogic(stateFlags, mv) : false;
      }
    }

    // -------------------------------
    // MenuRules instances
    // -------------------------------

    public class MenuRules_TopLevel : MenuRules
    {
      public override bool allowEnable(uint stateFlags, SmallDragonBar mv)
      {
        // && short-circuits, so when WingsAreOut is false the mask test is skipped and the entry
        // is disabled whatever the flags.
        return mv.WingsAreOut && base.allowEnable(stateFlags, mv);
      }
    }

    public class MenuRules_WithVisibilityFlags : MenuRules
    {
      public DgnDragonBarEnableConstants VisibilitySetBits { get; set; }
      public DgnDragonBarEnableConstants VisibilityClearBits { get; set; }
      public override bool allowVisible(uint stateFlags, SmallDragonBar mv)
      {
        // The entry is visible only when both the visibility masks and the inherited
        // required-features check pass. Enablement still uses RequireSetBits and RequireClearBits.
        return (SmallDragonBar.testBits(stateFlags, VisibilitySetBits, VisibilityClearBits) && base.allowVisible(stateFlags, mv)) ? true : false;
      }
    }

    public class MenuRulesEx_WithVisibilityFlags : MenuRulesEx
    {
      public DgnDragonBarEnableConstants VisibilitySetBits { get; set; }
      public DgnDragonBarEnableConstants VisibilityClearBits { get; set; }
      public override bool allowVisible(uint stateFlags, SmallDragonBar mv)
      {
        // Evaluation order is: visibility masks, then required features, then
        // DelegateVisibleLogic.
        return (SmallDragonBar.testBits(stateFlags, VisibilitySetBits, VisibilityClearBits) && base.allowVisible(stateFlags, mv)) ? true : false;
      }
    }

    public class MenuRules_WithLanguageRestriction : MenuRules_WithVisibilityFlags
    {
      public List<string> RestrictedProfileLanguages;
      public List<DgnLanguageConstants> RestrictedAppLanguages;
      public override bool allowVisible(uint stateFlags, SmallDragonBar mv)
      {
        // Both lists are exclusion lists: a match hides the entry at once, and a null list skips
        // that check.
        if (RestrictedAppLanguages != null)
        {
          SmallDragonBarModel model = mv.DataContext as SmallDragonBarModel;
          //  do the same with Application Language
          DgnLanguageConstants appLanguage = model.mSdk.AppLanguage;
          if (RestrictedAppLanguages.FindIndex(lang => (lang == appLanguage)) >= 0)
            return false;
        }

        if (RestrictedProfileLanguages != null)
        {
          // Example: if RestrictedProfileLanguages holds "de-DE" and ResourceHelper.Culture.Name
          // is "de-DE", Find returns the match and the entry is hidden.
          if (RestrictedProfileLanguages.Find(s => (s == ResourceHelper.Culture.Name)) != null)
            return false;
        }

        // With no language match, the visibility masks and the required features still decide.
        return base.allowVisible(stateFlags, mv);
      }
    }

    public class MenuRules_ManageProfile : MenuRules
    {
      public override bool allowEnable(uint stateFlags, SmallDragonBar mv)
      {
        // This replaces the inherited mask check, so RequireSetBits and RequireClearBits are not
        // consulted. If the MANAGE_PROFILE test fails, the entry is disabled. If the feature
        // requirement is not met, it is enabled. If the requirement is met and the
        // recognition-state test passes, it is enabled only when the PROFILE_LOADED test passes;
        // if the recognition-state test fails, it is enabled.
        if (SmallDragonBar.testBits(stateFlags, DgnDragonBarEnableConstants.DGN_DRAGONBAR_MANAGE_PROFILE, 0) == true)
        {
          // sdk must support what we need
          int[] requirements = { 68 };
          SmallDragonBarModel model = mv.DataContext as SmallDragonBarModel;
          if (model.VerifyFeatureSet(requirements) == true)
          {
            if (SmallDragonBar.testBits(stateFlags, DgnDragonBarEnableConstants.DGN_DRAGONBAR_RECOGNITION_STATE, 0))         // in recog state
            {
              if (SmallDragonBar.testBits(stateFlags, DgnDragonBarEnableConstants.DGN_DRAGONBAR_PROFILE_LOADED, 0))
                return true;
              else
                return false;
            }
            else
              return true;
          }
          else
            return true;
        }
        else
          return false;
      }
    }

    public abstract class VCT_Base
    {
      /// <summary>
      /// Each target receives a command ID and acts only when it recognises that ID.
      /// </summary>
      public abstract void DoVoiceCommand(SmallDragonBar mv, int id);
    }

    public class VCT_Button : VCT_Base
    {
      public int ID { get; set; }
      private Button mBtn;
      string mName;       // button name

      public VCT_Button(string sName)
      {
        mName = sName;
      }

      public void AttachButton(Button btn) { mBtn = btn; }
      public void DetachButton() { mBtn = null; }

      public override void DoVoiceCommand(SmallDragonBar mv, int id)
      {
        // Nothing happens until AttachButton supplies a button and ID equals the command. The
        // click is raised as the routed Click event, so handlers on the button's Click event run.
        if (mBtn != null && ID == id)            // don't initiate an event if no button attached
          mBtn.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Button.ClickEvent));
      }
    }

    // combo box voice menu
    private class VCT_ComboBox : VCT_Base
    {
      Dictionary<int, int> mSelectionCmds = new Dictionary<int, int>();
      List<int> mCommandIDs = new List<int>();
      private ComboBox mComboBox;
      /// <summary>
      /// Voice-menu activation stays off unless the constructor is given true; without it, Update,
      /// OnOpen and OnClosed do nothing.
      /// </summary>
      private bool mAllowVoiceCommands;


      public VCT_ComboBox(ComboBox cmb, bool bAllowVoiceCommands = false)
      {
        mComboBox = cmb;
        mAllowVoiceCommands = bAllowVoiceCommands;
      }

      public int ID { get; set; }

      // the update method allow us to decide if telling dragon about this combobox
      public void Update(SmallDragonBar mv)
      {
        if (mAllowVoiceCommands)
        {
          // The SDK is given the combo box's Name and whether its drop-down is currently open.
          mv._vm.mSdk.ActivateVoiceMenu(mComboBox.Name, mComboBox.IsDropDownOpen);
        }
      }

      public override void DoVoiceCommand(SmallDragonBar mv, int id)
      {
        // if this is the combobox's ID, then drop down
        if (this.ID == id)
        {
          // dropdown the combobox
          if (mComboBox.IsEnabled)
            mComboBox.IsDropDownOpen = true;
        }
        // else if the selection's id, then select the combobox item
        else if (mComboBox.IsDropDownOpen)
        {
          // This branch is reached only while the drop-down is open, so other IDs are ignored when
          // it is closed. An ID with no entry in mSelectionCmds makes the dictionary indexer throw
          // KeyNotFoundException.
          int selection = mSelectionCmds[id];
          mComboBox.SelectedIndex = selection;
          mv.Refresh(mComboBox, 500);
          mComboBox.IsDropDownOpen = false;
        }
      }

      public void OnOpen(SmallDragonBar mv)
      {
        if (mAllowVoiceCommands)
        {
          // OnOpen and OnClosed pass true and false explicitly instead of reading IsDropDownOpen.
          mv._vm.mSdk.ActivateVoiceMenu(mComboBox.Name, true);
        }
      }

      public void OnClosed(SmallDragonBar mv)
      {
        if (mAllowVoiceCommands)
        {
          mv._vm.mSdk.ActivateVoiceMenu(mComboBox.Name, false);
        }
      }
    }     // end VCT_ComboBox
  }

}
