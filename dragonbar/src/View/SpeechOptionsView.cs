/*
 * Fills a small help window with example spoken commands for one help topic and one target
 * application, then hands the foreground back to that application. SetContextHelp reads a combined
 * ID and a window handle from a property bag. UpdateSpeechOptionContent maps the ID to a header,
 * an optional subheader and up to five list entries. The stored handle lets ThrowFocus return the
 * foreground after a drag or a close. Greyed entries share one brush built in the constructor, and
 * the designer size is captured when XAML initialisation ends.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

using SDKWrapper;
using Interop.DNSSDK;

using DragonbarUtils;

namespace dragonbar.View
{
  public partial class SpeechOptionsView : Window
  {
    // speech options category
    private const int SPEECH_OPTIONS_TOPLEVEL = 1000;
    /// <summary>
    /// Topic IDs are multiples of 1000, so an application subcategory (1–9) can be added without
    /// collisions. For example, navigation 3000 plus the Outlook subcategory 6 gives 3006, which is
    /// handled in UpdateSpeechOptionContent.
    /// </summary>
    private const int SPPECH_OPTIONS_SHOW_CORRECTION_COMMANDS = 2000;
    private const int SPEECH_OPTIONS_SHOW_NAVIGATION_COMMANDS = 3000;
    private const int SPEECH_OPTIONS_SHOW_FORMATTING_COMMANDS = 4000;
    private const int SPEECH_OPTIONS_SHOW_PUNCTUATION_COMMANDS = 5000;
    private const int SPEECH_OPTIONS_SHOW_MYCOMMANDS = 6000;

    // speech options subcategory
    private const int SPEECH_OPTIONS_MSWORD = 1;
    /// <summary>
    /// Subcategories are added to a topic ID, and the switch also accepts a bare topic ID
    /// (subcategory 0). Several cases below use the summed literal, such as 2001 for correction
    /// 2000 plus MSWORD 1.
    /// </summary>
    private const int SPEECH_OPTIONS_DESKTOP = 2;
    private const int SPEECH_OPTIONS_WEBBROWSER = 3;
    private const int SPEECH_OPTIONS_NON_FTC = 4;
    private const int SPEECH_OPTIONS_FTC = 5;
    private const int SPEECH_OPTIONS_OUTLOOK = 6;
    private const int SPEECH_OPTIONS_WORDPERFECT = 7;
    private const int SPEECH_OPTIONS_EXCEL = 8;
    private const int SPEECH_OPTIONS_DRAGONPAD = 9;

    // external app which host SpeechOptionsWindow
    private IntPtr _hwndSpeechOptionTarget = IntPtr.Zero;

    // Gray Brush Object
    private SolidColorBrush _LightGreyBrush;
    
    // initialize
    public SpeechOptionsView()
    {
      // subscribe to the initialized event
      this.Initialized += this.SpeechOptionsView_Initialized;

      // parse the xaml
      InitializeComponent();

      // grey brush
      _LightGreyBrush = new SolidColorBrush();
      // Every greyed list item uses this one brush; CustomizeOneItem assigns it and never creates
      // a new brush per item.
      _LightGreyBrush.Color = Colors.LightGray;
    }

    // Designer Properties
    private double defaultWidth = 0;
    /// <summary>
    /// Both sizes stay 0 until the Initialized handler copies the XAML-declared Width and Height.
    /// defaultWidth is later passed to the SO_Width lookup in SetContextHelp.
    /// </summary>
    private double defaultHeight = 0;
    /// <summary>
    /// WPF raises Initialized when the XAML load inside InitializeComponent ends initialisation.
    /// That is why the constructor subscribes before calling InitializeComponent; subscribing
    /// afterwards would miss the event and leave both sizes at 0.
    /// </summary>
    void SpeechOptionsView_Initialized(Object sender, EventArgs e)
    {
      this.defaultWidth = this.Width;
      this.defaultHeight = this.Height;
    }

    // move window interactively
    private void Window_MouseDown(object sender, MouseButtonEventArgs e)
    {
      // DragMove needs the left button to be held down, so other buttons are ignored.
      if (e.ChangedButton == MouseButton.Left)
      {
        DragMove();
        // DragMove returns only after the button is released, so the target application gets the
        // foreground back once the drag ends. Without this, the click that started the drag would
        // leave this window active.
        this.ThrowFocus();
      }
    }

    // gray one grid item if disabled
    private ListViewItem CustomizeOneItem(String itemStr, SolidColorBrush foregroundColor)
    {
      // A plain string added to CmdList takes the list's default foreground. Wrapping it in a
      // ListViewItem lets one entry be shown greyed while it stays in the list.
      ListViewItem oneItem = new ListViewItem();
      oneItem.Content = itemStr;
      oneItem.Foreground = foregroundColor;
      return oneItem;
    }

    // update content based on new speechOptionID
    public void UpdateSpeechOptionContent(int speechOptionsID)
    {
      // Clearing first means an ID that matches no case leaves the list empty, while Header and
      // SubHeader keep what the previous call set. After the switch, SubHeader is collapsed when
      // its Content is the string.Empty instance assigned by a case, and shown otherwise.
      this.CmdList.Items.Clear();
      // The ID is topic plus subcategory. For example, 3000 + WEBBROWSER (3) = 3003 selects the
      // navigation list it shares with 3006, while 3000 + EXCEL (8) = 3008 gets the
      // cell-and-column list.
      switch (speechOptionsID)
      {
        // -------------------------------------------
        // SPEECH OPTIONS - what can I say topic
        // -------------------------------------------
        case SPEECH_OPTIONS_TOPLEVEL:
        // Every top-level ID except desktop and NON_FTC shows the same five topic prompts with no
        // subheader.
        case SPEECH_OPTIONS_TOPLEVEL + SPEECH_OPTIONS_MSWORD:
        case SPEECH_OPTIONS_TOPLEVEL + SPEECH_OPTIONS_WEBBROWSER:
        case SPEECH_OPTIONS_TOPLEVEL + SPEECH_OPTIONS_OUTLOOK:
        case SPEECH_OPTIONS_TOPLEVEL + SPEECH_OPTIONS_WORDPERFECT:
        case SPEECH_OPTIONS_TOPLEVEL + SPEECH_OPTIONS_EXCEL:
        case SPEECH_OPTIONS_TOPLEVEL + SPEECH_OPTIONS_DRAGONPAD:
        case SPEECH_OPTIONS_TOPLEVEL + SPEECH_OPTIONS_FTC:
          Header.Content = ResourceHelper.GetString("SO_Title");
          SubHeader.Content = string.Empty;
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrShowNavigation_1"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrShowCorrection_1"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrShowFormatting_1"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrShowPunctuation_1"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrShowHelp_1"));
          break;

        // Shows the same five prompts as the general top level, with the NON_FTC subtitle above
        // them.
        case SPEECH_OPTIONS_TOPLEVEL + SPEECH_OPTIONS_NON_FTC:
          Header.Content = ResourceHelper.GetString("SO_Title");
          SubHeader.Content = ResourceHelper.GetString("SO_Subtitle_NON_FTC");
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrShowNavigation_1"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrShowCorrection_1"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrShowFormatting_1"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrShowPunctuation_1"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrShowHelp_1"));
          break;

        case SPEECH_OPTIONS_TOPLEVEL + SPEECH_OPTIONS_DESKTOP:
          Header.Content = ResourceHelper.GetString("SO_Title");
          SubHeader.Content = string.Empty;
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrShowNavigation_1"));
          // On the desktop target, the correction, formatting and punctuation prompts stay listed
          // but greyed. The desktop cases of those topics (2002, 4002, 5002) show only an
          // explanatory subheader and no commands.
          this.CmdList.Items.Add(this.CustomizeOneItem(ResourceHelper.GetString("SO_cmdStrShowCorrection_1"), this._LightGreyBrush));
          this.CmdList.Items.Add(this.CustomizeOneItem(ResourceHelper.GetString("SO_cmdStrShowFormatting_1"), this._LightGreyBrush));
          this.CmdList.Items.Add(this.CustomizeOneItem(ResourceHelper.GetString("SO_cmdStrShowPunctuation_1"), this._LightGreyBrush));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrShowHelp_1"));
          break;

        // -------------------------------------------
        // CORRECTION
        // -------------------------------------------
        case SPPECH_OPTIONS_SHOW_CORRECTION_COMMANDS:
        // The bare correction topic 2000 shares the shorter list and the subtitle with NON_FTC.
        case SPPECH_OPTIONS_SHOW_CORRECTION_COMMANDS + SPEECH_OPTIONS_NON_FTC:
          Header.Content = ResourceHelper.GetString("SO_TitleCorrection");
          SubHeader.Content = ResourceHelper.GetString("SO_Subtitle_NON_FTC");
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrUndoThat"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrDeleteLine"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrBackspace"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrSelectPrevious"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrShowDictationBox"));
          break;

        // 2001 is 2000 + MSWORD. These application targets get the spell, select and delete
        // examples.
        case 2001:  //Word
        case SPPECH_OPTIONS_SHOW_CORRECTION_COMMANDS + SPEECH_OPTIONS_WEBBROWSER:
        case SPPECH_OPTIONS_SHOW_CORRECTION_COMMANDS + SPEECH_OPTIONS_FTC:
        case SPPECH_OPTIONS_SHOW_CORRECTION_COMMANDS + SPEECH_OPTIONS_WORDPERFECT:
        case SPPECH_OPTIONS_SHOW_CORRECTION_COMMANDS + SPEECH_OPTIONS_OUTLOOK:
        case SPPECH_OPTIONS_SHOW_CORRECTION_COMMANDS + SPEECH_OPTIONS_EXCEL:
        case SPPECH_OPTIONS_SHOW_CORRECTION_COMMANDS + SPEECH_OPTIONS_DRAGONPAD:
          Header.Content = ResourceHelper.GetString("SO_TitleCorrection");
          SubHeader.Content = string.Empty;
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrSpellXYZ"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrSelectText"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrUndoThat"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrDeleteXYZ"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrBackspace"));
          break;

        // Desktop correction adds no entries, so the list stays empty after the Clear above and
        // the subheader carries the message.
        case SPPECH_OPTIONS_SHOW_CORRECTION_COMMANDS + SPEECH_OPTIONS_DESKTOP:
          Header.Content = ResourceHelper.GetString("SO_TitleCorrection");
          SubHeader.Content = ResourceHelper.GetString("SO_cmdStrCorrectNA");
          break;

        // -------------------------------------------
        // NAVIGATION
        // -------------------------------------------
        case SPEECH_OPTIONS_SHOW_NAVIGATION_COMMANDS + SPEECH_OPTIONS_DESKTOP:
          // The desktop navigation list covers starting programs and switching windows rather than
          // moving around in text.
          Header.Content = ResourceHelper.GetString("SO_TitleNavigation");
          SubHeader.Content = string.Empty;
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrStartApp"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrStartProgram"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrOpenTaskMgr"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrSwitchDragonbar"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrSearchComputer"));
          break;

        // 3000 is the bare navigation topic; it is grouped with NON_FTC and shows that subtitle.
        case 3000:
        case SPEECH_OPTIONS_SHOW_NAVIGATION_COMMANDS + SPEECH_OPTIONS_NON_FTC:
          Header.Content = ResourceHelper.GetString("SO_TitleNavigation");
          SubHeader.Content = ResourceHelper.GetString("SO_Subtitle_NON_FTC");
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrPressTab"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrGoUp"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrGoRightNWords"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrPageUp"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrPressControlEnd"));
          break;

        // 3001 is navigation + MSWORD and 3007 is navigation + WORDPERFECT; with DRAGONPAD and FTC
        // they share one five-item list.
        case 3001:
        case SPEECH_OPTIONS_SHOW_NAVIGATION_COMMANDS + SPEECH_OPTIONS_DRAGONPAD:
        case 3007:
        case SPEECH_OPTIONS_SHOW_NAVIGATION_COMMANDS + SPEECH_OPTIONS_FTC:
          Header.Content = ResourceHelper.GetString("SO_TitleNavigation");
          SubHeader.Content = string.Empty;
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrGotoEndofLine"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrgoback"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrGoUp"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrPressTab"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrInsertBefore"));
          break;

        // 3003 (navigation + WEBBROWSER) and 3006 (navigation + OUTLOOK) list the same five
        // commands as the previous group, in a different order.
        case 3003:
        case 3006:
          Header.Content = ResourceHelper.GetString("SO_TitleNavigation");
          SubHeader.Content = string.Empty;
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrPressTab"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrGotoEndofLine"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrGoUp"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrgoback"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrInsertBefore"));
          break;

        // 3008 is navigation + EXCEL, so its examples refer to cells and columns.
        case 3008:
          Header.Content = ResourceHelper.GetString("SO_TitleNavigation");
          SubHeader.Content = string.Empty;
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrGoToCell"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrGoUp"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrGoToColumn"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrPageUp"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrInsertBefore"));
          break;

        // -------------------------------------------
        // FORMATTING
        // -------------------------------------------
        case 4002:
          // 4002 is formatting + DESKTOP: it shows the title and an explanatory subheader with an
          // empty list.
          Header.Content = ResourceHelper.GetString("SO_TitleFormatting");
          SubHeader.Content = ResourceHelper.GetString("SO_cmdStrFormatNA");
          break;

        // 4000 is the bare formatting topic, grouped with NON_FTC and its subtitle.
        case 4000:
        case SPEECH_OPTIONS_SHOW_FORMATTING_COMMANDS + SPEECH_OPTIONS_NON_FTC:
          Header.Content = ResourceHelper.GetString("SO_TitleFormatting");
          SubHeader.Content = ResourceHelper.GetString("SO_Subtitle_NON_FTC");
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrSpacebar"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrCap"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrAllCap"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrTabNTimes"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrShowDictationBox"));
          break;

        // 4001 is formatting + MSWORD.
        case 4001:
        case SPEECH_OPTIONS_SHOW_FORMATTING_COMMANDS + SPEECH_OPTIONS_DRAGONPAD:
        case SPEECH_OPTIONS_SHOW_FORMATTING_COMMANDS + SPEECH_OPTIONS_OUTLOOK:
        case SPEECH_OPTIONS_SHOW_FORMATTING_COMMANDS + SPEECH_OPTIONS_WORDPERFECT:
        case SPEECH_OPTIONS_SHOW_FORMATTING_COMMANDS + SPEECH_OPTIONS_FTC:
          Header.Content = ResourceHelper.GetString("SO_TitleFormatting");
          SubHeader.Content = string.Empty;
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrBoldText"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrCapitalize"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrAllCapsThat"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrQuoteThat"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrMakeBullet"));
          break;

        // 4003 is formatting + WEBBROWSER; it keeps the first four examples of the previous list
        // but swaps the bullet example for a tab example.
        case 4003:
          Header.Content = ResourceHelper.GetString("SO_TitleFormatting");
          SubHeader.Content = string.Empty;
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrBoldText"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrCapitalize"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrAllCapsThat"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrQuoteThat"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrTab"));
          break;

        // 4008 is formatting + EXCEL.
        case 4008:
          Header.Content = ResourceHelper.GetString("SO_TitleFormatting");
          SubHeader.Content = string.Empty;
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrBoldThatOrColumn"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrCapitalize"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrAllCap"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrFormatThat"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrSwitchToNumbersMode"));
          break;

        // -------------------------------------------
        // PUNCTUATION
        // -------------------------------------------
        case 5002:
          // 5002 is punctuation + DESKTOP, which shows only a subheader.
          Header.Content = ResourceHelper.GetString("SO_TitlePunctuation");
          SubHeader.Content = ResourceHelper.GetString("SO_cmdStrShowPunctuationNA");
          break;

        // Every other punctuation ID, including the bare topic 5000 and NON_FTC, gets the same
        // five examples with no subheader.
        case SPEECH_OPTIONS_SHOW_PUNCTUATION_COMMANDS:
        case SPEECH_OPTIONS_SHOW_PUNCTUATION_COMMANDS + SPEECH_OPTIONS_MSWORD:
        case SPEECH_OPTIONS_SHOW_PUNCTUATION_COMMANDS + SPEECH_OPTIONS_WEBBROWSER:
        case SPEECH_OPTIONS_SHOW_PUNCTUATION_COMMANDS + SPEECH_OPTIONS_NON_FTC:
        case SPEECH_OPTIONS_SHOW_PUNCTUATION_COMMANDS + SPEECH_OPTIONS_WORDPERFECT:
        case SPEECH_OPTIONS_SHOW_PUNCTUATION_COMMANDS + SPEECH_OPTIONS_OUTLOOK:
        case SPEECH_OPTIONS_SHOW_PUNCTUATION_COMMANDS + SPEECH_OPTIONS_EXCEL:
        case SPEECH_OPTIONS_SHOW_PUNCTUATION_COMMANDS + SPEECH_OPTIONS_DRAGONPAD:
        case SPEECH_OPTIONS_SHOW_PUNCTUATION_COMMANDS + SPEECH_OPTIONS_FTC:
          Header.Content = ResourceHelper.GetString("SO_TitlePunctuation");
          SubHeader.Content = string.Empty;

          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrShowPunctuation_2"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrShowPunctuation_3"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrShowPunctuation_4"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrShowPunctuation_5"));
          this.CmdList.Items.Add(ResourceHelper.GetString("SO_cmdStrShowPunctuation_6"));
          break;
      }

      // subheader setting
      if (SubHeader.Content == string.Empty)
        SubHeader.Visibility = Visibility.Collapsed;
      else
        SubHeader.Visibility = Visibility.Visible;
    }

    // set contextual help
    public void SetContextHelp(IPropertyBag props)
    {
      // read property bag
      int speechOptionsID = PropertyBagUtils.GetInt(props, DBarArg.arg_SpeechOptionsID);
      // speechOptionsID is the topic-plus-subcategory value decoded by the switch in
      // UpdateSpeechOptionContent.
      this.UpdateSpeechOptionContent(speechOptionsID);

      Object obj = IntPtr.Zero;
      // Read fills obj by reference, with IntPtr.Zero passed as the third argument.
      props.Read(DBarArg.arg_ForegroundWindow, ref obj, IntPtr.Zero);
      // The value read is unboxed as uint and then widened to IntPtr. ThrowFocus, called from
      // dragging and from the close button, later uses this handle.
      IntPtr theParameterHWND = (IntPtr)((uint)obj);
      this._hwndSpeechOptionTarget = theParameterHWND;
      // MinWidth is reset on every call from the SO_Width resource, with the designer width
      // captured at initialisation passed as the second argument.
      this.MinWidth = ResourceHelper.GetVal("SO_Width", defaultWidth);
    }

    // button close is clicked
    private void CloseButton_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      // The target window is brought forward first. This window is then hidden rather than closed,
      // so a later SetContextHelp can refill and reuse the same instance.
      this.ThrowFocus();
      this.Hide();
    }

    // let external app get foreground and focus back
    private void ThrowFocus()
    {
      // A zero handle, which is the value before any SetContextHelp call, makes this a no-op.
      if (this._hwndSpeechOptionTarget != IntPtr.Zero)
        Utils.SetForegroundWindow(this._hwndSpeechOptionTarget);
    }

    private class SpeechOptionsWindowContent
    {
      public SpeechOptionsWindowContent() { }
    }
  }
  
}
