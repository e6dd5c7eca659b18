using System;

namespace VALNEVIK.Huxley.Utilities
{
    /// <summary>
    /// The client of the identity provider that users sign in to the cloud with. Factory makes the
    /// one in use; single sign-on swaps in the browser-based client.
    /// </summary>
    public class IdamClient
    {
        public static Func<IdamClient> Factory { get; set; } = () => new IdamClient();

        public static IdamClient Instance => Factory();
    }
}
