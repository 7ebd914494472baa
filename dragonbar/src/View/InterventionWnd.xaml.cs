/*
 * Shows a tip pop-up for a dragon bar, working out its size before placing it. LayoutOffscreen
 * fills the text and example, then shows the window shifted by _leftOffset and _topOffset. The Aim
 * methods and CenterTop then set VLeft and VTop (the position ignoring that shift) against a
 * target rectangle and return whether the visible part fits the screen's work area. MoveOnscreen
 * then drops the shift so the window lands on the chosen spot. The static RegisterVoiceCommands
 * adds disabled Got It and Learn More commands; each window turns that command group on when
 * loaded and off when closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using dragonbar.Utilities;
using SDKWrapper;

namespace dragonbar.View
{
    public partial class InterventionWnd : Window
    {
        /// <summary>
        /// Voice menu group name used when registering, activating and deactivating this window's
        /// commands, so all three calls must agree on it.
        /// </summary>
        const string mGroupName = "InterventionWnd";
        /// <summary>
        /// Tip identifier, tested in LayoutOffscreen and passed to ShowTipHelp.
        /// </summary>
        uint m_id;
        /// <summary>
        /// The bar singleton this window works with, kept as object and cast back according to
        /// m_whichView.
        /// </summary>
        object m_mv;
        /// <summary>
        /// The bar kind chosen by this window's constructor.
        /// </summary>
        eWhichView m_whichView;
        public enum eWhichView
        {
            Full_DeagonBar,
            Small_DragonBar,
        }
        /// <summary>
        /// Static, so it is shared by every window and by RegisterVoiceCommands; each constructor
        /// overwrites it, and each window keeps its own copy in m_whichView for its Loaded,
        /// Closing and LearnMore handlers.
        /// </summary>
        public static eWhichView _WhichView = eWhichView.Full_DeagonBar;

        /// <summary>
        /// Only an object whose exact type is MicView selects the full bar; any other type,
        /// subclasses of MicView included, selects SmallDragonBar. A null fromWhichBar throws at
        /// GetType.
        /// </summary>
        public InterventionWnd(uint id, object fromWhichBar)
        {
            m_id = id;
            Type theType = fromWhichBar.GetType();
            if ( theType.Equals(typeof(MicView)) )
            {
                m_mv = MicView.Instance;
                _WhichView = eWhichView.Full_DeagonBar;
            }
            else
            {
                m_mv = SmallDragonBar.Instance;
                _WhichView = eWhichView.Small_DragonBar;
            }

            m_whichView = _WhichView;

            InitializeComponent();

            Title.Content = ResourceHelper.GetString("TipWnd_Title", true);
            GotIt.Content = ResourceHelper.GetString("GotIt_Button2", true);
            LearnMore.Content = ResourceHelper.GetString("TipWnd_LearnMore", true);

            // The voice hookup is deferred to Loaded and undone in Closing, so it lasts exactly as
            // long as the window is shown.
            Loaded += InterventionWnd_Loaded;
            Closing += InterventionWnd_Closing;
        }

        /// <summary>
        /// Builds at most two command entries and registers them, disabled, under mGroupName with
        /// the chosen bar's SDK. They become usable only once a window's Loaded handler activates
        /// the group.
        /// </summary>
        public static void RegisterVoiceCommands(eWhichView iView)
        {
            List<SDKWrapper.DNSSDKConnection.VoiceCommandInfo> vciList = new List<SDKWrapper.DNSSDKConnection.VoiceCommandInfo>();

            _AddVoiceCommandInfo("GotIt", "GotIt_Button2", ref vciList, iView);
            _AddVoiceCommandInfo("LearnMore", "TipWnd_LearnMore", ref vciList, iView);
            string defaultVoiceCommand = ResourceHelper.GetString("vciClick", true);

            if ( iView == eWhichView.Full_DeagonBar )
                MicView.Instance._vm.mSdk.RegisterVoiceCommands("Full_DragonBar", mGroupName, MicView.Instance.VCI_ClickString, vciList, false);
            else
                SmallDragonBar.Instance._vm.mSdk.RegisterVoiceCommands("DragonBar", mGroupName, SmallDragonBar.Instance.VCI_ClickString, vciList, false);
        }

        /// <summary>
        /// Adds one entry whose ID comes from the bar's VCT_Button with the given name and whose
        /// spoken text is the sanitized resource string. If the name yields no VCT_Button, the 'as'
        /// cast gives null and nothing is added.
        /// </summary>
        static void _AddVoiceCommandInfo(string sName, string sVoiceCommandResource, ref List<DNSSDKConnection.VoiceCommandInfo> vciList, eWhichView iView)
        {
            object vctObj;
            if ( iView == eWhichView.Full_DeagonBar )
            {
                vctObj = MicView.Instance.GetVCTObjectByName(sName) as MicView.VCT_Button;
                if ( vctObj == null )
                    return;
                string sVoiceCommand = ResourceHelper.GetString(sVoiceCommandResource, true);
                sVoiceCommand = MicView.SanitizeVoiceCommand(sVoiceCommand);
                vciList.Add(new DNSSDKConnection.VoiceCommandInfo() { ID = ((MicView.VCT_Button)vctObj).ID, CommandString = sVoiceCommand, Enabled = false });
            }
            else
            {
                vctObj = SmallDragonBar.Instance.GetVCTObjectByName(sName) as SmallDragonBar.VCT_Button;
                if ( vctObj == null )
                    return;
                string sVoiceCommand = ResourceHelper.GetString(sVoiceCommandResource, true);
                sVoiceCommand = SmallDragonBar.SanitizeVoiceCommand(sVoiceCommand);
                vciList.Add(new DNSSDKConnection.VoiceCommandInfo() { ID = ((SmallDragonBar.VCT_Button)vctObj).ID, CommandString = sVoiceCommand, Enabled = false });
            }
        }

        /// <summary>
        /// Bar voice command objects that have the buttons attached while the window is shown;
        /// Closing detaches them and sets these back to null.
        /// </summary>
        public object m_vctLearnMore;
        public object m_vctGotIt;

        /// <summary>
        /// Links the on-screen buttons to the bar's voice command objects first, then activates the
        /// group, so a spoken command already has a button to act on.
        /// </summary>
        void InterventionWnd_Loaded(object sender, RoutedEventArgs e)
        {
            if ( m_whichView == eWhichView.Full_DeagonBar )
            {
                m_vctGotIt = ((MicView)m_mv).GetVCTObjectByName("GotIt") as MicView.VCT_Button;
                ((MicView.VCT_Button)m_vctGotIt).AttachButton(GotIt);

                m_vctLearnMore = ((MicView)m_mv).GetVCTObjectByName("LearnMore") as MicView.VCT_Button;
                ((MicView.VCT_Button)m_vctLearnMore).AttachButton(LearnMore);

                ((MicView)m_mv)._vm.mSdk.ActivateVoiceMenu(mGroupName, true);
            }
            else
            {
                m_vctGotIt = ((SmallDragonBar)m_mv).GetVCTObjectByName("GotIt") as SmallDragonBar.VCT_Button;
                ((SmallDragonBar.VCT_Button)m_vctGotIt).AttachButton(GotIt);

                m_vctLearnMore = ((SmallDragonBar)m_mv).GetVCTObjectByName("LearnMore") as SmallDragonBar.VCT_Button;
                ((SmallDragonBar.VCT_Button)m_vctLearnMore).AttachButton(LearnMore);

                ((SmallDragonBar)m_mv)._vm.mSdk.ActivateVoiceMenu(mGroupName, true);
            }
        }

        /// <summary>
        /// Undoes Loaded in reverse order: deactivates the group so no command arrives
        /// mid-teardown, then detaches both buttons.
        /// </summary>
        void InterventionWnd_Closing(object sender, CancelEventArgs e)
        {
            if (m_whichView == eWhichView.Full_DeagonBar)
            {
                ((MicView)m_mv)._vm.mSdk.ActivateVoiceMenu(mGroupName, false);
                ((MicView.VCT_Button)m_vctGotIt).DetachButton();
                ((MicView.VCT_Button)m_vctLearnMore).DetachButton();
            }
            else
            {
                ((SmallDragonBar)m_mv)._vm.mSdk.ActivateVoiceMenu(mGroupName, false);
                ((SmallDragonBar.VCT_Button)m_vctGotIt).DetachButton();
                ((SmallDragonBar.VCT_Button)m_vctLearnMore).DetachButton();
            }
            m_vctLearnMore = null;
            m_vctGotIt = null;
        }

        /// <summary>
        /// Fills the tip, shows the window and returns true; any exception, such as a missing
        /// picture resource from FindResource, returns false instead.
        /// </summary>
        public bool LayoutOffscreen(string sTip, string sTipExample)
        {
            try
            {
                // Tip Text
                SetHintText(sTip);

                // The top arrow is made visible only for tip id 8; the Aim methods may change it
                // later.
                if (m_id == 8)
                    TopArrow.Visibility = Visibility.Visible;

                // sTipExample can take three kinds of values. 
                // X or Empty: Hide both examples
                // PNG: Story Command tip, show picure but no formatted text
                // Other: Show formatted example text, no picture
                if (sTipExample.Length == 0 || sTipExample.CompareTo("X") == 0)
                {
                    // Hide Examples
                    HintExample.Visibility = Visibility.Hidden;
                    HintExamplePic.Visibility = Visibility.Hidden;
                    HintMessageExampleSpacer.Visibility = Visibility.Hidden;
                }
                else if ( sTipExample.CompareTo("PNG") == 0 )
                {
                    // Story Command
                    HintExample.Visibility = Visibility.Hidden;
                    HintExamplePic.Visibility = Visibility.Visible;
                    HintMessageExampleSpacer.Visibility = Visibility.Visible;
                    string tipName = "Tip_FTC_Bitmap";
                    
                    HintExamplePic.Source = (System.Windows.Media.ImageSource) FindResource(tipName);
                }
                else
                {
                    HintExample.Visibility = Visibility.Visible;
                    HintExamplePic.Visibility = Visibility.Hidden;
                    HintMessageExampleSpacer.Visibility = Visibility.Visible;

                    SetHintExampleText(sTipExample);
                }

                // Sets the shift before VLeft and VTop, since their setters add it. With desktop
                // bounds Left 0, Top 0, Bottom 1080, Left becomes 0 and Top becomes 1080, the
                // desktop's lower edge, while VLeft and VTop read 0.
                Rect desktopBounds = MicView.GetDesktopBounds();
                _leftOffset = 0;
                _topOffset = desktopBounds.Bottom;
                VLeft = desktopBounds.Left;

                VTop = desktopBounds.Top;
                // Showing the window makes it lay out, so the Actual sizes that GetVisRect reads
                // become real.
                Show();
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns an element's top-left position in device-independent units with the shift
        /// removed, matching VLeft and VTop. At 150% scaling, a device Y of 1650 becomes 1100, and
        /// with _topOffset 1080 the result is 20.
        /// </summary>
        public Point GetScreenPosition(System.Windows.Media.Visual myElement)
        {
            // Get the location of the passed-in control
            Point ptPosition = myElement.PointToScreen(new Point(0, 0));
            // Get rid of DPI scaling
            PresentationSource presentationSource = PresentationSource.FromVisual((Visual) myElement);
            Point ptScaled = presentationSource.CompositionTarget.TransformFromDevice.Transform(ptPosition);
            // Remove the offscreen offsets
            ptScaled.X -= _leftOffset;
            ptScaled.Y -= _topOffset;
            return ptScaled;
        }

        /// <summary>
        /// Invoke on the window's own thread returns only after the dispatcher has run queued work
        /// at Render priority or above, layout included, so later ActualWidth and ActualHeight
        /// reads are up to date.
        /// </summary>
        public void DoRefresh()
        {
            Action a = ()=>{};
            Dispatcher.Invoke(DispatcherPriority.Render, a);
        }

        //The dimensions of the tip wnd, including the arrows, and its position in screen coordinates, aka virtual desktop
        public Rect GetVisRect()
        {
            DoRefresh();
            Point ptElementPosition = GetScreenPosition(MiddleGrid);
            Point ptRightArrowPosition = GetScreenPosition(RightArrow);
            double dElementTop = ptElementPosition.Y - VTop;
            double dElementLeft = ptElementPosition.X - VLeft;
            double visLeft = VLeft + dElementLeft - LeftArrow.ActualWidth;
            double visTop = VTop + dElementTop - TopArrow.ActualHeight;
            Rect ptVisibleRect = new Rect(visLeft, visTop, MiddleGrid.ActualWidth + LeftArrow.ActualWidth + RightArrow.ActualWidth, MiddleGrid.ActualHeight + TopArrow.ActualHeight);
            return ptVisibleRect;
        }

        /// <summary>
        /// Fits only when the whole visible rect lies inside the work area of the screen that
        /// MicView picks for it; touching edges still counts as inside.
        /// </summary>
        bool CheckFit()
        {
            Rect visRect = GetVisRect();
            Rect workArea = MicView.GetScreenWorkingArea(visRect.Left, visRect.Top, visRect.Width, visRect.Height);

            if ( !workArea.Contains(visRect))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A target with zero width or height is rejected before anything moves. Otherwise the tip
        /// is centred under the target: X 500 with width 40 and a window Width of 324 gives VLeft
        /// 358, and VTop is the target's bottom, so the arrow row starts there.
        /// </summary>
        public bool AimArrowTop(Rect rcTarget)
        {
            if ( rcTarget.Width == 0 || rcTarget.Height == 0 )
                return false;

            LeftArrow.Visibility = Visibility.Hidden;
            RightArrow.Visibility = Visibility.Hidden;
            TopArrow.Visibility = Visibility.Visible;

            VLeft = rcTarget.X + rcTarget.Width/2 - Width/2;
            VTop = rcTarget.Y + rcTarget.Height;

            return CheckFit();
        }

        /// <summary>
        /// The visible rect is measured before moving; only its height is used. The window's left
        /// edge, where the left arrow column sits, meets the target's right edge. It is centred
        /// vertically: target Y 400, height 30 and visible height 162 give VTop 334.
        /// </summary>
        public bool AimArrowLeft(Rect rcTarget)
        {
            if (rcTarget.Width == 0 || rcTarget.Height == 0)
                return false;

            LeftArrow.Visibility = Visibility.Visible;
            RightArrow.Visibility = Visibility.Hidden;
            TopArrow.Visibility = Visibility.Hidden;

            Rect visRect = GetVisRect();
            VLeft = rcTarget.Right;
            VTop = rcTarget.Y - (visRect.Height-rcTarget.Height)/2;

            return CheckFit();
        }


        /// <summary>
        /// gridOffset is the gap between the window's left edge and the visible rect. Subtracting
        /// it makes the visible rect's right edge meet the target: target X 900, width 324 and gap
        /// 0 give VLeft 576.
        /// </summary>
        public bool AimArrowRight(Rect rcTarget)
        {
            if (rcTarget.Width == 0 || rcTarget.Height == 0)
                return false;

            LeftArrow.Visibility = Visibility.Hidden;
            RightArrow.Visibility = Visibility.Visible;
            TopArrow.Visibility = Visibility.Hidden;

            Rect visRect = GetVisRect();
            double gridOffset = visRect.Left - VLeft;
            VLeft = rcTarget.X - visRect.Width - gridOffset;
            VTop = rcTarget.Y - (visRect.Height - rcTarget.Height) / 2;

            return CheckFit();
        }

        /// <summary>
        /// All arrows are hidden; the tip shares the target's top edge and is centred horizontally
        /// on it.
        /// </summary>
        public bool CenterTop(Rect rcTarget)
        {
            if (rcTarget.Width == 0 || rcTarget.Height == 0)
                return false;

            LeftArrow.Visibility = Visibility.Hidden;
            RightArrow.Visibility = Visibility.Hidden;
            TopArrow.Visibility = Visibility.Hidden;

            VLeft = rcTarget.X + rcTarget.Width / 2 - Width / 2;
            VTop = rcTarget.Y;

            return CheckFit();
        }

        /// <summary>
        /// Reads VLeft and VTop while the shift is still in place, then clears it, so from here on
        /// VLeft and VTop equal Left and Top.
        /// </summary>
        public void MoveOnscreen()
        {
            this.Left = VLeft;
            this.Top = VTop;
            _leftOffset = _topOffset = 0;
        }

        /// <summary>
        /// Distance between the window's real position and its virtual one; nonzero only between
        /// LayoutOffscreen and MoveOnscreen.
        /// </summary>
        double _leftOffset;
        double _topOffset;

        /// <summary>
        /// Virtual position: reading removes the shift and writing adds it, so placement code works
        /// in desktop coordinates while the window stays shifted.
        /// </summary>
        public double VLeft
        {
            get
            {
                return Left - _leftOffset;
            }

            set
            {
                this.Left = value + _leftOffset;
            }
        }

        public double VTop
        {
            get
            {
                return Top - _topOffset;
            }

            set
            {
                this.Top = value + _topOffset;
            }
        }
        /// <summary>
        /// Any Blue tag, opening or closing, toggles colour, so even-numbered pieces are plain and
        /// odd ones blue; nesting is not tracked. "&lt;Blue&gt;say&lt;/Blue&gt; now" splits into
        /// "", "say", " now", giving an empty run, a blue "say" and a plain " now".
        /// </summary>
        private void FormatColor(string s)
        {
            string[] spl = s.Split(new string[] { "<Blue>", "</Blue>" }, StringSplitOptions.None);

            bool blue = false;
            foreach (string x in spl)
            {
                if (blue)
                {
                    HintMessage.Inlines.Add(new Run(x) { Foreground = Brushes.Blue });
                }
                else
                {
                    HintMessage.Inlines.Add(new Run(x));
                }
                blue = !blue;
            }
        }

        private void FormatItalics(string s)
        {
            string[] spl = s.Split(new string[] { "<I>", "</I>" }, StringSplitOptions.None);

            bool italics = false;
            foreach (string x in spl)
            {
                if (italics)
                {
                    HintMessage.Inlines.Add(new Italic(new Run(x)));
                }
                else
                {
                    HintMessage.Inlines.Add(new Run(x));
                }
                italics = !italics;
            }
        }
        /// <summary>
        /// Setting Text to empty clears earlier inlines before rebuilding. A LineBreak goes between
        /// lines, never before the first. Within a line, odd pieces between Bold tags become bold
        /// with any other tags left as literal text. Even pieces go to FormatColor only when they
        /// start with a Blue tag, and to FormatItalics otherwise, so one piece cannot mix blue and
        /// italics. "Say &lt;Bold&gt;Go&lt;/Bold&gt;" yields "Say " and a bold "Go".
        /// </summary>
        public void SetHintText(string hintText)
        {
            HintMessage.Text = "";
            string[] omega = hintText.Split(new string[] { "<LineBreak/>" }, StringSplitOptions.None);
            bool first = true;
            foreach (string g in omega)
            {
                if (!first)
                {
                    HintMessage.Inlines.Add(new LineBreak());
                }
                first = false;

                string[] spl = g.Split(new string[] { "<Bold>", "</Bold>" }, StringSplitOptions.None);
                bool bold = false;
                foreach (string x in spl)
                {
                    if (bold)
                    {
                        HintMessage.Inlines.Add(new Bold(new Run(x)));
                    }
                    else
                    {
                        //Need to identify color or other tags at this point
                        if (x.IndexOf("<Blue>") == 0)
                        {
                            FormatColor(x);
                        }
                        else
                        {
                            FormatItalics(x);
                        }
                    }
                    bold = !bold;
                }
            }
        }

        /// <summary>
        /// Same line and bold handling as SetHintText, but other tags stay as literal text in plain
        /// runs.
        /// </summary>
        public void SetHintExampleText(string hintText)
        {
            HintExample.Text = "";
            string[] omega = hintText.Split(new string[] { "<LineBreak/>" }, StringSplitOptions.None);
            bool first = true;
            foreach (string g in omega)
            {
                if (!first)
                {
                    HintExample.Inlines.Add(new LineBreak());
                }
                first = false;

                string[] spl = g.Split(new string[] { "<Bold>", "</Bold>" }, StringSplitOptions.None);
                bool bold = false;
                foreach (string x in spl)
                {
                    if (bold)
                    {
                        HintExample.Inlines.Add(new Bold(new Run(x)));
                    }
                    else
                    {
                        HintExample.Inlines.Add(new Run(x));
                    }
                    bold = !bold;
                }
            }
        }

        /// <summary>
        /// Closes only a visible window, so the Closing handler's detach runs only for a window
        /// that was shown.
        /// </summary>
        public void Cancel()
        {
            if (this.IsVisible)
            {
                Close();
            }
        }
        private void GotIt_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens help for this tip's id through the bar picked by m_whichView, then closes, which
        /// deactivates the voice group.
        /// </summary>
        private void LearnMore_Click(object sender, RoutedEventArgs e)
        {
            if ( m_whichView == eWhichView.Full_DeagonBar )
                ((MicView)m_mv)._vm.mSdk.ShowTipHelp(m_id);
            else
                ((SmallDragonBar)m_mv)._vm.mSdk.ShowTipHelp(m_id);
            this.Close();
        }
    }
}
