// Stand-in for Outlook, which can't be had here (no Outlook, no COM): see ApplicationClass.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    public class MailItemClass : MailItem
    {
        private readonly string folder;
        private readonly RecipientsClass recipients = new RecipientsClass();
        private readonly AttachmentsClass attachments = new AttachmentsClass();
        private readonly ActionsClass actions = new ActionsClass();

        public MailItemClass(string folder)
        {
            this.folder = folder;
            Importance = OlImportance.olImportanceNormal;
        }

        public Actions Actions { get { return actions; } }
        public Attachments Attachments { get { return attachments; } }
        public Recipients Recipients { get { return recipients; } }
        public Inspector GetInspector { get { return new InspectorClass(this, Path.Combine(folder, "signature.txt")); } }

        public string Body { get; set; }
        public string HTMLBody { get; set; }
        public string Categories { get; set; }
        public OlImportance Importance { get; set; }
        public OlSensitivity Sensitivity { get; set; }
        public string Subject { get; set; }
        public string BCC { get; set; }
        public string CC { get; set; }
        public bool DeleteAfterSubmit { get; set; }
        public bool OriginatorDeliveryReportRequested { get; set; }
        public bool ReadReceiptRequested { get; set; }
        public Account SendUsingAccount { get; set; }

        /// <summary>
        /// Writes the message into Displayed/&lt;n&gt;/ and returns at once, modal or not.
        /// </summary>
        public void Display(object Modal)
        {
            Write("Displayed");
        }

        /// <summary>
        /// Writes the message into Sent/&lt;n&gt;/.
        /// </summary>
        public void Send()
        {
            Write("Sent");
        }

        /// <summary>
        /// Writes message.txt and, beside it, each attachment under its name into the next
        /// numbered folder of box.
        /// </summary>
        private void Write(string box)
        {
            string boxFolder = Path.Combine(folder, box);
            Directory.CreateDirectory(boxFolder);
            string messageFolder = Path.Combine(boxFolder, (Directory.GetDirectories(boxFolder).Length + 1).ToString());
            Directory.CreateDirectory(messageFolder);

            List<string> lines = new List<string>
            {
                "Account: " + (SendUsingAccount == null ? String.Empty : SendUsingAccount.SmtpAddress),
                "To: " + String.Join("; ", recipients.Names),
                "CC: " + CC,
                "BCC: " + BCC,
                "Subject: " + Subject,
                "Importance: " + Importance,
                "Sensitivity: " + Sensitivity,
                "Categories: " + Categories,
                "DeliveryReceipt: " + OriginatorDeliveryReportRequested,
                "ReadReceipt: " + ReadReceiptRequested
            };
            lines.AddRange(actions.List.Select(action => action.Name + ": " + action.Enabled));
            lines.Add("DeleteAfterSubmit: " + DeleteAfterSubmit);
            lines.Add("Body: " + Body);
            lines.Add("HTMLBody: " + HTMLBody);
            File.WriteAllLines(Path.Combine(messageFolder, "message.txt"), lines);

            foreach (KeyValuePair<string, byte[]> file in attachments.Files)
            {
                File.WriteAllBytes(Path.Combine(messageFolder, file.Key), file.Value);
            }
        }
    }
}
