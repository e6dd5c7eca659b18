/*
 * Decides from message text whether an update exception belongs to a known excluded kind. These
 * are a failed name lookup for the update hosts, a failed connection to a remote server, or
 * another instance holding the update lock. Any exception raised while checking is caught and
 * treated as not excluded.
 */
using System;
using System.Net;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    static class ExcludedExceptions
    {
        const string SquirrelMultiInstanceExceptionMessage = "Couldn't acquire lock, is another instance running";
        const string NetTransientExceptionMessage = "Unable to connect to the remote server";
        internal static bool IsExcludedException(Exception exception)
        {
            try
            {
                var webEx = exception as WebException;
                if (webEx != null)
                {
                    if (webEx.Status.Equals(WebExceptionStatus.NameResolutionFailure)
                        && webEx.Message.StartsWith("The remote name could not be resolved"))
                    {
                        // Both the bare host and the trailing-slash form are accepted, for the dev
                        // and the regular update domains.
                        if (webEx.Message.EndsWith(".update-host-dev.example'")
                            || webEx.Message.EndsWith(".update-host-dev.example/'")
                            || webEx.Message.EndsWith(".update-host.example'") || webEx.Message.EndsWith(".update-host.example/'"))
                            return true;
                    }

                    // Case-insensitive match anywhere in the message, for any WebException status.
                    if ((webEx.Message.IndexOf( NetTransientExceptionMessage, StringComparison.OrdinalIgnoreCase) >= 0))
                        return true;
                }

                // Checked for any exception type, not only WebException.
                if (IsMultiInstanceException(exception)) return true;
            }
            catch (Exception)
            {
                return false;
            }

            return false;
        }

        public static bool IsMultiInstanceException(Exception exception)
        {
            // Case-sensitive substring match; a null exception returns false.
            return exception != null && exception.Message.Contains(SquirrelMultiInstanceExceptionMessage);
        }
    }
}
