// Stand-in for Outlook, which can't be had here (no Outlook, no COM): see ApplicationClass.cs.
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public class NameSpaceClass : NameSpace
    {
        private readonly string folder;

        public NameSpaceClass(string folder)
        {
            this.folder = folder;
        }

        /// <summary>
        /// There is one profile here, the folder, so logging on changes nothing.
        /// </summary>
        public void Logon(object Profile, object Password, object ShowDialog, object NewSession)
        {
        }

        /// <summary>
        /// The SMTP addresses listed one a line in accounts.txt, none when there is no such file.
        /// </summary>
        public Accounts Accounts
        {
            get { return new AccountsClass(Path.Combine(folder, "accounts.txt")); }
        }
    }
}
