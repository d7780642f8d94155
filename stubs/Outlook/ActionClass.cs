// Stand-in for Outlook, which can't be had here (no Outlook, no COM): see ApplicationClass.cs.
namespace Microsoft.Office.Interop.Outlook
{
    public class ActionClass : Action
    {
        public ActionClass(string name)
        {
            Name = name;
            Enabled = true;
        }

        public string Name { get; private set; }

        public bool Enabled { get; set; }
    }
}
