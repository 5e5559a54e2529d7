using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace PlugInSSHTelnet.Helper
{
    /// <summary>
    /// Windows of other programs (PuTTY): found by process and sent typed characters, through
    /// user32 on Windows and Xlib under an X window system (Mono), with its keyboard extension XTEST.
    /// </summary>
    internal static class NativeMethods
    {
        private const uint WM_CHAR = 0x0102;

        private static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

        [DllImport("user32.dll", EntryPoint = "VkKeyScanW", CharSet = CharSet.Unicode)]
        private static extern short Win32VkKeyScan(char ch);

        [DllImport("user32.dll", EntryPoint = "SendMessageW")]
        private static extern IntPtr Win32SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        /// <summary>The virtual key (low byte) and shift state (high byte) that type the character.</summary>
        public static short VkKeyScan(char ch)
        {
            if (IsWindows)
                return Win32VkKeyScan(ch);
            IntPtr display = X11.Display;
            if (display == IntPtr.Zero)
                return -1;
            ulong keysym = X11.KeysymOf(ch);
            byte keycode = X11.XKeysymToKeycode(display, (UIntPtr)keysym);
            if (keycode == 0)
                return -1;
            return (short)(keycode | ((ulong)X11.XKeycodeToKeysym(display, keycode, 0) == keysym ? 0 : 0x100));
        }

        /// <summary>
        /// Sends the message to the window; under X only WM_CHAR, as the key press and release
        /// that type the character.
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            if (IsWindows)
                return Win32SendMessage(hWnd, msg, wParam, lParam);
            if (msg != WM_CHAR)
                return IntPtr.Zero;
            short scan = VkKeyScan((char)wParam.ToInt32());
            if (scan == -1)
                return IntPtr.Zero;
            X11.SendKey(hWnd, (byte)(scan & 0xff), (scan & 0x100) != 0);
            return IntPtr.Zero;
        }

        [DllImport("user32.dll", EntryPoint = "FindWindowExW", CharSet = CharSet.Unicode)]
        private static extern IntPtr Win32FindWindowEx(IntPtr hWndParent, IntPtr hWndChildAfter, string className, string windowName);

        [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
        private static extern uint Win32GetWindowThreadProcessId(IntPtr hWnd, out uint processId);

        /// <summary>
        /// The main window of the process, or its window of that title; IntPtr.Zero while it has none.
        /// </summary>
        public static IntPtr GetProcessWindow(Process process, string title = null)
        {
            process.Refresh();
            if (IsWindows)
            {
                if (title == null)
                    return process.MainWindowHandle;
                IntPtr window = IntPtr.Zero;
                while ((window = Win32FindWindowEx(IntPtr.Zero, window, null, title)) != IntPtr.Zero)
                {
                    Win32GetWindowThreadProcessId(window, out uint processId);
                    if (processId == process.Id)
                        return window;
                }
                return IntPtr.Zero;
            }
            IntPtr display = X11.Display;
            return display == IntPtr.Zero ? IntPtr.Zero : X11.FindWindow(display, X11.XDefaultRootWindow(display), process.Id, title);
        }

        private static class X11
        {
            private const int RevertToParent = 2;
            private const ulong XK_Shift_L = 0xffe1;
            private const int IsViewable = 2;
            private static IntPtr m_Display;

            [StructLayout(LayoutKind.Sequential)]
            private struct XWindowAttributes
            {
                public int x, y, width, height, border_width, depth;
                public IntPtr visual, root;
                public int c_class, bit_gravity, win_gravity, backing_store;
                public UIntPtr backing_planes, backing_pixel;
                public int save_under;
                public IntPtr colormap;
                public int map_installed, map_state;
                public IntPtr all_event_masks, your_event_mask, do_not_propagate_mask;
                public int override_redirect;
                public IntPtr screen;
            }

            [DllImport("libX11.so.6")]
            private static extern IntPtr XOpenDisplay(IntPtr name);

            [DllImport("libX11.so.6")]
            public static extern IntPtr XDefaultRootWindow(IntPtr display);

            [DllImport("libX11.so.6")]
            public static extern byte XKeysymToKeycode(IntPtr display, UIntPtr keysym);

            [DllImport("libX11.so.6")]
            public static extern UIntPtr XKeycodeToKeysym(IntPtr display, byte keycode, int index);

            [DllImport("libX11.so.6")]
            private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);

            [DllImport("libX11.so.6")]
            private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out uint count);

            [DllImport("libX11.so.6")]
            private static extern int XGetWindowProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr offset, IntPtr length, bool delete, IntPtr type,
                out IntPtr actualType, out int actualFormat, out IntPtr items, out IntPtr bytesAfter, out IntPtr data);

            [DllImport("libX11.so.6")]
            private static extern int XGetWindowAttributes(IntPtr display, IntPtr window, out XWindowAttributes attributes);

            [DllImport("libX11.so.6")]
            private static extern int XGetInputFocus(IntPtr display, out IntPtr focus, out int revertTo);

            [DllImport("libX11.so.6")]
            private static extern int XSetInputFocus(IntPtr display, IntPtr focus, int revertTo, IntPtr time);

            [DllImport("libX11.so.6")]
            private static extern int XSync(IntPtr display, bool discard);

            [DllImport("libXtst.so.6")]
            private static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool isPress, IntPtr delay);

            [DllImport("libX11.so.6")]
            private static extern int XFree(IntPtr data);

            [DllImport("libX11.so.6")]
            private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);

            /// <summary>The display of DISPLAY, opened once; IntPtr.Zero without one.</summary>
            public static IntPtr Display
            {
                get
                {
                    if (m_Display == IntPtr.Zero && !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                        m_Display = XOpenDisplay(IntPtr.Zero);
                    return m_Display;
                }
            }

            public static ulong KeysymOf(char ch)
            {
                if (ch == '\r' || ch == '\n')
                    return 0xff0d;
                if (ch == '\t')
                    return 0xff09;
                if (ch == '\b')
                    return 0xff08;
                return ch < 0x100 ? ch : 0x01000000u | ch;
            }

            /// <summary>
            /// The first shown window below the parent that belongs to the process (_NET_WM_PID), of that
            /// title (WM_NAME) when one is given.
            /// </summary>
            public static IntPtr FindWindow(IntPtr display, IntPtr parent, int processId, string title)
            {
                if (XQueryTree(display, parent, out IntPtr root, out IntPtr parentOfParent, out IntPtr children, out uint count) == 0)
                    return IntPtr.Zero;
                List<IntPtr> windows = new List<IntPtr>();
                for (int i = 0; i < count; i++)
                    windows.Add(Marshal.ReadIntPtr(children, i * IntPtr.Size));
                if (children != IntPtr.Zero)
                    XFree(children);

                IntPtr pidAtom = XInternAtom(display, "_NET_WM_PID", false);
                foreach (IntPtr window in windows)
                {
                    if (XGetWindowProperty(display, window, pidAtom, IntPtr.Zero, (IntPtr)1, false, IntPtr.Zero, out IntPtr type, out int format, out IntPtr items, out IntPtr after, out IntPtr data) == 0 && data != IntPtr.Zero)
                    {
                        int pid = items.ToInt64() > 0 ? Marshal.ReadInt32(data) : 0;
                        XFree(data);
                        if (pid == processId && (title == null || Name(display, window) == title) && XGetWindowAttributes(display, window, out XWindowAttributes attributes) != 0 && attributes.map_state == IsViewable)
                            return window;
                    }
                    IntPtr found = FindWindow(display, window, processId, title);
                    if (found != IntPtr.Zero)
                        return found;
                }
                return IntPtr.Zero;
            }

            private static string Name(IntPtr display, IntPtr window)
            {
                if (XFetchName(display, window, out IntPtr name) == 0 || name == IntPtr.Zero)
                    return null;
                string text = Marshal.PtrToStringAnsi(name);
                XFree(name);
                return text;
            }

            /// <summary>
            /// Types the key into the window as the keyboard does (XTEST): the window gets the input
            /// focus for it, which then goes back.
            /// </summary>
            public static void SendKey(IntPtr window, byte keycode, bool shift)
            {
                IntPtr display = Display;
                XGetInputFocus(display, out IntPtr focus, out int revertTo);
                XSetInputFocus(display, window, RevertToParent, IntPtr.Zero);
                byte shiftKey = XKeysymToKeycode(display, (UIntPtr)XK_Shift_L);
                if (shift)
                    XTestFakeKeyEvent(display, shiftKey, true, IntPtr.Zero);
                XTestFakeKeyEvent(display, keycode, true, IntPtr.Zero);
                XTestFakeKeyEvent(display, keycode, false, IntPtr.Zero);
                if (shift)
                    XTestFakeKeyEvent(display, shiftKey, false, IntPtr.Zero);
                XSetInputFocus(display, focus, revertTo, IntPtr.Zero);
                XSync(display, false);
            }
        }
    }
}
