/*
 * Loads the settings through BootStrap, and only when that returns true sets up visual styles and
 * runs CycleForm as the main window until Application.Exit.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace NewStart
{
    static class Program
    {
        public const string programVersion = "0.9";
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread] 
        static void Main()
        {
            if (BootStrapHelper.BootStrap())
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new CycleForm());
            }
        }
    }

    /// <summary>
    /// Two 32-bit halves, filled by LookupPrivilegeValue inside TOKEN_PRIVILEGES in PowerHelper.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LUID
    {
        public int LowPart;
        public int HighPart;
    }
}
