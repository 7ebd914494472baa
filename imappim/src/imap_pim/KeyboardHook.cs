/*
 * Hotkeys of a form: a registered modifier and key combination raises KeyPressed when it is
 * pressed in the form whose handler listens. Win32's RegisterHotKey (user32) is not there under
 * Mono, so the hook filters the application's key-down messages (WM_SYSKEYDOWN while Alt is held)
 * and swallows the ones that it reports.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace imap_pim
{
    public sealed class KeyboardHook : IMessageFilter, IDisposable
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;

        private readonly HashSet<KeyValuePair<ModifierKeys, Keys>> m_registered = new HashSet<KeyValuePair<ModifierKeys, Keys>>();

        public event EventHandler<KeyPressedEventArgs> KeyPressed;

        public KeyboardHook()
        {
            Application.AddMessageFilter(this);
        }

        public void RegisterHotKey(ModifierKeys modifier, Keys key)
        {
            m_registered.Add(new KeyValuePair<ModifierKeys, Keys>(modifier, key));
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
                return false;
            Keys key = (Keys)(int)m.WParam & Keys.KeyCode;
            Keys held = Control.ModifierKeys;
            ModifierKeys modifier = ((held & Keys.Alt) != 0 ? ModifierKeys.Alt : 0) | ((held & Keys.Control) != 0 ? ModifierKeys.Control : 0)
                | ((held & Keys.Shift) != 0 ? ModifierKeys.Shift : 0);
            // Only keys pressed in the form that listens: a closed form's hook stays in the filter list.
            Control listener = KeyPressed?.Target as Control;
            Control target = Control.FromChildHandle(m.HWnd);
            if (!m_registered.Contains(new KeyValuePair<ModifierKeys, Keys>(modifier, key)) || listener == null || target == null || target.FindForm() != listener.FindForm())
                return false;
            KeyPressed?.Invoke(this, new KeyPressedEventArgs(modifier, key));
            return true;
        }

        public void Dispose()
        {
            Application.RemoveMessageFilter(this);
        }
    }

    /// <summary>
    /// The hotkey that was pressed.
    /// </summary>
    public class KeyPressedEventArgs : EventArgs
    {
        internal KeyPressedEventArgs(ModifierKeys modifier, Keys key)
        {
            Modifier = modifier;
            Key = key;
        }

        public ModifierKeys Modifier { get; private set; }
        public Keys Key { get; private set; }
    }
}
