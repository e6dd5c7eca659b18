using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cloud;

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

        /// <summary>
        /// Asks for the account and signs it in with the identity provider.
        /// </summary>
        /// <param name="owner">The window the question shows over.</param>
        /// <param name="userName">The account to offer, or null for the identity provider's default.</param>
        /// <returns>The session, or null when the user cancelled.</returns>
        public virtual CloudSession LogIn(IWin32Window owner, string userName = null)
        {
            using (var dialog = new CloudSignInDialog(userName ?? IdentityProvider.DefaultUserName))
            {
                return dialog.ShowDialog(owner) == DialogResult.OK ? new IdentityProvider().SignIn(dialog.UserName) : null;
            }
        }

        public virtual Task<CloudSession> LogInAsync(CancellationToken cancellationToken)
        {
            return Task.FromResult(LogIn(null));
        }
    }
}
