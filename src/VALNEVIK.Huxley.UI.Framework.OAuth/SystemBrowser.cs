using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using VALNEVIK.Huxley.Utilities.Win32;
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

        /// <summary>
        /// Opens the sign-in page in the system browser and waits on this process's pipe for the
        /// callback address that the relaying instance sends.
        /// </summary>
        /// <returns>The callback address, http://localhost/callback?code=…&amp;state=….</returns>
        public static async Task<string> InvokeAsync(string authoriseUrl, CancellationToken cancellationToken)
        {
            int processId;
            using (var process = Process.GetCurrentProcess())
            {
                processId = process.Id;
            }

            using (var pipe = new NamedPipeServerStream(GetPipeName(processId), PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
            // Cancelling does not end a wait for a connection on every platform; closing the pipe does.
            using (cancellationToken.Register(pipe.Dispose))
            {
                Logger.Information("Sign-in: waiting for the browser's callback on process {0}.", processId);
                Win32Wrapper.LaunchWebBrowser(authoriseUrl);
                try
                {
                    await pipe.WaitForConnectionAsync(cancellationToken).ConfigureAwait(false);
                    using (var reader = new StreamReader(pipe, Encoding.UTF8))
                    {
                        return await reader.ReadToEndAsync().ConfigureAwait(false);
                    }
                }
                catch (System.Exception ex) when (cancellationToken.IsCancellationRequested && (ex is ObjectDisposedException || ex is IOException || ex is SocketException))
                {
                    throw new OperationCanceledException(cancellationToken);
                }
            }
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
