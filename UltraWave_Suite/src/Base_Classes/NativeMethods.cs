/*
 * Declares two user32 entry points, one for posting window messages and one for registering named
 * messages, plus the message numbers used with them. The two registered message ids are obtained
 * once, when the class is first used. Windows returns the same id for the same name in every
 * process.
 */
using System;
using System.Runtime.InteropServices;

namespace UltraWave_Suite.Base_Classes
{
    // pinvoke signatures collected from http://www.pinvoke.net
    public static class NativeMethods
    {

        /// <summary>
        /// The broadcast handle value; a message posted to it goes to all top-level windows.
        /// </summary>
        public const int HWND_BROADCAST = 65535;
        public static int WM_CLOSE = 16;
        public static int WM_DEVICECHANGE = 537;

        [DllImport("user32", EntryPoint = "PostMessage")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

        [DllImport("user32", EntryPoint = "RegisterWindowMessage")]
        public static extern int RegisterWindowMessage(string message);

        public static readonly int WM_DEVICE_DETECTION = RegisterWindowMessage("WM_DEVICE_DETECTION");
        public static readonly int WM_SHOW_DEVICE_UPDATE_FORM = RegisterWindowMessage("WM_SHOW_DEVICE_UPDATE_FORM");

    }
}
