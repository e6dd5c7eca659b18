using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cloud;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Utilities
{
    /// <summary>
    /// Signs the user of a context in to the cloud with an identity provider client.
    /// </summary>
    public class IdamAuthenticator
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly IdamClient _client;
        private readonly IUIContext _context;

        public IdamAuthenticator(IdamClient client, IUIContext context)
        {
            _client = client;
            _context = context;
        }

        /// <summary>The user signed in to the cloud, or null.</summary>
        public string UserName => _context.CloudContext?.LoggedInMyUsername;

        /// <summary>
        /// True when the user of the context is signed in to the cloud, signing them in first when
        /// they are not.
        /// </summary>
        public bool LogIn()
        {
            if (_context.LoggedIntoCloud)
            {
                return true;
            }

            // The working screen stays above other windows; it ends before the sign-in asks.
            _context.Presenter?.EndWorkingScreen();
            return SignedIn(_client.LogIn(_context.Presenter?.ParentForm));
        }

        /// <summary>As LogIn, without waiting for the sign-in.</summary>
        public async Task<bool> LogInAsync(CancellationToken cancellationToken)
        {
            return _context.LoggedIntoCloud || SignedIn(await _client.LogInAsync(cancellationToken));
        }

        /// <summary>
        /// Asks the signed-in user to sign in again; true when the same user did.
        /// </summary>
        public bool Unlock(IWin32Window owner)
        {
            var session = _client.LogIn(owner, UserName);
            return session != null && session.MyUserId == _context.CloudContext?.MyUserId;
        }

        private bool SignedIn(CloudSession session)
        {
            if (session == null)
            {
                Logger.Information("Cloud: sign-in did not complete.");
                return false;
            }

            _context.CloudContext.CloudSignIn(session.UserName, session.MyUserId);
            Logger.Information("Cloud: signed in.");
            return true;
        }
    }
}
