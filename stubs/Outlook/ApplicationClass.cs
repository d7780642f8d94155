// Stand-in for Outlook, which can't be had here (no Outlook, no COM). It keeps what the program
// sets and writes each message out, in the folder named by the environment's OUTLOOK_STUB_DIR,
// else in OutlookStub in the temp folder: Send() into Sent/<n>/, Display() into Displayed/<n>/.
// accounts.txt there lists the profile's SMTP addresses, one a line; signature.txt there is the
// default signature.
using System;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// What "new Application()" creates.
    /// </summary>
    public class ApplicationClass : Application
    {
        private readonly string folder;
        private readonly NameSpaceClass session;

        public ApplicationClass()
        {
            folder = Environment.GetEnvironmentVariable("OUTLOOK_STUB_DIR");
            if (String.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(Path.GetTempPath(), "OutlookStub");
            }
            session = new NameSpaceClass(folder);
        }

        public NameSpace Session { get { return session; } }

        public object CreateItem(OlItemType ItemType)
        {
            return new MailItemClass(folder);
        }

        public NameSpace GetNamespace(string Type)
        {
            return session;
        }
    }
}
