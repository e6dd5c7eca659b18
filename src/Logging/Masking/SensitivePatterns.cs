using System.Text.RegularExpressions;

namespace VALNEVIK.Huxley.Application.Logging.Masking
{
    // Value-shape regexes for sensitive data in log text.
    internal static class SensitivePatterns
    {
        // Regex timeout guards against catastrophic backtracking on pathological log
        // inputs. Huxley log lines are relatively short; a 250ms budget is way
        // more than any legitimate masking run should need, and bounds the worst-case
        // to a known ceiling rather than an unbounded hang.
        private static readonly System.TimeSpan MatchTimeout = System.TimeSpan.FromMilliseconds(250);
        private static readonly RegexOptions DefaultOptions =
            RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant;
        /// <summary>
        /// Every pattern shares the case-insensitive option and the 250 ms timeout.
        /// </summary>
        private static Regex Compile(string pattern) => new Regex(pattern, DefaultOptions, MatchTimeout);

        // JWT Token - matches ey[...].ey[...].signature
        public static readonly Regex Jwt = Compile(@"\bey[A-Za-z0-9_\-]{10,}\.[A-Za-z0-9_\-]{10,}\.[A-Za-z0-9_\-]{10,}\b");

        // Bare JWT-like segment starting with "ey".
        public static readonly Regex JwtPrefix = Compile(@"\bey[A-Za-z0-9_\-]{20,}\b");

        // Bearer scheme-based credential ( Bearer <token>).
        // Require at least one digit or one of '+', '/', '=' in the candidate so bare English
        // prose like "Bearer Concepts" does NOT match.
        public static readonly Regex Bearer = Compile(@"\b(Bearer|Basic|Token)\s+(?=[A-Za-z0-9._\-+/=]*[0-9+/=])([A-Za-z0-9._\-+/=]{8,})");

        // Hex HMAC/signature fingerprint of 32+ characters. Not matched directly after
        // a "G:" / "G=" prefix.
        public static readonly Regex HexSecret = Compile(@"(?<!(?:^|[^A-Za-z0-9_])G\s*[:=]\s*)\b[A-Fa-f0-9]{32,}\b");

        // Card numbers: 13-19 digits with at most one space or dash between digits.
        public static readonly Regex LongDigits = Compile(@"(?<![-])\b(?:\d[ \-]?){12,18}\d\b(?![-])");

        // Australian BSB and account number patterns
        // Format: XXX-XXX XXXXXXXXXX (BSB is 3 digits, hyphen, 3 digits, then space and account number 6-10 digits)
        public static readonly Regex AuBsbAccount = Compile(@"\b\d{3}-\d{3}\s+\d{6,10}\b");
        // BSB preceded by the "BSB" keyword, optionally followed by an account number.
        public static readonly Regex AuBsbKeyword = Compile(@"\bBSB[\s:=]+\d{3}[-\s]?\d{3}(?:\s+(?:Account|Acct)?\s*\d{6,10})?\b");

        // Australian Business Number (ABN) 11-digit: XX XXX XXX XXX.
        public static readonly Regex AuAbn = Compile(@"\b\d{2}\s\d{3}\s\d{3}\s\d{3}\b");

        // Australian Tax File Number (TFN): XXX XXX XX(X). To avoid
        // swallowing platform/SKU codes that share the digit shape, we require
        // whitespace separators between groups.
        public static readonly Regex AuTfn = Compile(@"\b\d{3}\s\d{3}\s\d{2,3}\b");

        // New Zealand IRD number: XX-XXX-XXX or XXX-XXX-XXX.
        public static readonly Regex NzIrd = Compile(@"\b\d{2,3}-\d{3}-\d{3}\b");

        // US SSN canonical form: XXX-XX-XXXX.
        public static readonly Regex UsSsn = Compile(@"\b\d{3}-\d{2}-\d{4}\b");

        // 12-digit serial number starting with 61, not adjacent to a hyphen.
        public static readonly Regex SerialNumber = Compile(@"(?<![-])\b61\d{10}\b(?![-])");

        // Australian/NZ phone numbers with optional +61/+64 prefix or leading 0.
        public static readonly Regex AuNzPhone = Compile(@"(?<![A-Za-z0-9_-])(?:\+?(?:61|64)[\s\-]?|0)[2-9](?:[\s\-]?\d){7,9}(?![A-Za-z0-9_-])");

        // IPv4 address (excludes version numbers starting with "Version=" or "Version:")
        public static readonly Regex Ipv4 = Compile(@"(?<!Version\s*[:=]\s*)\b(?:\d{1,3}\.){3}\d{1,3}\b");

        // Email address
        public static readonly Regex Email = Compile(@"[A-Z0-9._%+\-]+@[A-Z0-9.\-]+\.[A-Z]{2,}");

        // File paths under user profiles and company file paths
        public static readonly Regex FilePathUsers = Compile(@"[a-zA-Z]:\\Users\\[^\r\n]*(?=\.(?:pdf|myox|docx|xls|doc|xlsx|txt|config)\b)");
        /// <summary>
        /// The match is greedy up to the last .myox or .myo on the line, and the extension itself
        /// is left visible.
        /// </summary>
        public static readonly Regex FilePathMyox = Compile(@"[a-zA-Z]:\\[^\r\n]*(?=\.(?:myox|myo)\b)");

        // User profile directories (e.g. C:\Users\<name>)
        public static readonly Regex FilePathUsersDirectory = Compile(@"([a-zA-Z]:\\Users\\)([^\\'""\r\n\s]+)");

        /// <summary>
        /// Twelve digits, an underscore and then a GUID.
        /// </summary>
        public static readonly Regex UserDetails = Compile(@"\b\d{12}_[0-9a-fA-F]{8}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{12}\b");
        /// <summary>
        /// Lazy match, so it stops at the first closing quote after server '.
        /// </summary>
        public static readonly Regex ServerName = Compile(@"server '(.+?)'");

        /// <summary>
        /// IsAnyMatch tests against this list; its order does not affect that result.
        /// </summary>
        public static readonly Regex[] AllRegexes =
        {
            Email,
            // File Paths (specific extensions)
            FilePathUsers,
            FilePathMyox,
            // Windows/User directories and standalone user paths
            FilePathUsersDirectory,
            // User details GUID pattern
            UserDetails,
            // Server name in quotes
            ServerName,
            // Credentials
            Jwt, Bearer, JwtPrefix,
            // Banking (AU/NZ) IDs
            AuBsbAccount, AuBsbKeyword, AuNzPhone, AuAbn, AuTfn, NzIrd, UsSsn, SerialNumber, LongDigits, HexSecret,
            Ipv4,
        };

        // True when any of the value-shape regexes matches the value.
        internal static bool IsAnyMatch(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            // Stops at the first regex that matches; a timeout here is not caught.
            foreach (var r in AllRegexes)
            {
                if (r.IsMatch(value))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
