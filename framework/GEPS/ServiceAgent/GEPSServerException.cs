using System;

namespace Braletor.GEPS.ServiceAgent
{
    /// <summary>An error the server reported (failed save, unknown query, ...); Code is the server's error code.</summary>
    public class GEPSServerException : Exception
    {
        /// <summary>Error code (0: general).</summary>
        public int Code { get; set; }

        public GEPSServerException(string AMessage) : base(AMessage) { }

        public GEPSServerException(string AMessage, Exception AInner) : base(AMessage, AInner) { }

        public GEPSServerException(string AMessage, int ACode, Exception AInner = null) : base(AMessage, AInner)
        {
            Code = ACode;
        }
    }
}
