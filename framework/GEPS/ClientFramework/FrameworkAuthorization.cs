using System;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;

namespace Braletor.GEPS.ClientFramework
{
    /// <summary>Sign-in and the current session. Sign-in is a plain stand-in: no password; the user comes from the
    /// seeded Users table (the server setting UserCode, or the code given).</summary>
    public static class FrameworkAuthorization
    {
        private static GEPSSession FSession;

        /// <summary>Signs in AUserCode (null: the UserCode setting) on the server and makes that the current session.</summary>
        public static GEPSSession SignIn(string AUserCode = null)
        {
            try
            {
                FSession = new GEPSSession(GEPSServiceAgent.Server.SignIn(AUserCode));
            }
            catch (ServerException e)
            {
                throw new GEPSServerException(e.Message, e);
            }
            return FSession;
        }

        /// <summary>The current session; signs in the default user when nobody has.</summary>
        public static GEPSSession GetCurrentSession()
        {
            return FSession ?? SignIn();
        }

        /// <summary>The current session, or null before sign-in.</summary>
        public static GEPSSession CurrentSessionOrNull
        {
            get { return FSession; }
        }
    }
}
