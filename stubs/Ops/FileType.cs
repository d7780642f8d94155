// Stand-in for the vendor's licence library, which can't be had here: the licence file types.
namespace Ops
{
    public enum FileType
    {
        DAT
    }
}
