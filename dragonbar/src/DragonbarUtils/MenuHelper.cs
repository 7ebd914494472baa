/*
 * Makes the bar's separate top menus behave as one menu bar: which one is open or under the
 * mouse, opening one, moving to the next or previous with the arrow keys, and their tooltips.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace DragonbarUtils
{
    public static class MenuHelper
    {
        public static MenuItem GetOpenMenu(List<MenuItem> menus)
        {
            return menus.FirstOrDefault(m => m.IsSubmenuOpen);
        }

        public static MenuItem GetMenuUnderMouse(List<MenuItem> menus)
        {
            return menus.FirstOrDefault(m => m.IsMouseOver);
        }

        public static void OpenMenuItem(MenuItem item)
        {
            item.Focus();
            item.IsSubmenuOpen = true;
        }

        // Right opens the next visible menu, Left the previous one, round the ends; false when
        // there is no other menu to go to.
        public static bool CycleOpenMenus(List<MenuItem> menus, MenuItem current, Key key)
        {
            List<MenuItem> shown = menus.Where(m => m.IsVisible && m.IsEnabled).ToList();
            int index = shown.IndexOf(current);
            if (index < 0 || shown.Count < 2 || (key != Key.Right && key != Key.Left))
                return false;
            int next = (index + (key == Key.Right ? 1 : shown.Count - 1)) % shown.Count;
            current.IsSubmenuOpen = false;
            OpenMenuItem(shown[next]);
            return true;
        }

        public static void EnableMenuToolTips(List<MenuItem> menus, bool enable)
        {
            foreach (MenuItem menu in menus)
                ToolTipService.SetIsEnabled(menu, enable);
        }
    }
}
