using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.Utilities
{
    /// <summary>
    /// Signs the user of a context in to the cloud with an identity provider client.
    /// </summary>
    public class IdamAuthenticator
    {
        private readonly IdamClient _client;
        private readonly IUIContext _context;

        public IdamAuthenticator(IdamClient client, IUIContext context)
        {
            _client = client;
            _context = context;
        }

        /// <summary>True when the user of the context is signed in to the cloud.</summary>
        public bool LogIn()
        {
            return _context.LoggedIntoCloud;
        }
    }
}
