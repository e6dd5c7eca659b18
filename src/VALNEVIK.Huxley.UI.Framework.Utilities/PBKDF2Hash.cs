using System;
using System.Security.Cryptography;
using System.Text;

namespace VALNEVIK.Huxley.UI.Framework.Utilities
{
    /// <summary>
    /// A one-way PBKDF2 hash with a fixed salt, so the same input always gives the same
    /// identifier and the input cannot be read back from it.
    /// </summary>
    public class PBKDF2Hash
    {
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("VALNEVIK.Huxley.MachineId");
        private const int Iterations = 10000;
        private const int HashSize = 32;

        public string Hash(string value)
        {
            using (var pbkdf2 = new Rfc2898DeriveBytes(value ?? string.Empty, Salt, Iterations))
            {
                return BitConverter.ToString(pbkdf2.GetBytes(HashSize)).Replace("-", string.Empty).ToLowerInvariant();
            }
        }
    }
}
