using Microsoft.Win32;
using System;

namespace ServiceClient
{
    /// <summary>
    /// Reads the logging settings once, when it is created, from
    /// HKEY_CURRENT_USER\Software\OutlookEmail: the DWORD LogEnabled (1 turns logging on) and the
    /// string LogModules (the names of the modules that log, separated by ';'). Without them
    /// logging stays off.
    /// </summary>
    public class LogRegistryMonitor
    {
        public const string RegistryKey = @"Software\OutlookEmail";

        public bool IsEnabled { get; private set; }

        public string LogModules { get; private set; }

        /// <summary>
        /// The name under which this program's own module is listed in LogModules.
        /// </summary>
        public string ModuleID { get { return "OutlookEmail"; } }

        public LogRegistryMonitor()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKey))
            {
                if (key != null)
                {
                    IsEnabled = Convert.ToInt32(key.GetValue("LogEnabled", 0)) == 1;
                    LogModules = Convert.ToString(key.GetValue("LogModules", String.Empty));
                }
            }
        }
    }
}
