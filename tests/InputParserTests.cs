/*
 * Checks how InputParser turns a UTF-16 job file written by the Job helper into an
 * EmailOutlookPreset paired with the PDF path. Each test sets a Job's fields and options, then has
 * Job.Parse write and parse the file. The last test instead damages the file or an option, so that
 * Parse returns null.
 */
using IxleFenComponent.EmailOutlookComponentNamespace;
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace OutlookEmail.Tests
{
    public class InputParserTests
    {
        [Fact]
        public void ParseReadsEveryFieldOfAJobWithATemplate()
        {
            // A non-null Subject makes Write emit a template section. The "<null>" inside the
            // second subject line is expected to vanish, giving "for March". Addresses holds from,
            // to, CC and BCC, separated by backslashes.
            Job job = new Job
            {
                ShowWindow = "1",
                Subject = new[] { "Quarterly report", "for <null>March" },
                Body = new[] { "Dear all,", "see attached." },
                OtherFiles = new[] { @"C:\a.txt", @"C:\b.txt" },
                Addresses = @"me@example.com\to@example.com\cc@example.com\bcc@example.com"
            };
            // These 13 flags, together with ShowWindow and the AttachPDF set by the Job
            // constructor, make all 15 booleans checked below true.
            foreach (string flag in new[] { "LookupAddress", "AttachOtherFiles", "ChangeExtension", "PasswordProtection", "Compress",
                "SendAsText", "AddDefaultSignature", "RequestDeliveryReceipt", "RequestReadReceipt", "NoForward", "NoReply", "NoReplyAll", "DeleteAfterSend" })
            {
                job.Options[flag] = "1";
            }
            job.Options["ExtensionText"] = "pzip";
            // The password is expected back unchanged, so the parser does not transform it.
            job.Options["ZipPassword"] = "c2VjcmV0";
            job.Options["Category"] = "Invoices";
            job.Options["Importance"] = "2";
            job.Options["Sensitivity"] = "3";

            // Value would throw if parsing failed. Key is the preset, and Value is the PDF path
            // from the job file's first line.
            var result = job.Parse().Value;
            EmailOutlookPreset preset = result.Key;

            Assert.Equal(job.Pdf, result.Value);
            Assert.Equal("Quarterly report" + Environment.NewLine + "for March", preset.Subject);
            Assert.Equal("Dear all," + Environment.NewLine + "see attached.", preset.Body);
            // Because this is a verbatim literal, the other files are expected to be joined by the
            // four characters backslash, r, backslash, n, not by Environment.NewLine.
            Assert.Equal(@"C:\a.txt\r\nC:\b.txt", preset.OtherFiles);
            Assert.True(preset.ShowWindow && preset.LookupAddress && preset.AttachPDF && preset.AttachOtherFiles
                && preset.ChangeExtension && preset.PasswordProtection && preset.Compress && preset.SendAsText
                && preset.AddDefaultSignature && preset.RequestDeliveryReceipt && preset.RequestReadReceipt
                && preset.NoForward && preset.NoReply && preset.NoReplyAll && preset.DeleteAfterSend);
            Assert.Equal("pzip", preset.ExtensionText);
            Assert.Equal("c2VjcmV0", preset.ZipPassword);
            Assert.Equal("Invoices", preset.Category);
            Assert.Equal(ImportanceLevel.High, preset.Importance);
            Assert.Equal(SensitivityLevel.Confidential, preset.Sensitivity);
            Assert.Equal("me@example.com", preset.FromAddress);
            Assert.Equal("to@example.com", preset.ToAddress);
            Assert.Equal("cc@example.com", preset.CCAddress);
            Assert.Equal("bcc@example.com", preset.BCCAddress);
        }

        [Fact]
        public void WithoutATemplateTheOptionsStartAtLineSixAndNullIsEmpty()
        {
            // A null Subject makes Write emit NO TEMPLATE and two empty lines, so the parser must
            // skip exactly those lines to reach the options.
            Job job = new Job { Subject = null, Addresses = @"<null>\to@example.com\<null>\<null>" };
            job.Options["LookupAddress"] = "1";
            job.Options["AttachPDF"] = "0";
            job.Options["Sensitivity"] = "1";

            EmailOutlookPreset preset = job.Parse().Value.Key;

            Assert.Null(preset.Subject);
            Assert.Null(preset.Body);
            Assert.Null(preset.OtherFiles);
            Assert.True(preset.LookupAddress);
            Assert.False(preset.AttachPDF);
            // Importance keeps the constructor's "1", which maps to Normal. Sensitivity "1" maps
            // to Personal, while "3" above maps to Confidential and Importance "2" to High.
            Assert.Equal(ImportanceLevel.Normal, preset.Importance);
            Assert.Equal(SensitivityLevel.Personal, preset.Sensitivity);
            // The constructor writes "<null>" for ExtensionText and Category, and the parser turns
            // each "<null>" into an empty string, as it does for the addresses.
            Assert.Equal("", preset.ExtensionText);
            Assert.Equal("", preset.Category);
            Assert.Equal("", preset.FromAddress);
            Assert.Equal("to@example.com", preset.ToAddress);
            Assert.Equal("", preset.CCAddress);
            Assert.Equal("", preset.BCCAddress);
        }

        [Fact]
        public void ParseReturnsNullForABrokenJobFile()
        {
            string path = new Job().Write();
            // Dropping END SUBJECT leaves the subject block open. Encoding.Unicode keeps the
            // UTF-16 form that Write used.
            File.WriteAllLines(path, File.ReadAllLines(path, Encoding.Unicode).Where(line => line != "END SUBJECT"), Encoding.Unicode);
            Assert.Null(new InputParser().Parse(path));

            Job importanceNotANumber = new Job();
            // Importance must be numeric, and a word makes Parse return null rather than throw.
            importanceNotANumber.Options["Importance"] = "High";
            Assert.Null(importanceNotANumber.Parse());
        }
    }
}
