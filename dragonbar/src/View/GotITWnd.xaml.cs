/*
 * A window sized to its content, holding a picture, heading and message; its single button closes
 * it through the handler hooked up in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace dragonbar.View
{
    public partial class GotITWnd : Window
    {
        public GotITWnd()
        {
            this.InitializeComponent();

            this.btnGotIt.Click += OnClickGotIt;
            btnGotIt.Focus();
        }

        void OnClickGotIt(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
