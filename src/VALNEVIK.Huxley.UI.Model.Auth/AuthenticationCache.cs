using System.Collections.Concurrent;

namespace VALNEVIK.Huxley.UI.Model.Auth
{
    /// <summary>
    /// The company file credentials of this session, keyed by company file.
    /// </summary>
    public class AuthenticationCache
    {
        private readonly ConcurrentDictionary<string, string> _companyFileUsers = new ConcurrentDictionary<string, string>();

        public static AuthenticationCache Instance { get; } = new AuthenticationCache();

        /// <summary>Forgets the credentials of every company file.</summary>
        public void ClearCompanyFileCache()
        {
            _companyFileUsers.Clear();
        }
    }
}
