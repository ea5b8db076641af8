/*
 * Reports whether a window with the given title exists by looking it up through
 * win32API.FindWindowW with no class name.
 */
using System;
using Common;
using System.ComponentModel;

namespace MiniCompact
{
    internal class ProcessHelper
    {
        private const int ERROR_FILE_NOT_FOUND = 2;
        private const int ERROR_ACCESS_DENIED = 5;

        public ProcessHelper()
        {
        }

        public bool isWindowExist(string p_WindowName)
        {
            try
            {
                IntPtr hwnd;
                hwnd = win32API.FindWindowW(null, p_WindowName);
                // A zero handle means no window with that title was found.
                if (hwnd == IntPtr.Zero)
                    return false;
                else
                    return true;
            }
            catch (Win32Exception)
            {
                // These two exception types are reported as a missing window instead of being
                // thrown.
                return false;
            }
             catch (InvalidOperationException)
            {
                return false;
            }
        }
    }
}
