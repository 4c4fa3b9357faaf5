using System;

namespace Braletor.Common
{
    /// <summary>
    /// System helpers.
    /// </summary>
    public static class GrandSysUtils
    {
        /// <summary>A Tag value as an integer; null or empty gives 0.</summary>
        public static int ChangeTagToInt(object ATag)
        {
            if (ATag == null || ATag is DBNull || ATag.ToString().Length == 0)
                return 0;
            return Convert.ToInt32(ATag);
        }
    }
}
