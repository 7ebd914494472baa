/*
 * The bar's start: creates the small bar, gives it its model as DataContext (where the bar's rules
 * read it) and runs it as the application's window.
 */
using System;
using System.Windows;

namespace dragonbar
{
    public static class App
    {
        [STAThread]
        public static void Main()
        {
            Application app = new Application();
            SmallDragonBar bar = new SmallDragonBar();
            bar.DataContext = new SmallDragonBarModel(bar);
            app.Run(bar);
        }
    }
}
