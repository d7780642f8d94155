// Stand-in for the vendor's licence library, which can't be had here. It refuses every licence:
// GetKey finds no key and ValidLicense is always false. No key, file or setting passes it.
namespace Ops
{
    public static class UtilOps
    {
        /// <summary>
        /// Stands in for reading the key keyName from the licence file of the given type in
        /// filesPath. There is no licence file here, so no key is found.
        /// </summary>
        public static string GetKey(string oemID, string keyName, FileType fileType, string filesPath, bool option)
        {
            return null;
        }

        /// <summary>
        /// Stands in for the licence check of oemID in filesPath. It always refuses.
        /// </summary>
        public static bool ValidLicense(string oemID, string filesPath)
        {
            return false;
        }
    }
}
