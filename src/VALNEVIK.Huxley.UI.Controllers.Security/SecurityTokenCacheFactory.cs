using VALNEVIK.Huxley.UI.Model.Auth;

namespace VALNEVIK.Huxley.UI.Controllers.Security
{
    /// <summary>
    /// The caches of security tokens that the client's services are called with.
    /// </summary>
    public static class SecurityTokenCacheFactory
    {
        /// <summary>Starts the token caches empty, so no token of an earlier login is reused.</summary>
        public static void ReinitialiseTokenCaches()
        {
            AuthenticationCache.Instance.ClearCompanyFileCache();
        }
    }
}
