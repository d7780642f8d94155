// Stand-in for Outlook, which can't be had here (no Outlook, no COM): see ApplicationClass.cs.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public class AccountsClass : Accounts
    {
        private readonly List<Account> accounts = new List<Account>();

        /// <summary>
        /// A missing file means no accounts, unlike Outlook's profile.
        /// </summary>
        public AccountsClass(string accountsFile)
        {
            if (File.Exists(accountsFile))
            {
                foreach (string line in File.ReadAllLines(accountsFile))
                {
                    if (line.Trim().Length > 0)
                    {
                        accounts.Add(new AccountClass(line.Trim()));
                    }
                }
            }
        }

        public IEnumerator GetEnumerator()
        {
            return accounts.GetEnumerator();
        }
    }
}
