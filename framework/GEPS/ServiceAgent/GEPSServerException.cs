using System;

namespace Braletor.GEPS.ServiceAgent
{
    /// <summary>An error the server reported (failed save, unknown query, ...).</summary>
    public class GEPSServerException : Exception
    {
        /// <summary>Error code (0: general).</summary>
        public int Code { get; set; }

        public GEPSServerException(string AMessage) : base(AMessage) { }

        public GEPSServerException(string AMessage, Exception AInner) : base(AMessage, AInner) { }
    }
}
