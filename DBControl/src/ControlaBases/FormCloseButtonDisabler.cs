using System.Runtime.InteropServices;

namespace ControlaBases
{
    class FormCloseButtonDisabler
    {
        const int MF_BYPOSITION = 0x400;
        const int MF_REMOVE = 0x1000;
        const int MF_DISABLED = 0x2;

        [DllImport("user32.dll")]
        private static extern int DrawMenuBar(int hWnd);

        [DllImport("user32.dll")]
        private static extern int GetMenuItemCount(int hMenu);

        [DllImport("user32.dll")]
        private static extern int GetSystemMenu(int hWnd, bool bRevert);

        [DllImport("user32.dll")]
        private static extern int RemoveMenu(int hMenu, int nPosition, int wFlags);

        public static void DisableCloseButton(int hWnd)
        {

            int hMenu = GetSystemMenu(hWnd, false);
            int menuItemCount = GetMenuItemCount(hMenu);

            // The first two items in the menu will be a separator
            // followed by the Close button. They are referenced
            // by their position in the menu(0 based).the menu item 
            // positioned last is at (<item count> - 1). 2nd from last
            // item is at <item count> - 2, and so forth.
            RemoveMenu(hMenu, menuItemCount - 1, MF_BYPOSITION | MF_DISABLED);
            // The last item is removed first. Removing count - 2 first instead would leave count -
            // 1 past the end of the menu.
            RemoveMenu(hMenu, menuItemCount - 2, MF_BYPOSITION | MF_DISABLED);


            // This redraws so the removal shows at once rather than on the next repaint.
            DrawMenuBar(hWnd);
        }
    }
}
