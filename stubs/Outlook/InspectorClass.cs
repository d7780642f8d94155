// Stand-in for Outlook, which can't be had here (no Outlook, no COM): see ApplicationClass.cs.
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public class InspectorClass : Inspector
    {
        private readonly MailItemClass mail;
        private readonly string signatureFile;

        public InspectorClass(MailItemClass mail, string signatureFile)
        {
            this.mail = mail;
            this.signatureFile = signatureFile;
        }

        /// <summary>
        /// Puts the default signature, the text of signature.txt where there is one, into the
        /// item's Body and HTMLBody, as Outlook does when the window of a new item opens.
        /// </summary>
        public void Activate()
        {
            if (File.Exists(signatureFile))
            {
                mail.Body = File.ReadAllText(signatureFile);
                mail.HTMLBody = mail.Body;
            }
        }
    }
}
