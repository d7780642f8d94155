using CryptUtil;
using IxleFenComponent.EmailOutlookComponentNamespace;
using OutlookEmail;
using ServiceClient;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OutlookEmail.Tests
{
    /// <summary>
    /// A print job in a folder of its own: the PDF, the job file that the printer writes, and the
    /// Outlook stand-in's folder, which OUTLOOK_STUB_DIR points at.
    /// </summary>
    internal class Job
    {
        private static readonly string[] OptionNames =
        {
            "LookupAddress", "AttachPDF", "AttachOtherFiles", "ChangeExtension", "ExtensionText",
            "PasswordProtection", "ZipPassword", "Compress", "SendAsText", "Category", "Importance",
            "Sensitivity", "AddDefaultSignature", "RequestDeliveryReceipt", "RequestReadReceipt",
            "NoForward", "NoReply", "NoReplyAll", "DeleteAfterSend"
        };

        public readonly string Folder;
        public readonly string Outlook;
        public string Pdf;
        public string ShowWindow = "0";
        /// <summary>
        /// Null writes a job without a template: no subject, body or other files.
        /// </summary>
        public string[] Subject = { "Report" };
        public string[] Body = { "See attached." };
        public string[] OtherFiles = { "<null>" };
        public readonly Dictionary<string, string> Options = OptionNames.ToDictionary(name => name, name => "0");
        public string Addresses = @"<null>\to@example.com\<null>\<null>";

        public Job()
        {
            Folder = Path.Combine(Path.GetTempPath(), "OutlookEmailTest" + Guid.NewGuid().ToString("N"));
            Outlook = Path.Combine(Folder, "outlook");
            Directory.CreateDirectory(Outlook);
            Environment.SetEnvironmentVariable("OUTLOOK_STUB_DIR", Outlook);
            Program.logMonitor = new LogRegistryMonitor();

            Pdf = AddFile(Path.GetFileName(Folder) + ".pdf", "%PDF-1.4 printed");
            Options["AttachPDF"] = "1";
            Options["ExtensionText"] = "<null>";
            Options["ZipPassword"] = "<null>";
            Options["Category"] = "<null>";
            Options["Importance"] = "1";
        }

        /// <summary>
        /// Writes a file into the job's folder and returns its path as Windows names it.
        /// </summary>
        public string AddFile(string name, string text)
        {
            File.WriteAllText(Path.Combine(Folder, name), text);
            return Path.Combine(Folder, name).Replace('/', '\\');
        }

        /// <summary>
        /// Writes the job file, UTF-16 as the printer does, and returns its path.
        /// </summary>
        public string Write()
        {
            List<string> lines = new List<string> { Pdf, String.Empty, ShowWindow };
            if (Subject != null)
            {
                lines.Add("BEGIN TEMPLATE");
                lines.Add("BEGIN SUBJECT");
                lines.AddRange(Subject);
                lines.Add("END SUBJECT");
                lines.Add("BEGIN BODY");
                lines.AddRange(Body);
                lines.Add("END BODY");
                lines.Add("BEGIN OTHER");
                lines.AddRange(OtherFiles);
                lines.Add("END OTHER");
            }
            else
            {
                lines.AddRange(new[] { "NO TEMPLATE", String.Empty, String.Empty });
            }
            lines.AddRange(OptionNames.Select(name => Options[name]));
            lines.AddRange(new[] { String.Empty, String.Empty, Addresses });

            string path = Path.Combine(Folder, "job.txt");
            File.WriteAllLines(path, lines, Encoding.Unicode);
            return path;
        }

        public KeyValuePair<EmailOutlookPreset, string>? Parse()
        {
            return new InputParser().Parse(Write());
        }

        /// <summary>
        /// Parses the job file and has the Outlook stand-in mail it, as Program does.
        /// </summary>
        public string Send()
        {
            return new Email().SendEmail(Parse().Value);
        }

        /// <summary>
        /// The folder that the stand-in wrote the first message into: Sent, or Displayed.
        /// </summary>
        public string Message(string box = "Sent")
        {
            return Path.Combine(Outlook, box, "1");
        }

        public string[] MessageLines(string box = "Sent")
        {
            return File.ReadAllLines(Path.Combine(Message(box), "message.txt"));
        }

        /// <summary>
        /// Encrypts text the way the printer's settings keep it: a salt, an IV and the AES cipher
        /// text, with the key derived from the password, as Base64.
        /// </summary>
        public static string Encrypt(string text)
        {
            byte[] salt = new byte[16];
            new RNGCryptoServiceProvider().GetBytes(salt);
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(BelleVia.STRING_ENCRYPTION_PASSWORD, salt, 1000))
            using (Aes aes = Aes.Create())
            {
                aes.Key = key.GetBytes(32);
                byte[] plain = Encoding.UTF8.GetBytes(text);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                return Convert.ToBase64String(salt.Concat(aes.IV).Concat(cipher).ToArray());
            }
        }
    }
}
