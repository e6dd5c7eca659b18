/*
 * Recognizes custom-scheme deep links that carry an OAuth redirect and turns them into an
 * equivalent localhost callback URL, along with a process id. IsOAuthCallbackUrl screens the link.
 * TryParseOAuthCallback then normalizes it and reads code, state and error from the query string
 * through ExtractQueryParameter. It decodes the Base64 JSON state to get "pid" and "original", and
 * hands the pieces to BuildCallbackUrl. Everything is static and stateless.
 */
using System;

namespace VALNEVIK.Huxley.Application
{
    public static class DeepLinkUrlParser
    {
        private const string ProtocolScheme = "valnevik-arl://";
        /// <summary>
        /// Cloud links share the scheme prefix, so they are excluded by a second, more specific
        /// check that must run after the scheme check.
        /// </summary>
        private const string CloudFileUrlPrefix = "valnevik-arl://cloud.";

        public static bool IsOAuthCallbackUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }

            // The shell may pass the URL wrapped in quotes or with spaces around it.
            url = url.Trim().Trim('\"');
            if (!url.StartsWith(ProtocolScheme, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (url.StartsWith(CloudFileUrlPrefix, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Succeeds only when a positive process id is decoded from state. On the error path,
        /// callbackUrl is filled in even when the result is false.
        /// </summary>
        public static bool TryParseOAuthCallback(string url, out int? processId, out string callbackUrl)
        {
            processId = null;
            callbackUrl = null;

            if (string.IsNullOrEmpty(url) || !IsOAuthCallbackUrl(url))
            {
                return false;
            }

            string httpUrl = url.Trim().Trim('\"');
            // An encoded question mark becomes a real one so that ExtractQueryParameter can find
            // where the query begins. Every occurrence is replaced, not just the first.
            httpUrl = httpUrl.Replace("%3F", "?").Replace("%3f", "?");

            string code = ExtractQueryParameter(httpUrl, "code");
            string encodedState = ExtractQueryParameter(httpUrl, "state");
            string error = ExtractQueryParameter(httpUrl, "error");

            if (!string.IsNullOrEmpty(error))
            {
                // Unlike the success path, the state here is forwarded still encoded rather than
                // reduced to its "original" field.
                processId = ExtractProcessIdFromState(encodedState);
                string errorDescription = ExtractQueryParameter(httpUrl, "error_description");
                callbackUrl = BuildCallbackUrl(null, encodedState, error, errorDescription);
                return processId.HasValue;
            }

            if (string.IsNullOrEmpty(code) || string.IsNullOrEmpty(encodedState))
            {
                return false;
            }

            processId = ExtractProcessIdFromState(encodedState);
            if (!processId.HasValue)
            {
                return false;
            }

            // May be null when the field is absent. BuildCallbackUrl then leaves out the state
            // parameter.
            string originalState = ExtractOriginalStateFromEncodedState(encodedState);
            callbackUrl = BuildCallbackUrl(code, originalState, null, null);
            return true;
        }

        /// <summary>
        /// Searches the decoded JSON as text rather than parsing it. Digits must follow the colon
        /// directly, so {"pid":1234} yields 1234, while {"pid": 1234}, zero, or an int overflow
        /// yields null. Invalid Base64 throws, and the exception is swallowed into null.
        /// </summary>
        private static int? ExtractProcessIdFromState(string encodedState)
        {
            if (string.IsNullOrEmpty(encodedState))
            {
                return null;
            }

            try
            {
                byte[] decodedBytes = Convert.FromBase64String(encodedState);
                string json = System.Text.Encoding.UTF8.GetString(decodedBytes);

                int pidIndex = json.IndexOf("\"pid\":", StringComparison.Ordinal);
                if (pidIndex < 0)
                {
                    return null;
                }

                // 6 is the length of "pid": including both quotes and the colon.
                int start = pidIndex + 6;
                int end = start;
                while (end < json.Length && char.IsDigit(json[end]))
                {
                    end++;
                }

                if (end == start)
                {
                    return null;
                }

                if (int.TryParse(json.Substring(start, end - start), out int result) && result > 0)
                {
                    return result;
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Returns the text between "original":" and the next double quote exactly as it appears,
        /// without decoding any JSON escapes. Decode failures become null.
        /// </summary>
        private static string ExtractOriginalStateFromEncodedState(string encodedState)
        {
            if (string.IsNullOrEmpty(encodedState))
            {
                return null;
            }

            try
            {
                byte[] decodedBytes = Convert.FromBase64String(encodedState);
                string json = System.Text.Encoding.UTF8.GetString(decodedBytes);

                int originalIndex = json.IndexOf("\"original\":\"", StringComparison.Ordinal);
                if (originalIndex < 0)
                {
                    return null;
                }

                // 12 is the length of "original":" including the opening quote of the value.
                int valueStart = originalIndex + 12;
                int valueEnd = json.IndexOf("\"", valueStart, StringComparison.Ordinal);
                if (valueEnd < 0)
                {
                    return null;
                }

                return json.Substring(valueStart, valueEnd - valueStart);
            }
            catch
            {
            }

            return null;
        }

        private static string BuildCallbackUrl(string code, string state, string error, string errorDescription)
        {
            const string baseUrl = "http://localhost/callback?";
            var sb = new System.Text.StringBuilder(baseUrl);

            if (!string.IsNullOrEmpty(error))
            {
                sb.Append("error=").Append(Uri.EscapeDataString(error));
                if (!string.IsNullOrEmpty(errorDescription))
                {
                    sb.Append("&error_description=").Append(Uri.EscapeDataString(errorDescription));
                }
            }
            else if (!string.IsNullOrEmpty(code))
            {
                sb.Append("code=").Append(Uri.EscapeDataString(code));
            }

            if (!string.IsNullOrEmpty(state))
            {
                sb.Append("&state=").Append(Uri.EscapeDataString(state));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Splits on the first '?' and then on '&amp;', comparing names case-insensitively. Pairs
        /// with no '=' or an empty name are skipped. An empty value does not stop the search, so a
        /// later duplicate can still match. The first non-empty match is returned URL-unescaped.
        /// </summary>
        private static string ExtractQueryParameter(string url, string targetParameterName)
        {
            int queryStart = url.IndexOf('?');
            if (queryStart < 0)
            {
                return null;
            }

            string queryString = url.Substring(queryStart + 1);
            string[] pairs = queryString.Split('&');

            foreach (string pair in pairs)
            {
                int equalsIndex = pair.IndexOf('=');
                if (equalsIndex > 0)
                {
                    string paramName = pair.Substring(0, equalsIndex);
                    if (paramName.Equals(targetParameterName, StringComparison.OrdinalIgnoreCase))
                    {
                        string paramValue = pair.Substring(equalsIndex + 1);
                        if (!string.IsNullOrEmpty(paramValue))
                        {
                            return Uri.UnescapeDataString(paramValue);
                        }
                    }
                }
            }

            return null;
        }
    }
}
