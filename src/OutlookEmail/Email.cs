/*
 * Builds one Outlook mail from a preset and a PDF path through Outlook automation, then either
 * sends it or opens it for editing. SendEmail logs on to MAPI and fills in recipients,
 * attachments, flags and body from the preset. It returns a status string: "0" on success, "12",
 * "13" or "16" from early checks, or an exception's message. When compression is on, the
 * attachments are packed into one DotNetZip archive in the temp folder, which is attached instead
 * of them and deleted afterwards. A trace line follows almost every step, so the last line in the
 * log shows how far a failed call got.
 */
using Microsoft.Office.Interop.Outlook;
using Ionic.Zip;
using CryptUtil;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ServiceClient;
using System.IO;
using System.Web;

namespace OutlookEmail
{
    /// <summary>
    /// Holds no state between calls: each SendEmail call creates its own Outlook application
    /// object, archive object and mail item.
    /// </summary>
    public class Email
    {
        /// <summary>
        /// emailData.Key carries the preset options and emailData.Value the PDF path, which also
        /// names the archive even when AttachPDF is off. Returns "0" once the item was sent or its
        /// window returned. Returns "12" when recipients do not resolve for a silent send, "13"
        /// when the PDF is wanted but missing, "16" when a listed extra file is missing, and the
        /// exception message on any other failure. An early return leaves the item neither sent nor
        /// shown.
        /// </summary>
        public string SendEmail(KeyValuePair<IxleFenComponent.EmailOutlookComponentNamespace.EmailOutlookPreset, string> emailData)
        {
            // Both are released in finally, however the call ends.
            ZipFile zip = null;
            // Stays empty unless the compressed path names an archive; the finally block checks
            // this path to remove the temp file.
            string strZippedFile = string.Empty;
            try
            {

                // Each trace call passes the module settings from Program.logMonitor, then the
                // source file name and line read from a new StackFrame with file info, then a
                // level and a message.
                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : before creating app instance");
                // The Outlook Application object is created through COM; if this fails, the
                // exception is caught below and its message is returned.
                Application outlook = new Application();


                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after creating app instance");
                NameSpace mapiNamespace = outlook.GetNamespace("MAPI");

                                
                // Logs on with the profile name "Outlook", leaving the other arguments as
                // Type.Missing so their COM defaults apply.
                mapiNamespace.Logon("Outlook", Type.Missing, Type.Missing, Type.Missing);
                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after logon");
                // The archive object is made whether or not Compress is set, and the finally block
                // disposes it; it is saved to disk only in the compressed path.
                zip = new ZipFile();
                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after creating zip instance");

                // CreateItem returns a general item object, which is cast to MailItem; nothing is
                // saved or sent until the end of the method.
                MailItem newMail = (MailItem)outlook.CreateItem(OlItemType.olMailItem);
                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after creating email item");

                if (!string.IsNullOrEmpty(emailData.Key.ToAddress))
                {
                    foreach (string a in emailData.Key.ToAddress.Split(';'))
                    {
                        if (!string.IsNullOrEmpty(a))
                        {
                            newMail.Recipients.Add(a.Trim());
                        }
                    }
                }


                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after setting to address");

                if (!string.IsNullOrEmpty(emailData.Key.CCAddress))
                {
                    // Unlike To, CC is set as one string with only its outer spaces trimmed, so
                    // several addresses keep whatever separators the preset holds.
                    newMail.CC = emailData.Key.CCAddress.Trim();

                }



                // The message reads CC back from the mail item, not from the preset.
                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after setting cc address " + newMail.CC);



                if (!string.IsNullOrEmpty(emailData.Key.BCCAddress))
                {
                    // BCC follows the same rule as CC: one string, trimmed at the ends, not split.
                    newMail.BCC = emailData.Key.BCCAddress.Trim();
                }

                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after setting bcc address " + newMail.BCC);

                // Names are resolved only for a silent send, and because of the short-circuit
                // ResolveAll is not called when the window is shown. A false result stops the call
                // with "12" before any attachment is touched, so no archive exists yet.
                if (!(emailData.Key.ShowWindow) && !newMail.Recipients.ResolveAll())
                {
                    return "12";
                }

                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after resolving all recipients");



                // With Compress on, the PDF and the extra files go into one archive that becomes
                // the only attachment; otherwise each file is attached on its own. Both branches
                // check files in the same order and return the same codes.
                if (emailData.Key.Compress)
                {

                    ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : compress is set");

                    if (emailData.Key.PasswordProtection)
                    {
                        // The stored password is decrypted by BelleVia.DecryptString and set
                        // before any AddFile call. DotNetZip applies Password only to entries
                        // added after it is set, so this must stay above the AddFile calls.
                        zip.Password = BelleVia.DecryptString(emailData.Key.ZipPassword, BelleVia.STRING_ENCRYPTION_PASSWORD);
                    }



                    if (emailData.Key.AttachPDF)
                    {
                        if (System.IO.File.Exists(emailData.Value))
                        {
                            // The empty directory argument puts the entry at the root of the
                            // archive under its bare file name.
                            zip.AddFile(emailData.Value, "");
                        }
                        else
                        {
                            // Returning here leaves the archive unsaved and nothing attached; the
                            // finally block still disposes the zip object.
                            return "13";
                        }
                    }


                    ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after attaching the PDF file");

                    if (emailData.Key.AttachOtherFiles)
                    {
                        if (!string.IsNullOrEmpty(emailData.Key.OtherFiles))
                        {
                            // The separator is the literal four-character text backslash, r,
                            // backslash, n, not a line break, because each \\ in this non-verbatim
                            // string stands for one backslash. Two paths stored as
                            // "C:\a.txt\r\nC:\b.txt" with those literal characters split into
                            // "C:\a.txt" and "C:\b.txt".
                            string[] files = emailData.Key.OtherFiles.Split(new string[] { "\\r\\n" }, StringSplitOptions.None);
                            // The first path that does not exist ends the call with "16", even
                            // though earlier files may already be in the archive.
                            foreach (string file in files)
                            {
                                if (System.IO.File.Exists(file))
                                {
                                    zip.AddFile(file, "");
                                }
                                else
                                {
                                    return "16";
                                }
                            }
                        }
                    }

                    ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after attaching other files");


                    // The archive is named after the PDF. For example, "C:\out\Report.pdf" gives
                    // "Report.zip", or "Report." plus ExtensionText when ChangeExtension is set,
                    // placed in the temp folder. Whatever case the extension has, only it is
                    // changed.
                    int xchar = emailData.Value.LastIndexOf("\\");
                    // With no backslash in the path, LastIndexOf gives -1 and Substring(0) keeps
                    // the whole value as the name.
                    strZippedFile = emailData.Value.Substring(xchar + 1);
                    if (emailData.Key.ChangeExtension)
                    {
                        strZippedFile = Path.ChangeExtension(strZippedFile, "." + emailData.Key.ExtensionText);
                    }
                    else
                    {
                        strZippedFile = Path.ChangeExtension(strZippedFile, ".zip");
                    }

                    // GetTempPath ends with a directory separator, so plain concatenation gives a
                    // full path such as the temp folder followed by "Report.zip".
                    strZippedFile = Path.GetTempPath() + strZippedFile;

                    // Attachments.Add below reads the file from this path, so Save has to come
                    // first.
                    zip.Save(strZippedFile);

                    ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after saving attachments zip ");

                    // Only the archive is attached in this branch; the PDF and other files reach
                    // the mail through it alone.
                    newMail.Attachments.Add(strZippedFile, Type.Missing, Type.Missing, Type.Missing);

                    ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after adding email attachments zip ");
                }
                else
                {
                    ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : acompress is not set ");

                    // Without compression each file is attached from its own path. A "13" or "16"
                    // return can leave some files already attached to an item that is then neither
                    // sent nor shown.
                    if (emailData.Key.AttachPDF)
                    {
                        if (System.IO.File.Exists(emailData.Value))
                        {
                            newMail.Attachments.Add(emailData.Value, Type.Missing, Type.Missing, Type.Missing);
                        }
                        else
                        {
                            return "13";
                        }
                    }

                    ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after attaching the PDF file");

                    if (emailData.Key.AttachOtherFiles)
                    {
                        if (!string.IsNullOrEmpty(emailData.Key.OtherFiles))
                        {
                            // Uses the same literal backslash-r-backslash-n separator as the
                            // compressed branch, so OtherFiles has the same format in both.
                            string[] files = emailData.Key.OtherFiles.Split(new string[] { "\\r\\n" }, StringSplitOptions.None);


                            foreach (string file in files)
                            {
                                // As in the compressed branch, the first missing path stops the
                                // call with "16".
                                if (File.Exists(file))
                                {
                                    newMail.Attachments.Add(file, Type.Missing, Type.Missing, Type.Missing);
                                }
                                else
                                {
                                    return "16";
                                }
                            }


                        }
                    }

                    ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after attaching other files");




                }

                // An empty or null subject leaves the subject the new item was created with.
                if (!string.IsNullOrEmpty(emailData.Key.Subject))
                {
                    newMail.Subject = emailData.Key.Subject;

                }

                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after setting subject");
                // Any importance other than High or Low, Normal included, maps to normal
                // importance.
                if (emailData.Key.Importance == IxleFenComponent.EmailOutlookComponentNamespace.ImportanceLevel.High)
                {
                    newMail.Importance = OlImportance.olImportanceHigh;
                }
                else if (emailData.Key.Importance == IxleFenComponent.EmailOutlookComponentNamespace.ImportanceLevel.Low)
                {
                    newMail.Importance = OlImportance.olImportanceLow;
                }
                else
                {
                    newMail.Importance = OlImportance.olImportanceNormal;
                }

                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after setting importance");

                // A sensitivity outside the four listed values leaves the item's sensitivity as it
                // was created.
                switch (emailData.Key.Sensitivity)
                {
                    case IxleFenComponent.EmailOutlookComponentNamespace.SensitivityLevel.Normal:
                        newMail.Sensitivity = OlSensitivity.olNormal;
                        break;
                    case IxleFenComponent.EmailOutlookComponentNamespace.SensitivityLevel.Private:
                        newMail.Sensitivity = OlSensitivity.olPrivate;
                        break;
                    case IxleFenComponent.EmailOutlookComponentNamespace.SensitivityLevel.Personal:
                        newMail.Sensitivity = OlSensitivity.olPersonal;
                        break;
                    case IxleFenComponent.EmailOutlookComponentNamespace.SensitivityLevel.Confidential:
                        newMail.Sensitivity = OlSensitivity.olConfidential;
                        break;
                    default:
                        break;
                }

                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after setting sensitivity");

                // Unlike the subject, the category is assigned without checking for null or empty.
                newMail.Categories = emailData.Key.Category;

                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after setting category ");

                // Both receipt flags are copied straight from the preset, true or false.
                newMail.OriginatorDeliveryReportRequested = emailData.Key.RequestDeliveryReceipt;

                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after setting request delivery receipt ");

                newMail.ReadReceiptRequested = emailData.Key.RequestReadReceipt;

                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after setting read receipt request ");


                // The code pairs Actions index 3 with NoForward, 1 with NoReply and 2 with
                // NoReplyAll; the Actions collection counts from 1, and a flag set to true
                // disables its action.
                newMail.Actions[3].Enabled = !emailData.Key.NoForward;

                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after setting no forward ");

                newMail.Actions[1].Enabled = !emailData.Key.NoReply;

                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after setting no reply ");

                newMail.Actions[2].Enabled = !emailData.Key.NoReplyAll;

                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after setting no reply all ");
                // When true, Outlook does not keep a copy of the item after it is sent.
                newMail.DeleteAfterSubmit = emailData.Key.DeleteAfterSend;


                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after setting delete after send ");

                if (emailData.Key.LookupAddress)
                {

                    ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : lookup address is set ");

                    Accounts accounts = outlook.Session.Accounts;

                    Account outlookAccount = null;

                    foreach (Account account in accounts)
                    {
                        // The first account whose SMTP address equals FromAddress, ignoring case
                        // under the current culture, becomes the sending account. When no account
                        // matches, the item keeps Outlook's default account and the call goes on
                        // without error.
                        if (account.SmtpAddress.Equals(emailData.Key.FromAddress, StringComparison.CurrentCultureIgnoreCase))
                        {
                            outlookAccount = account;
                            break;
                        }
                    }

                    if (outlookAccount != null)
                    {
                        newMail.SendUsingAccount = outlookAccount;
                    }


                }


                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after lookup");

                if (emailData.Key.AddDefaultSignature)
                {

                    ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : before add default signature ");


                    // The inspector is activated before either body is read, so whatever text the
                    // item holds at that point ends up after the preset body.
                    newMail.GetInspector.Activate();
                    string tempHtmlBody = newMail.HTMLBody;
                    string tempBody = newMail.Body;
                    // A body changes under HtmlEncode only if it contains characters such as <, >,
                    // & or quotes. For example, "a<b" becomes "a&lt;b". Such a body is treated as
                    // HTML unless SendAsText is set, and every other body goes in as plain text.
                    if (!emailData.Key.SendAsText && emailData.Key.Body != HttpUtility.HtmlEncode(emailData.Key.Body))
                    {
                        // The preset body is placed in front of the whole existing HTML string as
                        // is, so it comes before the existing markup.
                        newMail.HTMLBody = emailData.Key.Body + tempHtmlBody;
                    }
                    else
                    {
                        // The plain-text path joins the preset body and the existing text with no
                        // separator between them.
                        newMail.Body = emailData.Key.Body + tempBody;
                    }
                }
                else
                {
                    ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : has no add default signature ");


                    // Applies the same HTML-or-text test as above, but the preset body replaces
                    // the item's body entirely.
                    if (!emailData.Key.SendAsText && emailData.Key.Body != HttpUtility.HtmlEncode(emailData.Key.Body))
                    {
                        newMail.HTMLBody = emailData.Key.Body;
                    }
                    else
                    {
                        newMail.Body = emailData.Key.Body;
                    }

                }

                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after setting body ");

                if (emailData.Key.ShowWindow)
                {

                    ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : before showing outlook window");

                    // Display(true) opens the item modally and blocks until the user closes it, so
                    // the user decides whether it goes out; "0" is returned either way.
                    newMail.Display(true);

                    ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after showing outlook window");


                }
                else
                {
                    ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : before sending without showing outlook window");

                    // Any exception Send throws is caught below, and its message becomes the
                    // return value.
                    newMail.Send();

                    ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after sending without showing outlook window");
                }
                // The temp archive is removed after Display or Send returns, or in finally when
                // an exception comes first.
                if (emailData.Key.Compress)
                {
                    // strZippedFile is set only in the compressed branch, so the check follows the
                    // same Compress flag.
                    if (System.IO.File.Exists(strZippedFile))
                    {

                        ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : before delete zip");


                        System.IO.File.Delete(strZippedFile);

                        ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "TRACE", "SendEmail : after delete zip");


                    }
                }


                // "0" means the item was sent or its modal window was closed; the finally block
                // still runs before the value is returned.
                return "0";

            }
            catch (System.Exception ex)
            {
                ServiceClient.Utils.WriteLog(OutlookEmail.Program.logMonitor.LogModules, OutlookEmail.Program.logMonitor.ModuleID, OutlookEmail.Program.logMonitor.IsEnabled, ServiceClient.Utils.LogClient, Path.GetFileName(new StackFrame(true).GetFileName()), new StackFrame(true).GetFileLineNumber(), "ERROR", "SendEmail : error - " + ex.Message);

                // Callers receive the exception text instead of a numeric code; the archive is
                // still disposed and its file removed in finally.
                return ex.Message;
            }
            finally
            {
                if (zip != null)
                {
                    // Disposing releases the archive object on every path, the early "12", "13"
                    // and "16" returns included.
                    zip.Dispose();
                }
                // This second check catches an archive saved before an exception stopped the call;
                // after a normal run the file is already gone.
                if (System.IO.File.Exists(strZippedFile))
                {
                    System.IO.File.Delete(strZippedFile);
                }
            }


        }


    }
}
