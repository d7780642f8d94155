// Stand-in for Outlook, which can't be had here (no Outlook, no COM): see ApplicationClass.cs.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public class AttachmentsClass : Attachments
    {
        /// <summary>
        /// Each attachment's file name and the bytes the file held when it was added.
        /// </summary>
        public readonly List<KeyValuePair<string, byte[]>> Files = new List<KeyValuePair<string, byte[]>>();

        /// <summary>
        /// Reads the file at Source now; a missing file throws, as in Outlook.
        /// </summary>
        public Attachment Add(object Source, object Type, object Position, object DisplayName)
        {
            string path = (string)Source;
            Files.Add(new KeyValuePair<string, byte[]>(Path.GetFileName(path), File.ReadAllBytes(path)));
            return null;
        }

        public IEnumerator GetEnumerator()
        {
            return Files.GetEnumerator();
        }
    }
}
