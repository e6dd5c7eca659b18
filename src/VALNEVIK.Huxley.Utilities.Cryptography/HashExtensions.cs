using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace VALNEVIK.Huxley.Utilities.Cryptography
{
    public static class HashExtensions
    {
        /// <summary>The SHA-256 hash of the text's UTF-8 bytes, as lower-case hexadecimal.</summary>
        public static string GenerateSHA256HashedTextAsHexadecimal(this string text)
        {
            using (var sha256 = SHA256.Create())
            {
                return string.Concat(sha256.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
            }
        }
    }
}
