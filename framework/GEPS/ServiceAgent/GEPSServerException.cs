using System;

namespace Braletor.GEPS.ServiceAgent
{
    /// <summary>
    /// Error raised by the server (a save or query refused); Code is the server's error code.
    /// </summary>
    public class GEPSServerException : Exception
    {
        public GEPSServerException(string AMessage, int ACode = -1, Exception AInner = null)
            : base(AMessage, AInner)
        {
            Code = ACode;
        }

        public int Code { get; private set; }
    }
}
