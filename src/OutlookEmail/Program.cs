/*
 * Runs a command-line send. It parses '*'-separated key=value arguments into static fields, then
 * checks a license stored under a folder derived from the printer and OEM id. After that,
 * InputParser parses the input file and Email.SendEmail receives the result; the code SendEmail
 * returns becomes the process exit code. Main must fill oemID, port and printer before
 * ValidateLicenseFile runs, because that method reads them to build filesPath and host. logMonitor
 * is created at the top of both branches, since every Utils.WriteLog call, including those in
 * ValidateLicenseFile, reads it. Exit codes are -1 for missing or invalid arguments or an empty
 * parse, 15 for a failed license check, and otherwise SendEmail's code.
 */
using Microsoft.Win32;
using IxleFenComponent.EmailOutlookComponentNamespace;
using Ops;
using ServiceClient;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace OutlookEmail
{
    public class Program
    {
        /// <summary>
        /// Settings filled once by Main's parsing loop and later read by ValidateLicenseFile, so
        /// parsing has to finish before the license check.
        /// </summary>
        private static string oemID;
        private static string port;
        private static string inputFile;
        /// <summary>
        /// Set only by a bare "silent" entry. It hides the SendEmail error window but not the
        /// license error window.
        /// </summary>
        private static bool silent;
        private static string printer;
        /// <summary>
        /// filesPath and host are outputs of ValidateLicenseFile, not of parsing. host is set only
        /// when the printer is remote.
        /// </summary>
        private static string filesPath;
        private static string host;

        // Logging Variables //////////////////////////////////////////////////////////////
        public static LogRegistryMonitor logMonitor ;
        ///////////////////////////////////////////////////////////////////////////////////

        [STAThread]
        public static int Main(string[] args)
        {
            // A null or empty argument list skips straight to the else branch, which logs the call
            // and then reaches Exit(-1) after it.
            if (args != null && args.Count() > 0)
            {
                // Must come before the first Utils.WriteLog, which dereferences logMonitor for its
                // modules, module id and enabled flag.
                logMonitor = new LogRegistryMonitor();

                // Each log call passes the current source file name and line from a StackFrame
                // built with file info. Without debug symbols, these come back as null and 0.
                Utils.WriteLog(logMonitor.LogModules, logMonitor.ModuleID,
                    logMonitor.IsEnabled, Utils.LogClient,
                    Path.GetFileName(new StackFrame(true).GetFileName()),
                    new StackFrame(true).GetFileLineNumber(),"TRACE",
                    "Main : start");

                //read command line input
                String allParams = String.Empty;
                // The arguments are rejoined with single spaces, so a value the shell split at a
                // space is whole again before the '*' split. For example, args "file=C:\My" and
                // "Docs\in.txt*oem=A1" become "file=C:\My Docs\in.txt*oem=A1".
                foreach (var arg in args) allParams += arg + " ";
                allParams = allParams.TrimEnd();
                Utils.WriteLog(logMonitor.LogModules, logMonitor.ModuleID,
                    logMonitor.IsEnabled, Utils.LogClient,
                    Path.GetFileName(new StackFrame(true).GetFileName()),
                    new StackFrame(true).GetFileLineNumber(), "TRACE",
                    "Main : after reading command line parameters");
                
                // Each '*'-separated entry is key=value. Keys match case-insensitively through
                // ToLower, and unknown keys fall through the switch and are ignored.
                String[] entries = allParams.Split('*');
                foreach (String entry in entries)
                {
                    // Trim drops the spaces beside each '*'. For example, "file=a.txt * oem=A1"
                    // gives the entries "file=a.txt" and "oem=A1".
                    String[] pair = entry.Trim().Split('=');
                    switch (pair[0].ToLower())
                    {
                        case "file":
                            inputFile = pair[1];
                            break;

                        case "oem":
                            oemID = pair[1];
                            break;

                        case "port":
                            port = pair[1];
                            break;

                        case "printer":
                            printer = pair[1];
                            break;

                        // Unlike the other keys, silent needs no value; its presence alone sets
                        // the flag.
                        case "silent":
                            silent = true;
                            break;
                    }
                }

                Utils.WriteLog(logMonitor.LogModules, logMonitor.ModuleID,
                    logMonitor.IsEnabled, Utils.LogClient,
                    Path.GetFileName(new StackFrame(true).GetFileName()),
                    new StackFrame(true).GetFileLineNumber(), "TRACE",
                    "Main : after parsing command line parameters");

                // printer must be checked here because ValidateLicenseFile calls
                // printer.StartsWith on it directly. inputFile must also exist on disk, not just
                // be named.
                if (string.IsNullOrEmpty(inputFile) || !File.Exists(inputFile)
                    || string.IsNullOrEmpty(oemID) || string.IsNullOrEmpty(port)
                    || string.IsNullOrEmpty(printer))
                {
                    Utils.WriteLog(logMonitor.LogModules, logMonitor.ModuleID,
                    logMonitor.IsEnabled, Utils.LogClient,
                    Path.GetFileName(new StackFrame(true).GetFileName()),
                    new StackFrame(true).GetFileLineNumber(), "ERROR",
                    "Main: invalid arguments ");
                    // Returning from Main also gives the process exit code -1, the same as the
                    // Exit(-1) paths.
                    return -1;
                }

                Utils.WriteLog(logMonitor.LogModules, logMonitor.ModuleID,
                    logMonitor.IsEnabled, Utils.LogClient,
                    Path.GetFileName(new StackFrame(true).GetFileName()),
                    new StackFrame(true).GetFileLineNumber(), "TRACE",
                    "Main : before validating license");

                // Besides its result, this call sets filesPath and host as static state.
                if (ValidateLicenseFile())
                {
                    InputParser parser = new InputParser();

                    Utils.WriteLog(logMonitor.LogModules, logMonitor.ModuleID,
                        logMonitor.IsEnabled, Utils.LogClient,
                        Path.GetFileName(new StackFrame(true).GetFileName()),
                        new StackFrame(true).GetFileLineNumber(), "TRACE",
                        "Main : after creating file parser");

                    KeyValuePair<EmailOutlookPreset, string>? result = parser.Parse(inputFile);

                    Utils.WriteLog(logMonitor.LogModules, logMonitor.ModuleID,
                        logMonitor.IsEnabled, Utils.LogClient,
                        Path.GetFileName(new StackFrame(true).GetFileName()),
                        new StackFrame(true).GetFileLineNumber(), "TRACE",
                        "Main : after parsing input file");

                    // A nullable result with no value leads to Exit(-1) in the else branch below,
                    // without calling SendEmail.
                    if (result.HasValue)
                    {
                        Utils.WriteLog(logMonitor.LogModules, logMonitor.ModuleID,
                                               logMonitor.IsEnabled, Utils.LogClient,
                                               Path.GetFileName(new StackFrame(true).GetFileName()),
                                               new StackFrame(true).GetFileLineNumber(), "TRACE",
                                               "Main : after ending parsing - not null result");

                        Email email = new Email();

                        Utils.WriteLog(logMonitor.LogModules, logMonitor.ModuleID,
                                               logMonitor.IsEnabled, Utils.LogClient,
                                               Path.GetFileName(new StackFrame(true).GetFileName()),
                                               new StackFrame(true).GetFileLineNumber(), "TRACE",
                                               "Main : after creating Email object");

                        // The code treats the returned string "0" as success. The same string
                        // becomes the exit code through Convert.ToInt32 below.
                        string errorCode = email.SendEmail(result.Value);

                        Utils.WriteLog(logMonitor.LogModules, logMonitor.ModuleID,
                                               logMonitor.IsEnabled, Utils.LogClient,
                                               Path.GetFileName(new StackFrame(true).GetFileName()),
                                               new StackFrame(true).GetFileLineNumber(), "TRACE",
                                               "Main : after SendEmail " + errorCode);

                        // The window appears only for a nonzero code when silent was not given.
                        // The exit code is set either way.
                        if (!silent && errorCode != "0")
                        {
                            Utils.WriteLog(logMonitor.LogModules, logMonitor.ModuleID,
                                    logMonitor.IsEnabled, Utils.LogClient,
                                    Path.GetFileName(new StackFrame(true).GetFileName()),
                                    new StackFrame(true).GetFileLineNumber(), "ERROR",
                                    "Main : SendEmail ended with error : " + errorCode);
                            // ShowDialog blocks until the window closes. Only then is the window's
                            // waitErrorThread aborted and the window closed, before the process
                            // exits.
                            ErrorMessageWindow errorMessageWindow = new ErrorMessageWindow(errorCode);
                            errorMessageWindow.ShowDialog();
                            errorMessageWindow.waitErrorThread.Abort();
                            errorMessageWindow.Close();
                        }

                        // Environment.Exit ends the process here, so nothing after this point in
                        // Main runs on this path.
                        Environment.Exit(Convert.ToInt32(errorCode));
                    }
                    else
                    {
                        Environment.Exit(-1);
                    }
                }
                else
                {
                    Utils.WriteLog(logMonitor.LogModules, logMonitor.ModuleID,
                               logMonitor.IsEnabled, Utils.LogClient,
                               Path.GetFileName(new StackFrame(true).GetFileName()),
                               new StackFrame(true).GetFileLineNumber(), "TRACE",
                               "Main : invalid license file");

                    // A failed license check always shows the window with code 15, even when
                    // silent is set, and exits with 15.
                    int errCode = 15;
                    ErrorMessageWindow errorMessageWindow = new ErrorMessageWindow(errCode.ToString());
                    errorMessageWindow.ShowDialog();
                    errorMessageWindow.waitErrorThread.Abort();
                    errorMessageWindow.Close();
                    Environment.Exit(errCode);
                }

            }
            else
            {
                logMonitor = new LogRegistryMonitor();

                Utils.WriteLog(logMonitor.LogModules, logMonitor.ModuleID,
                    logMonitor.IsEnabled, Utils.LogClient,
                    Path.GetFileName(new StackFrame(true).GetFileName()),
                    new StackFrame(true).GetFileLineNumber(), "ERROR",
                    "Main: call with no arguments ");
            }

            // Reached only from the no-argument branch. Every path of the argument branch has
            // already returned or called Environment.Exit.
            Environment.Exit(-1);

            return -1;
        }


        /// <summary>
        /// Builds filesPath from the registry, the printer and oemID, then checks the license data
        /// there. It returns false if either check fails. It relies on Main having set oemID, port,
        /// printer and logMonitor, and it leaves host and filesPath set for later use.
        /// </summary>
        static bool ValidateLicenseFile()
        {
            string v = Assembly.GetEntryAssembly().GetName().Version.Major.ToString();
            string key = @"SOFTWARE\Prilaria\novaPDF  " + v;
            // OpenSubKey opens read-only and returns null when the key is absent. In that case k2
            // stays null and a default base folder is chosen below.
            RegistryKey subkey = Registry.CurrentUser.OpenSubKey(key);

            // Stays null unless ClientPath is read successfully, and the remote-printer branch
            // tests exactly that.
            string k2 = null;

            if (subkey != null)
            {
                Utils.WriteLog(logMonitor.LogModules, logMonitor.ModuleID,
                                   logMonitor.IsEnabled, Utils.LogClient,
                                   Path.GetFileName(new StackFrame(true).GetFileName()),
                                   new StackFrame(true).GetFileLineNumber(), "TRACE",
                                   "ValidateLicenseFile : not null registry key");

                try
                {
                    // If ClientPath is absent, GetValue returns null and ToString throws. The
                    // empty catch absorbs this and leaves k2 null, so the default base folder is
                    // used.
                    k2 = subkey.GetValue("ClientPath").ToString();
                    // A backslash is added only when ClientPath does not already end with one, so
                    // the separator is never doubled.
                    // The host and port folder is added once the host is known, below.
                    k2 += (k2.EndsWith(@"\") ? String.Empty : @"\") + @"Prilaria\novaPDF " + v + @"\" + oemID + @"\";
                }
                catch { }

                // Reached whether or not the read succeeded, because the catch keeps control
                // inside this block, so the handle is released on both paths.
                subkey.Close();
            }

            // A printer starting with a backslash is taken to be remote, in \\host\name form. For
            // example, "\\srv01\Laser" gives "srv01\Laser" after Substring(2), and then host
            // "srv01".
            if (printer.StartsWith(@"\"))
            {
                Utils.WriteLog(logMonitor.LogModules, logMonitor.ModuleID,
                                   logMonitor.IsEnabled, Utils.LogClient,
                                   Path.GetFileName(new StackFrame(true).GetFileName()),
                                   new StackFrame(true).GetFileLineNumber(), "TRACE",
                                   "ValidateLicenseFile : remote printer : " + printer);
                string remoteComp = printer.Substring(2);
                host = remoteComp.Substring(0, remoteComp.IndexOf(@"\"));
                // Without a ClientPath, the per-user roaming AppData folder is the base. For
                // example, host srv01 and port 9100 end the path with "srv01_9100\Config".
                if (String.IsNullOrEmpty(k2))
                {
                    filesPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                        + @"\Softland\novaPDF " + v + @"\" + oemID + @"\" + host + "_" + port + @"\Config";
                }
                else
                {
                    // k2 already ends in a backslash after the build above, so host_port\Config is
                    // appended directly.
                    filesPath = k2 + host + "_" + port + @"\Config";
                }
            }
            else
            {
                // Local printers use the machine-wide CommonApplicationData folder with only the
                // version and oemID appended. No host, port, Config folder or ClientPath is
                // involved.
                filesPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                    + @"\Softland\novaPDF " + Assembly.GetEntryAssembly().GetName().Version.Major + @"\" + oemID;
            }

            Utils.WriteLog(logMonitor.LogModules, logMonitor.ModuleID,
                   logMonitor.IsEnabled, Utils.LogClient,
                   Path.GetFileName(new StackFrame(true).GetFileName()),
                   new StackFrame(true).GetFileLineNumber(), "TRACE",
                   "ValidateLicenseFile : files path is : " + filesPath);

            // Both checks must pass: the key read for oemID from filesPath must equal oemID, and
            // ValidLicense must accept it. Because of ||, ValidLicense is not called when the key
            // does not match.
            if (oemID != UtilOps.GetKey(oemID, @"KMI", FileType.DAT, filesPath, false)
                || !UtilOps.ValidLicense(oemID, filesPath))
            {
                Utils.WriteLog(logMonitor.LogModules, logMonitor.ModuleID,
                       logMonitor.IsEnabled, Utils.LogClient,
                       Path.GetFileName(new StackFrame(true).GetFileName()),
                       new StackFrame(true).GetFileLineNumber(), "ERROR",
                       "ValidateLicenseFile : Invalid license file");
                return false;
            }


            Utils.WriteLog(logMonitor.LogModules, logMonitor.ModuleID,
                                   logMonitor.IsEnabled, Utils.LogClient,
                                   Path.GetFileName(new StackFrame(true).GetFileName()),
                                   new StackFrame(true).GetFileLineNumber(), "TRACE",
                                   "ValidateLicenseFile : after validating license");



            return true;
        }
    }
}
