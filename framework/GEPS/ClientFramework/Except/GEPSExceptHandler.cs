using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Braletor.GEPS.ClientFramework.Except
{
    /// <summary>
    /// Records exceptions that the code catches and goes on from (to the trace and a short list).
    /// </summary>
    public class GEPSExceptHandler
    {
        private static readonly GEPSExceptHandler FInstance = new GEPSExceptHandler();
        private readonly List<Exception> FSaved = new List<Exception>();

        public static GEPSExceptHandler Instance
        {
            get { return FInstance; }
        }

        /// <summary>Exceptions saved so far (the last 100).</summary>
        public IList<Exception> SavedExceptions
        {
            get { return FSaved.AsReadOnly(); }
        }

        public void SaveException(Exception AException)
        {
            if (AException == null)
                return;
            lock (FSaved)
            {
                if (FSaved.Count == 100)
                    FSaved.RemoveAt(0);
                FSaved.Add(AException);
            }
            Trace.TraceError("{0:yyyy-MM-dd HH:mm:ss} {1}", DateTime.Now, AException);
        }
    }
}
