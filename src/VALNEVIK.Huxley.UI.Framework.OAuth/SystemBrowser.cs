using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.UI.Framework.OAuth
{
    /// <summary>
    /// Sign-in through the user's web browser. The browser hands its answer to a new instance of
    /// the program (valnevik-arl://), which relays it over a named pipe to the instance that is
    /// waiting for it.
    /// </summary>
    public static class SystemBrowser
    {
        private const int ConnectTimeoutMs = 5000;
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>The pipe that the instance with this process id waits on.</summary>
        public static string GetPipeName(int processId)
        {
            return "Huxley.OAuthCallback." + processId;
        }

        /// <summary>Sends the callback address to the waiting instance.</summary>
        /// <returns>False when the instance could not be reached.</returns>
        public static bool SendOAuthCallback(int processId, string callbackUrl)
        {
            try
            {
                using (var pipe = new NamedPipeClientStream(".", GetPipeName(processId), PipeDirection.Out))
                {
                    pipe.Connect(ConnectTimeoutMs);
                    var bytes = Encoding.UTF8.GetBytes(callbackUrl);
                    pipe.Write(bytes, 0, bytes.Length);
                    pipe.Flush();
                }

                return true;
            }
            catch (System.Exception ex) when (ex is TimeoutException || ex is IOException || ex is UnauthorizedAccessException)
            {
                Logger.WarningException("The sign-in callback could not be sent to process " + processId + ".", ex);
                return false;
            }
        }
    }
}
