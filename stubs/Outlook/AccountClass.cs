// Stand-in for Outlook, which can't be had here (no Outlook, no COM): see ApplicationClass.cs.
namespace Microsoft.Office.Interop.Outlook
{
    public class AccountClass : Account
    {
        public AccountClass(string smtpAddress)
        {
            SmtpAddress = smtpAddress;
        }

        public string SmtpAddress { get; private set; }
    }
}
