/*
 * Names the two kinds of scan: by file name and by file contents.
 */
namespace OBTARIX.DupeGuru.Base
{
    public enum ScanType
    {
        FileName,
        Contents,
    }
}
