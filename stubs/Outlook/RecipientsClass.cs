// Stand-in for Outlook, which can't be had here (no Outlook, no COM): see ApplicationClass.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
    public class RecipientsClass : Recipients
    {
        public readonly List<string> Names = new List<string>();

        public Recipient Add(string Name)
        {
            Names.Add(Name);
            return null;
        }

        /// <summary>
        /// There is no address book here, so a name resolves only when it is an e-mail address.
        /// </summary>
        public bool ResolveAll()
        {
            return Names.All(name => Regex.IsMatch(name, @"^[^@\s]+@[^@\s]+$"));
        }

        public IEnumerator GetEnumerator()
        {
            return Names.GetEnumerator();
        }
    }
}
