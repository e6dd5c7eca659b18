using System.IO;

namespace VALNEVIK.Huxley.Utilities
{
    public static class FormattingUtility
    {
        /// <summary>
        /// The URI of a file in a server library: "server:port*folder\file".
        /// </summary>
        public static string FormatServerNetworkPath(string serverAddress, string serverPort, string relativePath, string fileName)
        {
            return $"{serverAddress}:{serverPort}*{Path.Combine(relativePath ?? string.Empty, fileName ?? string.Empty)}";
        }
    }
}
