using Ionic.Zip;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace OutlookEmail.Tests
{
    /// <summary>
    /// Email.SendEmail on jobs that InputParser parsed, through the Outlook stand-in.
    /// </summary>
    public class EmailTests
    {
        [Fact]
        public void SilentSendCarriesRecipientsAttachmentsAndSettings()
        {
            // Addresses hold from, to, CC and BCC, split by backslashes; "<null>" leaves a field
            // empty, and the To field here names two people.
            Job job = new Job { Addresses = @"<null>\ann@example.com; bob@example.com\cc@example.com\bcc@example.com" };
            job.OtherFiles = new[] { job.AddFile("notes.txt", "notes"), job.AddFile("terms.txt", "terms") };
            job.Options["AttachOtherFiles"] = "1";
            job.Options["Importance"] = "2";
            job.Options["Sensitivity"] = "1";
            job.Options["Category"] = "Invoices";
            job.Options["RequestDeliveryReceipt"] = "1";
            job.Options["NoForward"] = "1";
            job.Options["NoReplyAll"] = "1";
            job.Options["DeleteAfterSend"] = "1";

            // "0" is the success code; the failure tests below expect other codes.
            Assert.Equal("0", job.Send());

            string[] message = job.MessageLines();
            Assert.Contains("To: ann@example.com; bob@example.com", message);
            Assert.Contains("CC: cc@example.com", message);
            Assert.Contains("BCC: bcc@example.com", message);
            Assert.Contains("Subject: Report", message);
            // Importance "2" gives olImportanceHigh and Sensitivity "1" gives olPersonal.
            Assert.Contains("Importance: olImportanceHigh", message);
            Assert.Contains("Sensitivity: olPersonal", message);
            Assert.Contains("Categories: Invoices", message);
            Assert.Contains("DeliveryReceipt: True", message);
            // RequestReadReceipt is not set, so the read receipt stays off while the delivery
            // receipt is on.
            Assert.Contains("ReadReceipt: False", message);
            // NoReply is not set, so only Reply to All and Forward are turned off.
            Assert.Contains("Reply: True", message);
            Assert.Contains("Reply to All: False", message);
            Assert.Contains("Forward: False", message);
            Assert.Contains("DeleteAfterSubmit: True", message);
            Assert.Equal("%PDF-1.4 printed", File.ReadAllText(Path.Combine(job.Message(), Path.GetFileName(job.Pdf))));
            Assert.Equal("notes", File.ReadAllText(Path.Combine(job.Message(), "notes.txt")));
            Assert.Equal("terms", File.ReadAllText(Path.Combine(job.Message(), "terms.txt")));
        }

        [Fact]
        public void CompressedJobAttachesOnePasswordProtectedArchiveNamedAfterThePdf()
        {
            Job job = new Job();
            job.OtherFiles = new[] { job.AddFile("notes.txt", "notes"), job.AddFile("terms.txt", "terms") };
            job.Options["AttachOtherFiles"] = "1";
            job.Options["Compress"] = "1";
            job.Options["PasswordProtection"] = "1";
            // The password is stored encrypted in the options, as a saved preset keeps it, and
            // must come back as "s3cret!".
            job.Options["ZipPassword"] = Job.Encrypt("s3cret!");
            job.Options["ChangeExtension"] = "1";
            job.Options["ExtensionText"] = "pzip";

            Assert.Equal("0", job.Send());

            // ChangeExtension names the archive after the PDF, with ExtensionText as its
            // extension.
            string archiveName = Path.GetFileNameWithoutExtension(job.Pdf) + ".pzip";
            // Compression replaces the separate attachments with this one archive.
            Assert.Equal(new[] { archiveName }, Directory.GetFiles(job.Message()).Select(Path.GetFileName).Where(name => name != "message.txt"));
            // The archive built for sending must not be left behind in the temp folder.
            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), archiveName)));
            using (ZipFile zip = ZipFile.Read(Path.Combine(job.Message(), archiveName)))
            {
                zip.Password = "s3cret!";
                // Ordinal sort keeps the expected order independent of culture.
                Assert.Equal(new[] { Path.GetFileName(job.Pdf), "notes.txt", "terms.txt" }, zip.Select(entry => entry.FileName).OrderBy(name => name, StringComparer.Ordinal));
                using (MemoryStream pdf = new MemoryStream())
                {
                    zip[Path.GetFileName(job.Pdf)].Extract(pdf);
                    Assert.Equal("%PDF-1.4 printed", System.Text.Encoding.ASCII.GetString(pdf.ToArray()));
                }
                // A wrong password must fail to extract, which shows the entries are encrypted and
                // not just zipped.
                zip.Password = "wrong";
                Assert.ThrowsAny<Exception>(() => zip["notes.txt"].Extract(new MemoryStream()));
            }
        }

        [Fact]
        public void FailuresGiveTheirCodesAndSendNothing()
        {
            Job unresolvable = new Job { Addresses = @"<null>\Sales Team\<null>\<null>" };
            // 12 is the code for a name Outlook can't resolve when sending silently.
            Assert.Equal("12", unresolvable.Send());

            Job missingPdf = new Job();
            missingPdf.Pdf += ".gone";
            Assert.Equal("13", missingPdf.Send());

            Job missingOther = new Job();
            // The first file exists, so the failure comes only from the second, and nothing is
            // sent in part.
            missingOther.OtherFiles = new[] { missingOther.AddFile("notes.txt", "notes"), @"\nowhere\terms.txt" };
            missingOther.Options["AttachOtherFiles"] = "1";
            Assert.Equal("16", missingOther.Send());

            foreach (Job job in new[] { unresolvable, missingPdf, missingOther })
            {
                // Every check runs before Send, so no failing job may leave a Sent folder.
                Assert.False(Directory.Exists(Path.Combine(job.Outlook, "Sent")));
            }
        }

        [Fact]
        public void HtmlBodyGoesToHtmlBodyAndTextBelowTheSignature()
        {
            Job html = new Job { Body = new[] { "<b>Hello</b>" } };
            html.Options["AddDefaultSignature"] = "1";
            File.WriteAllText(Path.Combine(html.Outlook, "signature.txt"), "-- Ann");
            Assert.Equal("0", html.Send());
            // The signature is appended straight after the HTML body, with nothing in between.
            Assert.Contains("HTMLBody: <b>Hello</b>-- Ann", html.MessageLines());

            Job asText = new Job { Body = new[] { "<b>Hello</b>" } };
            asText.Options["SendAsText"] = "1";
            Assert.Equal("0", asText.Send());
            Assert.Contains("Body: <b>Hello</b>", asText.MessageLines());
            // With SendAsText the HTML goes to Body as plain text and HTMLBody stays empty.
            Assert.Contains("HTMLBody: ", asText.MessageLines());
        }

        [Fact]
        public void LookupAddressSendsFromTheMatchingAccount()
        {
            Job job = new Job { Addresses = @"sales@example.com\to@example.com\<null>\<null>" };
            job.Options["LookupAddress"] = "1";
            // The account matches regardless of case and is used as the file spells it.
            File.WriteAllLines(Path.Combine(job.Outlook, "accounts.txt"), new[] { "ann@example.com", "Sales@Example.com" });

            Assert.Equal("0", job.Send());

            Assert.Contains("Account: Sales@Example.com", job.MessageLines());
        }

        [Fact]
        public void ShowWindowDisplaysTheMessageAndLeavesNamesUnresolved()
        {
            // With a window shown, names are left for the user to resolve, so "Sales Team" doesn't
            // give 12.
            Job job = new Job { ShowWindow = "1", Addresses = @"<null>\Sales Team\<null>\<null>" };

            Assert.Equal("0", job.Send());

            Assert.Contains("To: Sales Team", job.MessageLines("Displayed"));
            Assert.False(Directory.Exists(Path.Combine(job.Outlook, "Sent")));
        }
    }
}
