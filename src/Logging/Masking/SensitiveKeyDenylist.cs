using System;
using System.Linq;

namespace VALNEVIK.Huxley.Application.Logging.Masking
{
    /// <summary>
    /// Key-name denylist applied when scanning key=value pairs in free text. Any
    /// case- and punctuation-insensitive match of a denylisted stem marks the paired
    /// value for masking regardless of whether the value itself matches a value-shape regex.
    ///
    /// Kept as a static state-free class so it can be used from every masking path
    /// without DI plumbing.
    /// </summary>
    internal static class SensitiveKeyDenylist
    {
        // Credential keys (token/password/secret/signature/…). Kept separate from the PII
        // tail so IsCredentialKey() can express "always mask".
        private static readonly string[] CredentialStems = new[]
        {
            "password", "passwd", "pwd", "secret",
            "credential", "token", "apikey", "accesskey",
            "privatekey", "signingkey", "encryptionkey", "myobkey", "jwt",
            "auth", "cookie", "csrf", "xsrf", "signature", "session",
            "connectionstring",
        };

        // Universal PII keys.
        private static readonly string[] PiStems = new[]
        {
            "mail", "phone", "mobile", "address", "postcode", "postalcode",
            "zipcode", "birth", "dob", "gender",
            "firstname", "lastname", "fullname", "surname", "givenname", "familyname",
            "loginid", "loginname", "username", "jobtitle",
            // Identity, business and banking numbers and names.
            "ssn", "tfn", "taxfilenumber", "ird", "passport", "directdebitname",
            "searchterm", "changedvalue", "servername",
            "abn", "acn", "nzbn", "businessname", "tradingname", "organisationname", "merchantname", "documentname",
            "customerregistrationnumber",
            "creditcard", "cardnumber", "cvv", "cvc", "iban", "swift", "bsb", "routing",
            "bankaccount", "accountnumber", "accountname", "serialnumber",
        };

        /// <summary>
        /// Also used as the regex alternation literal and as the timeout fallback, so changing it
        /// changes every masked output.
        /// </summary>
        public static readonly string Redacted = "[Masked]";

        /// <summary>
        /// Credential stems come first in the combined list, but order does not affect the result
        /// because any stem match returns true.
        /// </summary>
        private static readonly string[] AllStems = CredentialStems.Concat(PiStems).ToArray();

        // Keys that end in a file extension are file names, not sensitive keys.
        private static readonly string[] ExcludedSuffixes = new[]
        {
            ".cs", ".dll", ".vb", ".config", ".xml", ".json", ".aspx",
            ".razor", ".csproj", ".sln", ".resx",
        };

        /// <summary>
        /// Returns true when the key name is in the sensitive denylist (case- and
        /// punctuation-insensitive). Exception type names and file names are excluded.
        /// </summary>
        public static bool IsSensitiveKey(string key)
        {
            // Sensitive keys cover credential and PII stems; credential keys are the subset that
            // is always fully masked.
            return MatchesAnyStem(key, AllStems);
        }

        /// <summary>
        /// Credential-only check. Kept deliberately narrow so PII-only matches (e.g. 'address')
        /// still fall through to <see cref="KeyValueInTextMasker"/>'s value-shape re-evaluation.
        /// </summary>
        public static bool IsCredentialKey(string key)
        {
            return MatchesAnyStem(key, CredentialStems);
        }

        private static bool IsExcludedKeyPattern(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }

            // Keys ending with "Exception" are exception type names (e.g. an
            // AuthorizationException) rather than sensitive keys.
            if (key.EndsWith("Exception", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            foreach (var suffix in ExcludedSuffixes)
            {
                if (key.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        private static bool MatchesAnyStem(string key, string[] stems)
        {
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }

            if (IsExcludedKeyPattern(key))
            {
                return false;
            }

            // Callers must not inherit a crash on a malformed key.
            try
            {
                var normalised = Normalise(key);
                foreach (var stem in stems)
                {
                    // Matching is by substring on the normalised key, so "UserEmailAddress"
                    // matches "mail", and "CustomerAbnValue" matches "abn".
                    if (normalised.IndexOf(stem, StringComparison.Ordinal) >= 0)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        private static string Normalise(string key)
        {
            // Lowercases and drops everything except letters and digits, so "Api-Key", "api_key"
            // and "APIKEY" all become "apikey".
            return new string(key.ToLowerInvariant().Where(char.IsLetterOrDigit).ToArray());
        }
    }
}
