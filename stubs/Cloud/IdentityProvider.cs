// Stand-in for the sign-in service (identity provider). It signs in the user that it is given, or
// the one that the app setting CloudSignInUser names, and hands out the authorisation codes that
// the client's own OAuth flow exchanges for a session. Codes are kept in <CloudFolder>/SignIn so
// that another process can hand one on.
using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace Cloud
{
    public class IdentityProvider
    {
        private readonly string _folder;

        public IdentityProvider()
            : this(Path.Combine(CloudSettings.Folder, "SignIn"))
        {
        }

        public IdentityProvider(string folder)
        {
            _folder = folder;
        }

        public static string DefaultUserName
        {
            get
            {
                var user = ConfigurationManager.AppSettings["CloudSignInUser"];
                return string.IsNullOrWhiteSpace(user) ? Environment.UserName : user;
            }
        }

        /// <summary>
        /// Signs the user in directly (no browser).
        /// </summary>
        public CloudSession SignIn(string userName = null)
        {
            userName = string.IsNullOrWhiteSpace(userName) ? DefaultUserName : userName;
            return new CloudSession
            {
                UserName = userName,
                MyUserId = UserIdOf(userName)
            };
        }

        /// <summary>
        /// What the browser does on the sign-in page: signs the user in and gives the redirect
        /// URL with a new authorisation code and the state that the client sent.
        /// </summary>
        public string Authorise(string redirectUri, string state, string userName = null)
        {
            var session = SignIn(userName);
            var code = NewToken();
            Directory.CreateDirectory(_folder);
            File.WriteAllText(CodePath(code), JsonConvert.SerializeObject(session));
            var separator = redirectUri.Contains("?") ? "&" : "?";
            return redirectUri + separator + "code=" + Uri.EscapeDataString(code) + "&state=" + Uri.EscapeDataString(state ?? string.Empty);
        }

        /// <summary>
        /// Exchanges an authorisation code for the session it was issued for; a code is good once.
        /// Null for an unknown or used code.
        /// </summary>
        public CloudSession ExchangeCode(string code)
        {
            if (string.IsNullOrEmpty(code) || code.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                return null;
            }

            var path = CodePath(code);
            if (!File.Exists(path))
            {
                return null;
            }

            var session = JsonConvert.DeserializeObject<CloudSession>(File.ReadAllText(path));
            File.Delete(path);
            return session;
        }

        private string CodePath(string code) => Path.Combine(_folder, code + ".code");

        private static string NewToken() => Guid.NewGuid().ToString("N");

        /// <summary>
        /// The same user always gets the same id.
        /// </summary>
        private static Guid UserIdOf(string userName)
        {
            using (var md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(userName.ToLowerInvariant())));
            }
        }
    }
}
