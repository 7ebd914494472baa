/*
 * Balloon window whose confirmation button takes keyboard focus on creation. MicView fills its
 * texts, positions and shows it, and cleans up on its Closed event. The caption mouse handlers
 * have empty bodies.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace dragonbar.View
{
    /// <summary>
    /// A balloon window that works like a tooltip with a confirmation button.
    /// </summary>
    public partial class GotITWnd : Window
    {
        #region Caption mouse events

        private void OnCaptionMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        #endregion

        private void OnCaptionMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
