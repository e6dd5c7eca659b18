using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cloud;
using VALNEVIK.Huxley.Application;
using VALNEVIK.Huxley.Utilities;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.UI.Framework.OAuth
{
    /// <summary>
    /// The identity provider client used with single sign-on: the user signs in in the web browser.
    /// The sign-in page sends the browser to valnevik-arl://?code=…&amp;state=…, which the system
    /// hands to a new instance of the program; that instance relays it back here.
    /// </summary>
    public class AuthClient : IdamClient
    {
        private const string AuthoriseUrl = "https://signin.example/oauth2/authorize";
        private const string ClientId = "accountright-desktop";
        private const string RedirectUri = "valnevik-arl://";

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>Makes the single sign-on client.</summary>
        public static new Func<IdamClient> Factory { get; } = () => new AuthClient();

        /// <summary>
        /// Signs in through the browser while the sign-in progress dialog shows over the owner.
        /// </summary>
        /// <returns>The session, or null when the user cancelled or the sign-in failed.</returns>
        public override CloudSession LogIn(IWin32Window owner, string userName = null)
        {
            using (var cancellationTokenSource = new CancellationTokenSource())
            using (var progressDialog = new SsoLoginProgressDialog(cancellationTokenSource))
            {
                var loginTask = LogInAsync(cancellationTokenSource.Token);
                if (!loginTask.IsCompleted)
                {
                    loginTask.ContinueWith(
                        _ =>
                        {
                            if (!progressDialog.IsDisposed)
                            {
                                progressDialog.Close();
                            }
                        },
                        TaskScheduler.FromCurrentSynchronizationContext());
                    progressDialog.ShowDialog(owner);
                }

                if (loginTask.IsFaulted)
                {
                    Logger.ErrorException("Sign-in: the browser sign-in failed.", loginTask.Exception);
                }

                return loginTask.Status == TaskStatus.RanToCompletion ? loginTask.Result : null;
            }
        }

        /// <summary>
        /// Sends the user to the sign-in page with a state that names this process, waits for the
        /// callback and exchanges its code for a session.
        /// </summary>
        /// <returns>The session, or null when the sign-in page gave no code for this request.</returns>
        public override async Task<CloudSession> LogInAsync(CancellationToken cancellationToken)
        {
            var original = Guid.NewGuid().ToString("N");
            int processId;
            using (var process = Process.GetCurrentProcess())
            {
                processId = process.Id;
            }

            // DeepLinkUrlParser reads the state of the callback as standard Base64 of this JSON.
            var state = Convert.ToBase64String(Encoding.UTF8.GetBytes("{\"pid\":" + processId + ",\"original\":\"" + original + "\"}"));
            var authoriseUrl = AuthoriseUrl + "?response_type=code&client_id=" + ClientId
                + "&redirect_uri=" + Uri.EscapeDataString(RedirectUri) + "&state=" + Uri.EscapeDataString(state);

            var callbackUrl = await SystemBrowser.InvokeAsync(authoriseUrl, cancellationToken);
            var query = new Uri(callbackUrl).Query.TrimStart('?').Split('&')
                .Select(pair => pair.Split(new[] { '=' }, 2))
                .Where(pair => pair.Length == 2)
                .ToLookup(pair => pair[0], pair => Uri.UnescapeDataString(pair[1]));

            if (query["error"].Any())
            {
                Logger.Warning("Sign-in: the sign-in page answered {0}: {1}", query["error"].First(), query["error_description"].FirstOrDefault());
                return null;
            }

            if (query["state"].FirstOrDefault() != original)
            {
                Logger.Warning("Sign-in: the callback is not for this sign-in request.");
                return null;
            }

            var session = new IdentityProvider().ExchangeCode(query["code"].FirstOrDefault());
            if (session == null)
            {
                Logger.Warning("Sign-in: the sign-in code was refused.");
            }

            return session;
        }
    }
}
