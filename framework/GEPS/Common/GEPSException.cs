using System;

namespace Braletor.GEPS.Common
{
    /// <summary>
    /// Business error shown to the user; Code -1 is a plain message.
    /// </summary>
    public class GEPSException : Exception
    {
        public GEPSException(string AMessage, int ACode)
            : base(AMessage)
        {
            Code = ACode;
        }

        public GEPSException(int ACode)
            : this("", ACode)
        {
        }

        public GEPSException(string AMessage)
            : this(AMessage, -1)
        {
        }

        public int Code { get; private set; }

        /// <summary>Throws a GEPSException with AMessage (formatted with AArgs when given).</summary>
        public static void GEPSError(string AMessage, params object[] AArgs)
        {
            throw new GEPSException(AArgs != null && AArgs.Length > 0 ? string.Format(AMessage, AArgs) : AMessage, -1);
        }
    }
}
