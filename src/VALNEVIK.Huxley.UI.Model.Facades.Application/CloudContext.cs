using System;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.UI.Model.Facades.Application
{
    /// <summary>
    /// The application's session with the cloud: the signed-in user, if any, and the client
    /// version that the cloud is told.
    /// </summary>
    public class CloudContext : ICloudContext
    {
        public CloudContext(string huxleyVersion)
        {
            HuxleyVersion = huxleyVersion;
        }

        public string HuxleyVersion { get; }

        public Guid? MyUserId { get; set; }

        public string LoggedInMyUsername { get; set; }

        public void CloudSignIn(string userName, Guid myUserId)
        {
            LoggedInMyUsername = userName;
            MyUserId = myUserId;
        }

        /// <summary>Forgets the signed-in user.</summary>
        public void CloudSignOut()
        {
            MyUserId = null;
            LoggedInMyUsername = null;
        }
    }
}
