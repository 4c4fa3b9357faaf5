namespace Braletor.Common.IO
{
    /// <summary>
    /// File name helpers; both '\' and '/' separate folders.
    /// </summary>
    public static class GrandFileUtils
    {
        /// <summary>File name without folder and extension: "C:\a\b.doc" gives "b".</summary>
        public static string ExtractFileNameOnly(string AFileName)
        {
            string LName = AFileName ?? "";
            LName = LName.Substring(LName.LastIndexOfAny(new char[] { '\\', '/', ':' }) + 1);
            int LDot = LName.LastIndexOf('.');
            return LDot > 0 ? LName.Substring(0, LDot) : LName;
        }
    }
}
