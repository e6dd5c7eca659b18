/*
 * Tests for DeepLinkUrlParser, which recognises OAuth callbacks that arrive on the custom scheme
 * and rewrites them as a localhost callback URL. Each test builds the state parameter as Base64
 * JSON holding a pid and the original state. The tests expect the pid to be returned and the
 * original state to take the place of the encoded one on success. An error callback's state is
 * forwarded still encoded. Quoted or padded links and an encoded question mark still parse, while
 * links without a pid or with a host path are rejected.
 */
using System;
using System.Text;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests
{
    public class DeepLinkUrlParserTests
    {
        /// <summary>
        /// Converts the JSON to UTF-8 bytes, then to Base64, then escapes it for the query, because
        /// Base64 can hold '+', '/' and '=', which would otherwise clash with query syntax.
        /// </summary>
        private static string State(string json) => Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes(json)));

        [Fact]
        public void CallbackGivesProcessIdAndLocalhostCallbackUrl()
        {
            // The code value is still percent-encoded (%2B) in the expected result, so the parser
            // copies it through without decoding it.
            var url = "valnevik-arl://?code=abc%2Bdef&state=" + State("{\"pid\":1234,\"original\":\"orig-state\"}");

            Assert.True(DeepLinkUrlParser.IsOAuthCallbackUrl(url));
            Assert.True(DeepLinkUrlParser.TryParseOAuthCallback(url, out var pid, out var callbackUrl));
            Assert.Equal(1234, pid);
            // The state becomes the JSON's "original" value, and the pid goes out separately.
            Assert.Equal("http://localhost/callback?code=abc%2Bdef&state=orig-state", callbackUrl);
        }

        [Fact]
        public void CallbackInQuotesAndSpacesIsReadAsThePlainOne()
        {
            // A leading space and surrounding double quotes must be trimmed before parsing.
            var url = " \"valnevik-arl://?code=abc&state=" + State("{\"pid\":1234,\"original\":\"orig-state\"}") + "\"";

            Assert.True(DeepLinkUrlParser.IsOAuthCallbackUrl(url));
            Assert.True(DeepLinkUrlParser.TryParseOAuthCallback(url, out var pid, out var callbackUrl));
            Assert.Equal(1234, pid);
            Assert.Equal("http://localhost/callback?code=abc&state=orig-state", callbackUrl);
        }

        [Fact]
        public void CloudLinkIsNotACallback()
        {
            // The scheme is in upper case, and the link carries a host and path instead of a
            // callback query, so both checks reject it.
            const string url = "VALNEVIK-ARL://cloud.example/5c1c7a3e-0000-4000-8000-000000000001";

            Assert.False(DeepLinkUrlParser.IsOAuthCallbackUrl(url));
            Assert.False(DeepLinkUrlParser.TryParseOAuthCallback(url, out _, out _));
        }

        [Fact]
        public void StateWithoutPidFails()
        {
            var url = "valnevik-arl://?code=abc&state=" + State("{\"original\":\"orig-state\"}");

            // A failed parse leaves both outputs null, so pid is a nullable value.
            Assert.False(DeepLinkUrlParser.TryParseOAuthCallback(url, out var pid, out var callbackUrl));
            Assert.Null(pid);
            Assert.Null(callbackUrl);
        }

        [Fact]
        public void ErrorCallbackIsForwardedWithItsStateStillEncoded()
        {
            var state = State("{\"pid\":42,\"original\":\"s\"}");
            var url = "valnevik-arl://?error=access_denied&error_description=User%20cancelled&state=" + state;

            // The error callback still yields its pid, but the expected URL carries the original
            // escaped state verbatim, not "s".
            Assert.True(DeepLinkUrlParser.TryParseOAuthCallback(url, out var pid, out var callbackUrl));
            Assert.Equal(42, pid);
            Assert.Equal("http://localhost/callback?error=access_denied&error_description=User%20cancelled&state=" + state, callbackUrl);
        }

        [Fact]
        public void EncodedQuestionMarkStillSplitsTheQuery()
        {
            // The '?' is sent as %3F after a path segment; the parser still finds the query, and
            // the segment is dropped from the result.
            var url = "valnevik-arl://callback%3Fcode=xyz&state=" + State("{\"pid\":7,\"original\":\"o\"}");

            Assert.True(DeepLinkUrlParser.TryParseOAuthCallback(url, out var pid, out var callbackUrl));
            Assert.Equal(7, pid);
            Assert.Equal("http://localhost/callback?code=xyz&state=o", callbackUrl);
        }
    }
}
