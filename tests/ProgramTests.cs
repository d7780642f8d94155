/*
 * Runs the built program under mono as a separate process and checks its exit status and running
 * time. It also checks ErrorMessageWindow's label text, and that logging follows registry settings
 * under the current user. The tests share OUTLOOK_STUB_DIR, Program.logMonitor, the registry key
 * and the log file, and the assembly turns off parallel test runs.
 */
using Microsoft.Win32;
using ServiceClient;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace OutlookEmail.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// -1, as the system reports a process's exit status.
        /// </summary>
        private const int MinusOne = 255;

        /// <summary>
        /// Starts the built program as users do, under mono, and waits for it to end.
        /// </summary>
        private static int Run(string arguments, out TimeSpan took)
        {
            // The assembly path is quoted so that a path with spaces stays one argument.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(Program).Assembly.Location + "\" " + arguments) { UseShellExecute = false };
            Stopwatch watch = Stopwatch.StartNew();
            using (Process process = Process.Start(start))
            {
                // The one-minute limit fails the test instead of letting a hung program block the
                // run.
                Assert.True(process.WaitForExit(60000));
                took = watch.Elapsed;
                return process.ExitCode;
            }
        }

        [Fact]
        public void MissingValuesExitWithMinusOneAndNoWindow()
        {
            TimeSpan took;
            Assert.Equal(MinusOne, Run("", out took));

            // Only the PDF exists in the new folder, so this job file name points at nothing.
            string absent = new Job().Pdf + ".job";
            // All the values go in one quoted argument, as key=value pairs separated by asterisks.
            Assert.Equal(MinusOne, Run("\"file=" + absent + "*oem=7*port=9100*printer=PDF\"", out took));
            // A window would stay open for seconds; the program ends before it could show one.
            Assert.True(took < TimeSpan.FromSeconds(4), took.ToString());
        }

        [Fact]
        public void TheLicenceIsRefusedEvenWhenSilentAndTheWindowClosesItself()
        {
            string jobFile = new Job().Write().Replace('/', '\\');

            TimeSpan took;
            Assert.Equal(15, Run("\"file=" + jobFile + "*oem=7*port=9100*printer=PDF*silent\"", out took));
        }

        [Fact]
        public void ErrorWindowShowsTheCodesMessageOrTheTextAndClosesItself()
        {
            using (ErrorMessageWindow exception = new ErrorMessageWindow("Could not write the file."))
            {
                Assert.Equal("Could not write the file.", exception.Controls.OfType<Label>().Single().Text);
            }

            // A text that is a known code, such as "16", is replaced by that code's message.
            using (ErrorMessageWindow window = new ErrorMessageWindow("16"))
            {
                Assert.Equal("One of the other files to attach was not found.", window.Controls.OfType<Label>().Single().Text);
                // ShowDialog returns only after the window closes, so the test would hang if the
                // window did not close itself.
                window.ShowDialog();
                window.waitErrorThread.Abort();
                window.Close();
            }
        }

        [Fact]
        public void LoggingWritesOnlyWhenTheRegistryTurnsItOnForThisModule()
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(LogRegistryMonitor.RegistryKey))
                {
                    key.SetValue("LogEnabled", 1, RegistryValueKind.DWord);
                    // Logging is expected only while LogEnabled is 1 and this semicolon list names
                    // OutlookEmail.
                    key.SetValue("LogModules", "Service;OutlookEmail");
                }
                Assert.True(LogGrowsOnParse());

                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(LogRegistryMonitor.RegistryKey))
                {
                    key.SetValue("LogModules", "Service");
                }
                Assert.False(LogGrowsOnParse());
            }
            finally
            {
                // Passing false avoids an exception if the key is already gone.
                Registry.CurrentUser.DeleteSubKeyTree(LogRegistryMonitor.RegistryKey, false);
            }
            Assert.False(LogGrowsOnParse());
        }

        private static bool LogGrowsOnParse()
        {
            // Each new Job puts a new LogRegistryMonitor into Program.logMonitor before parsing. A
            // missing log file counts as length 0.
            long before = File.Exists(Utils.LogClient) ? new FileInfo(Utils.LogClient).Length : 0;
            new Job().Parse();
            return File.Exists(Utils.LogClient) && new FileInfo(Utils.LogClient).Length > before;
        }
    }
}
