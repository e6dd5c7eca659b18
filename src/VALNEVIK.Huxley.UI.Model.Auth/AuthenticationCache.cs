namespace VALNEVIK.Huxley.UI.Model.Auth
{
    /// <summary>
    /// The company file credentials of this session. This client keeps none: a file's login is
    /// checked against its document each time.
    /// </summary>
    public class AuthenticationCache
    {
        public static AuthenticationCache Instance { get; } = new AuthenticationCache();

        /// <summary>Forgets the credentials of every company file; there are none to forget.</summary>
        public void ClearCompanyFileCache()
        {
        }
    }
}
