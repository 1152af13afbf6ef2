using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ValviLix
{
    public partial class MainForm
    {
        #region Win32 constants
        // Constants, not fields: some of them are also used where a plain number is meant (a
        // column index, a string index, a label height), and those calls take byte/sbyte.
        private const int COLOR_HIGHLIGHT = 13;
        private const int COLOR_HIGHLIGHTTEXT = 14;
        private const int WM_ACTIVATEAPP = 0x1C;
        private const int WM_MOUSEACTIVATE = 0x21;
        private const int WM_KEYDOWN = 0x100;
        private const int WM_SYSKEYDOWN = 0x104;
        private const uint SC_CLOSE = 0xF060;
        #endregion Win32 constants

        #region Win32 functions
        [DllImport("user32.dll")]
        private static extern int PeekMessage(out NativeMessage lpMsg, IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);

        [DllImport("user32.dll")]
        private static extern uint GetSysColor(int nIndex);

        [DllImport("user32.dll")]
        private static extern bool SetSysColors(int cElements, int[] lpaElements, uint[] lpaRgbValues);

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        private static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern uint GetShortPathName(string lpszLongPath, StringBuilder lpszShortPath, uint cchBuffer);

        // Returns an instance handle; a value of 32 or less is an error code.
        [DllImport("shell32.dll")]
        private static extern int FindExecutableA(string lpFile, string lpDirectory, StringBuilder lpResult);
        #endregion Win32 functions
    }
}
