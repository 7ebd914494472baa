/*
 * Drags a window with the mouse from one of its elements: the element captures the mouse, each
 * move shifts the window by the mouse's travel (sideways only when IgnoreY is set), and letting go
 * releases the capture and calls the window back.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace dragonbar.Utilities
{
    public class DragWindowHelper
    {
        readonly Window window;
        readonly Action endDrag;
        UIElement element;
        Point start;

        public DragWindowHelper(Window window, Action endDrag)
        {
            this.window = window;
            this.endDrag = endDrag;
        }

        public bool IgnoreY { get; set; }

        public void Start(object sender, MouseButtonEventArgs e)
        {
            element = sender as UIElement;
            if (element == null || !element.CaptureMouse())
                return;
            start = window.PointToScreen(e.GetPosition(window));
            element.MouseMove += OnMouseMove;
            element.LostMouseCapture += OnLostMouseCapture;
            element.MouseLeftButtonUp += OnMouseLeftButtonUp;
            e.Handled = true;
        }

        void OnMouseMove(object sender, MouseEventArgs e)
        {
            Point now = window.PointToScreen(e.GetPosition(window));
            window.Left += now.X - start.X;
            if (!IgnoreY)
                window.Top += now.Y - start.Y;
            start = now;
        }

        void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            element.ReleaseMouseCapture();
        }

        void OnLostMouseCapture(object sender, MouseEventArgs e)
        {
            element.MouseMove -= OnMouseMove;
            element.LostMouseCapture -= OnLostMouseCapture;
            element.MouseLeftButtonUp -= OnMouseLeftButtonUp;
            endDrag?.Invoke();
        }
    }
}
