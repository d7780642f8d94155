using System;
using System.IO;
using System.Linq;

namespace ServiceClient
{
    public static class Utils
    {
        /// <summary>
        /// The log file, in the temp folder.
        /// </summary>
        public static readonly string LogClient = Path.Combine(Path.GetTempPath(), "OutlookEmail.log");

        /// <summary>
        /// Appends one line (time, level, file:line, message) to the log file, only when logging
        /// is enabled and moduleID is among logModules. A failing write is ignored, so logging
        /// never stops the mail.
        /// </summary>
        public static void WriteLog(string logModules, string moduleID, bool isEnabled, string logClient,
            string fileName, int lineNumber, string level, string message)
        {
            if (!isEnabled || String.IsNullOrEmpty(logModules)
                || !logModules.Split(';').Select(m => m.Trim()).Contains(moduleID))
            {
                return;
            }

            try
            {
                File.AppendAllText(logClient, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + level + " "
                    + fileName + ":" + lineNumber + " " + message + Environment.NewLine);
            }
            catch { }
        }
    }
}
