using System;
using VALNEVIK.Huxley.Utilities;

namespace VALNEVIK.Huxley.UI.Framework.OAuth
{
    /// <summary>
    /// The identity provider client used with single sign-on: the user signs in in the web browser.
    /// </summary>
    public class AuthClient : IdamClient
    {
        /// <summary>Makes the single sign-on client.</summary>
        public static new Func<IdamClient> Factory { get; } = () => new AuthClient();
    }
}
