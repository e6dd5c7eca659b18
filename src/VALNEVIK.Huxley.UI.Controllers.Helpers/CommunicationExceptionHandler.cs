using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;

namespace VALNEVIK.Huxley.UI.Controllers.Helpers
{
    /// <summary>
    /// Tells failures to reach a server apart from other errors.
    /// </summary>
    public class CommunicationExceptionHandler
    {
        /// <summary>True when the exception, or one inside it, is a network or pipe failure or a time-out.</summary>
        public bool IsCommunicationException(Exception exception)
        {
            for (var current = exception; current != null; current = current.InnerException)
            {
                if (current is WebException || current is SocketException || current is HttpRequestException
                    || current is TimeoutException || current is EndOfStreamException)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
