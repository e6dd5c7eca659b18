using System;

namespace VALNEVIK.Huxley.UI.API.Base
{
    /// <summary>
    /// The user's session with the cloud: who is signed in, and the client version it knows.
    /// </summary>
    public interface ICloudContext
    {
        Guid? MyUserId { get; }

        /// <summary>The user name signed in to the cloud, or null.</summary>
        string LoggedInMyUsername { get; }

        string HuxleyVersion { get; }

        /// <summary>Records the user that signed in to the cloud.</summary>
        void CloudSignIn(string userName, Guid myUserId);

        void CloudSignOut();
    }
}
