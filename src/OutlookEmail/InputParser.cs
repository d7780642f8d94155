/*
 * Reads a UTF-16 settings file line by line into an EmailOutlookPreset and pairs it with the
 * attachment path taken from the file's first line. Parse walks a fixed line layout. It starts
 * with header lines, then an optional template section whose subject, body and other-files blocks
 * each run until an END marker, then nineteen one-per-line settings and a final
 * backslash-separated address line. A single counter tracks the current line, so where every later
 * field sits depends on how many lines the template blocks used. Each step writes a TRACE entry
 * through Utils.WriteLog, and any exception ends the parse with an ERROR entry and a null result.
 */
using ServiceClient;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using IxleFenComponent.EmailOutlookComponentNamespace;
using System.Net.Mail;
using System.Xml.Serialization;
using System.Windows;
namespace OutlookEmail
{
    /// <summary>
    /// Keeps the last parsed preset in OutlookPreset as well as returning it, so Parse calls on one
    /// shared instance all write to the same property.
    /// </summary>
    public class InputParser
    {
        /// <summary>
        /// Replaced with a new preset at the start of each parse of an existing file. After a
        /// failed parse it still holds the partly filled preset, even though Parse returns null.
        /// </summary>
        public EmailOutlookPreset OutlookPreset { get; set; }
        /// <summary>
        /// Returns the preset as Key and the raw first line as Value. It returns null when the file
        /// does not exist or when any step throws, for example on a missing line, a non-numeric
        /// importance value or too few address parts, so callers must check HasValue before using
        /// the pair.
        /// </summary>
        public KeyValuePair<EmailOutlookPreset, string>? Parse(string filePath)
        {
            // Every log call captures a StackFrame with source info, so the file name and line
            // number it records depend on symbol files being available at run time.
            Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : start");
            if (File.Exists(filePath))
            {
                Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : file exists");
                try
                {
                    // read file pointer
                    OutlookPreset = new EmailOutlookPreset();

                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : after creating OutlookEmailPreset");

                    // read attach path
                    string attachFilePath = null;
                    // Decoded as UTF-16 little-endian. Every later read indexes into this array,
                    // so a file with too few lines raises IndexOutOfRangeException, which the
                    // catch below turns into a null result.
                    string[] strLines = File.ReadAllLines(filePath, Encoding.Unicode);
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : after reading all lines");
                    // The attachment path is kept verbatim: unlike most text fields it is not
                    // trimmed and the <null> placeholder is not removed.
                    attachFilePath = strLines[0];
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : attach file path is " + attachFilePath);
                    // Index 1 is never read. Here and below a flag is true only when its trimmed
                    // line is exactly "1"; "0", "true" or an empty line all give false.
                    OutlookPreset.ShowWindow = ((strLines[2].Trim() == "1") ? true : false);
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : show window is " + OutlookPreset.ShowWindow);

                    // Index 4 is skipped and template text starts at index 5. When index 3 is not
                    // BEGIN TEMPLATE (compared in upper case, so any casing matches), the counter
                    // stays at 5 and the increment further down makes index 6 the lookup-address
                    // line.
                    int counter = 5;

                    // if it is not default template then read subject
                    if (strLines[3].ToUpper() == "BEGIN TEMPLATE")
                    {
                        // Subject lines are collected until a line equal to END SUBJECT in any
                        // casing. A newline is appended after each line, so a multi-line subject
                        // keeps its line breaks.
                        for (; strLines[counter].ToUpper() != "END SUBJECT"; counter++)
                            OutlookPreset.Subject += strLines[counter] + Environment.NewLine;
                        // The placeholder is removed after joining, so a line holding only <null>
                        // still leaves its newline. A subject made of that single line becomes
                        // just a newline here and an empty string after the trim below.
                        OutlookPreset.Subject = OutlookPreset.Subject.Replace("<null>", "");
                        // Drops the Environment.NewLine added after the last line (two characters
                        // on Windows, one elsewhere). For example, "Hello" and "World" become
                        // "Hello\r\nWorld" on Windows.
                        OutlookPreset.Subject = OutlookPreset.Subject.Substring(0, OutlookPreset.Subject.Length - Environment.NewLine.Length);
                        Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : subject is " + OutlookPreset.Subject);
                        // Moves past the END SUBJECT line and the one after it, so body text
                        // starts two lines below the marker. For example, END SUBJECT at index 7
                        // puts the first body line at index 9.
                        counter = counter + 2;

                        // The body is built the same way as the subject, with the same placeholder
                        // removal and trailing-newline trim, and stops at END BODY.
                        for (; strLines[counter].ToUpper() != "END BODY"; counter++)
                            OutlookPreset.Body += strLines[counter] + Environment.NewLine;
                        OutlookPreset.Body = OutlookPreset.Body.Replace("<null>", "");
                        OutlookPreset.Body = OutlookPreset.Body.Substring(0, OutlookPreset.Body.Length - Environment.NewLine.Length);
                        Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : body is " + OutlookPreset.Body);
                        // Same two-line skip as after the subject, landing on the first
                        // other-files line.
                        counter = counter + 2;

                        
                        for (; strLines[counter].ToUpper() != "END OTHER"; counter++)
                            OutlookPreset.OtherFiles += strLines[counter] + "\\r\\n";
                        OutlookPreset.OtherFiles = OutlookPreset.OtherFiles.Replace("<null>", "");
                        OutlookPreset.OtherFiles = OutlookPreset.OtherFiles.Substring(0, OutlookPreset.OtherFiles.Length - 4);
                        Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : other files is " + OutlookPreset.OtherFiles);
                    }

                    //read lookup address option
                    counter++;
                    // The counter++ just above steps past the END OTHER line, or from 5 to 6 when
                    // there is no template. Nineteen settings follow, one per line, each read with
                    // a post-increment, so these statements must stay in the same order as the
                    // file.
                    OutlookPreset.LookupAddress = ((strLines[counter++].Trim() == "1") ? true : false);
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : lookup address is " + OutlookPreset.LookupAddress);

                    OutlookPreset.AttachPDF = ((strLines[counter++].Trim() == "1") ? true : false);
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : attach pdf is " + OutlookPreset.AttachPDF);

                    OutlookPreset.AttachOtherFiles = ((strLines[counter++].Trim() == "1") ? true : false);
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : attach other files is " + OutlookPreset.AttachOtherFiles);

                    OutlookPreset.ChangeExtension = ((strLines[counter++].Trim() == "1") ? true : false);
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : change extension is " + OutlookPreset.ChangeExtension);

                    // The value is trimmed before the placeholder is removed, so a line of spaces
                    // around <null> ends up empty.
                    OutlookPreset.ExtensionText = strLines[counter++].Trim();
                    OutlookPreset.ExtensionText = OutlookPreset.ExtensionText.Replace("<null>", "");
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : extension text is " + OutlookPreset.ExtensionText);

                    OutlookPreset.PasswordProtection = ((strLines[counter++].Trim() == "1") ? true : false);
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : password protection is " + OutlookPreset.PasswordProtection);

                    // The zip password is trimmed but the <null> placeholder is kept as is, and
                    // the log entry records only that it was read, not its value.
                    OutlookPreset.ZipPassword = strLines[counter++].Trim();
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : zip pass read");

                    OutlookPreset.Compress = ((strLines[counter++].Trim() == "1") ? true : false);
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : compress is " + OutlookPreset.Compress);

                    OutlookPreset.SendAsText = ((strLines[counter++].Trim() == "1") ? true : false);
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : send as text is " + OutlookPreset.SendAsText);

                    OutlookPreset.Category = strLines[counter++].Trim();
                    OutlookPreset.Category = OutlookPreset.Category.Replace("<null>", "");
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : category is " + OutlookPreset.Category);

                    // Convert.ToInt32 throws on non-numeric text, which ends the parse. A number
                    // with no matching enum member is still accepted by the cast and kept as that
                    // numeric value. Sensitivity below follows the same rule.
                    OutlookPreset.Importance = (ImportanceLevel)Convert.ToInt32(strLines[counter++].Trim());
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : importance is " + OutlookPreset.Importance);

                    OutlookPreset.Sensitivity = (SensitivityLevel)(Convert.ToInt32(strLines[counter++].Trim()));
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : sensitivity is " + OutlookPreset.Sensitivity);

                    OutlookPreset.AddDefaultSignature = ((strLines[counter++].Trim() == "1") ? true : false);
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : add default signature is " + OutlookPreset.AddDefaultSignature);

                    OutlookPreset.RequestDeliveryReceipt = ((strLines[counter++].Trim() == "1") ? true : false);
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : request delivery receipt is " + OutlookPreset.RequestDeliveryReceipt);

                    OutlookPreset.RequestReadReceipt = ((strLines[counter++].Trim() == "1") ? true : false);
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : request read receipt is " + OutlookPreset.RequestReadReceipt);

                    OutlookPreset.NoForward = ((strLines[counter++].Trim() == "1") ? true : false);
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : no forward is " + OutlookPreset.NoForward);

                    OutlookPreset.NoReply = ((strLines[counter++].Trim() == "1") ? true : false);
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : no reply is " + OutlookPreset.NoReply);

                    OutlookPreset.NoReplyAll = ((strLines[counter++].Trim() == "1") ? true : false);
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : no reply all is " + OutlookPreset.NoReplyAll);

                    OutlookPreset.DeleteAfterSend = ((strLines[counter++].Trim() == "1") ? true : false);
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : delete after send is " + OutlookPreset.DeleteAfterSend);

                    // Skips two lines after the last flag. Without a template the flags fill
                    // indices 6 to 24 and the counter reaches 25, so the address line is read from
                    // index 27.
                    counter = counter + 2;
                    // The address line holds From, To, CC and BCC separated by single backslashes.
                    // Fewer than four parts throws on the missing index, and extra parts are
                    // ignored. Each part may be <null> to mean empty, and none of them is trimmed.
                    string[] strEmailAddresses = strLines[counter].Split('\\');
                    OutlookPreset.FromAddress = strEmailAddresses[0];
                    OutlookPreset.FromAddress = OutlookPreset.FromAddress.Replace("<null>", "");
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : from address is " + OutlookPreset.FromAddress);

                    OutlookPreset.ToAddress = strEmailAddresses[1];
                    OutlookPreset.ToAddress = OutlookPreset.ToAddress.Replace("<null>", "");
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : to address is " + OutlookPreset.ToAddress);

                    OutlookPreset.CCAddress = strEmailAddresses[2];
                    OutlookPreset.CCAddress = OutlookPreset.CCAddress.Replace("<null>", "");
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : cc address is " + OutlookPreset.CCAddress);

                    OutlookPreset.BCCAddress = strEmailAddresses[3];
                    OutlookPreset.BCCAddress = OutlookPreset.BCCAddress.Replace("<null>", "");
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "Parse : bcc address is " + OutlookPreset.BCCAddress);

                    // The key is the same preset object that the OutlookPreset property refers to,
                    // so changes through either are seen by both.
                    return (new KeyValuePair<EmailOutlookPreset, string>(OutlookPreset, attachFilePath));
                }
                catch (Exception ex)
                {
                    // Any exception from the try block is only logged with its message, and
                    // control falls through to return null.
                    Utils.WriteLog(Program.logMonitor.LogModules, Program.logMonitor.ModuleID, Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "ERROR", "Parse: error parsing the file " + ex.Message);
                }
            }
            // Also reached directly when the file does not exist. In that case only the start
            // entry above has been logged.
            return null;
        }
    }
}
