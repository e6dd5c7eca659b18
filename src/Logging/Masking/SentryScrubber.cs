/*
 * Masks or removes sensitive data in Sentry events, breadcrumbs and log messages. ScrubEvent runs
 * fixed passes over the message, transaction name, server name, exception values, tags, contexts,
 * extra data, user and request, mostly changing the event in place. Values go through
 * SensitiveMaskingPipeline. Keys that SensitiveKeyDenylist marks sensitive and
 * SentryMaskingKeyWhitelist does not exempt get a stronger mask that falls back to Redacted. A
 * failure drops the item: events and breadcrumbs become null, and log messages become Redacted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;
using Sentry;
using Sentry.Protocol;

namespace VALNEVIK.Huxley.Application.Logging.Masking
{
    internal static class SentryScrubber
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The passes edit one object in order. If one throws, earlier passes have already changed
        /// the event, but null is returned, so the partly scrubbed event is not passed on.
        /// </summary>
        public static SentryEvent ScrubEvent(SentryEvent evt)
        {
            if (evt == null)
            {
                return null;
            }

            try
            {
                ScrubMessage(evt);
                ScrubTransactionName(evt);
                ScrubServerName(evt);
                ScrubExceptions(evt);
                ScrubTags(evt);
                ScrubContexts(evt);
                ScrubExtra(evt);
                ScrubUser(evt);
                ScrubRequest(evt);

                return evt;
            }
            catch (Exception ex)
            {
                Logger.Error("SentryScrubber.ScrubEvent failed; event dropped. Exception type: {0}", ex.GetType().FullName);
                return null;
            }
        }

        /// <summary>
        /// Builds a new Breadcrumb instead of editing the old one: type, category and level are
        /// copied unchanged, and only the message and data are masked.
        /// </summary>
        public static Breadcrumb ScrubBreadcrumb(Breadcrumb breadcrumb)
        {
            if (breadcrumb == null)
            {
                return null;
            }

            try
            {
                var scrubbedMessage = SensitiveMaskingPipeline.Mask(breadcrumb.Message);
                var scrubbedData = MaskStringMap(breadcrumb.Data);

                return new Breadcrumb(
                    scrubbedMessage,
                    type: breadcrumb.Type,
                    data: scrubbedData,
                    category: breadcrumb.Category,
                    level: breadcrumb.Level);
            }
            catch (Exception ex)
            {
                Logger.Error("SentryScrubber.ScrubBreadcrumb failed; breadcrumb dropped. Exception type: {0}", ex.GetType().FullName);
                return null;
            }
        }

        public static string ScrubLogMessage(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return message;
            }

            try
            {
                return SensitiveMaskingPipeline.Mask(message);
            }
            catch (Exception ex)
            {
                Logger.Error("SentryScrubber.ScrubLogMessage failed; message dropped. Exception type: {0}", ex.GetType().FullName);
                // On failure the whole message becomes Redacted, so the unmasked text is not
                // returned.
                return SensitiveKeyDenylist.Redacted;
            }
        }

        private static void ScrubMessage(SentryEvent evt)
        {
            if (evt.Message == null)
            {
                return;
            }

            evt.Message.Message = SensitiveMaskingPipeline.Mask(evt.Message.Message);
            evt.Message.Formatted = SensitiveMaskingPipeline.Mask(evt.Message.Formatted);
        }

        private static void ScrubTransactionName(SentryEvent evt)
        {
            evt.TransactionName = SensitiveMaskingPipeline.Mask(evt.TransactionName);
        }

        private static void ScrubServerName(SentryEvent evt)
        {
            evt.ServerName = null;
        }

        private static void ScrubExceptions(SentryEvent evt)
        {
            if (evt.SentryExceptions == null)
            {
                return;
            }

            // Only each exception's Value is masked; the other members of each exception are left
            // as they are.
            foreach (var exception in evt.SentryExceptions)
            {
                if (exception == null)
                {
                    continue;
                }

                exception.Value = SensitiveMaskingPipeline.Mask(exception.Value);
            }
        }

        private static void ScrubTags(SentryEvent evt)
        {
            if (evt.Tags == null)
            {
                return;
            }

            // Keys are copied first because SetTag writes to the tags during the loop, which would
            // otherwise break the enumeration.
            var snapshot = evt.Tags.Keys.ToList();
            foreach (var key in snapshot)
            {
                evt.SetTag(key, MaskAttributeValue(key, evt.Tags[key]));
            }
        }

        private static void ScrubContexts(SentryEvent evt)
        {
            if (evt.Contexts == null)
            {
                return;
            }

            var keys = evt.Contexts.Keys.ToList();
            foreach (var key in keys)
            {
                // Sensitive context keys are removed entirely, while ScrubExtra keeps the same
                // keys and masks their values.
                if (IsSensitiveKeyRequiringForcedMask(key))
                {
                    evt.Contexts.Remove(key);
                    continue;
                }

                var existing = evt.Contexts[key];
                var masked = MaskValue(existing);
                // MaskValue returns the same reference when it changed nothing or when it edited a
                // dictionary or list in place. Only new objects, such as changed strings or copied
                // sequences, are written back.
                if (!ReferenceEquals(masked, existing))
                {
                    evt.Contexts[key] = masked;
                }
            }
        }

        private static void ScrubExtra(SentryEvent evt)
        {
            if (evt.Extra == null)
            {
                return;
            }

            // Pairs are copied to a list so SetExtra can replace values while the loop runs.
            var pairs = evt.Extra.ToList();
            foreach (var pair in pairs)
            {
                if (IsSensitiveKeyRequiringForcedMask(pair.Key))
                {
                    evt.SetExtra(pair.Key, MaskScalarSensitive(pair.Value));
                    continue;
                }

                var masked = MaskValue(pair.Value);
                if (!ReferenceEquals(masked, pair.Value))
                {
                    evt.SetExtra(pair.Key, masked);
                }
            }
        }

        private static object MaskValue(object value)
        {
            return MaskValueInternal(value, new HashSet<object>(new ReferenceEqualityComparer()));
        }

        private static object MaskValueInternal(object value, HashSet<object> seen)
        {
            if (value == null)
            {
                return null;
            }

            if (value is string s)
            {
                var masked = SensitiveMaskingPipeline.Mask(s);
                // Returning the original reference when nothing changed lets callers detect no-ops
                // with ReferenceEquals.
                return string.Equals(masked, s, StringComparison.Ordinal) ? value : masked;
            }

            var type = value.GetType();
            if (type.IsPrimitive || value is decimal || value is DateTime || value is DateTimeOffset || value is Guid)
            {
                return value;
            }

            // A container seen before is returned as is, which stops endless recursion on cyclic
            // or shared references; a repeated container is scrubbed only at its first visit.
            if (!seen.Add(value))
            {
                return value;
            }

            // Dictionaries are edited in place and returned as the same object; keys are copied
            // first because assigning by key changes the dictionary during the loop.
            if (value is IDictionary<string, object> typedDict)
            {
                var keys = typedDict.Keys.ToList();
                foreach (var key in keys)
                {
                    if (IsSensitiveKeyRequiringForcedMask(key))
                    {
                        typedDict[key] = MaskScalarSensitive(typedDict[key]);
                    }
                    else
                    {
                        typedDict[key] = MaskValueInternal(typedDict[key], seen);
                    }
                }

                return value;
            }

            if (value is IDictionary nonGenericDict)
            {
                var keys = nonGenericDict.Keys.Cast<object>().ToList();
                foreach (var key in keys)
                {
                    // A non-string key is never treated as sensitive, so its value is walked as an
                    // ordinary value.
                    if (key is string keyString && IsSensitiveKeyRequiringForcedMask(keyString))
                    {
                        nonGenericDict[key] = MaskScalarSensitive(nonGenericDict[key]);
                    }
                    else
                    {
                        nonGenericDict[key] = MaskValueInternal(nonGenericDict[key], seen);
                    }
                }

                return value;
            }

            // Lists are rewritten slot by slot in place; a list that refuses assignment throws,
            // and that exception reaches the catch in the public method.
            if (value is IList list)
            {
                for (var i = 0; i < list.Count; i++)
                {
                    list[i] = MaskValueInternal(list[i], seen);
                }

                return value;
            }

            // Any other sequence is copied into a new List<object>, so the caller gets a different
            // object and the original sequence stays unmasked.
            if (value is IEnumerable enumerable)
            {
                var materialised = new List<object>();
                foreach (var item in enumerable.Cast<object>())
                {
                    materialised.Add(MaskValueInternal(item, seen));
                }

                return materialised;
            }

            return value;
        }

        /// <summary>
        /// Under a sensitive key, a string gets the key-fallback mask, while any non-string value,
        /// such as a number or nested object, is replaced whole by Redacted.
        /// </summary>
        private static object MaskScalarSensitive(object value)
        {
            if (value == null)
            {
                return null;
            }

            return value is string s
                ? MaskWithKeyFallback(s)
                : SensitiveKeyDenylist.Redacted;
        }

        /// <summary>
        /// Email, username and IP address are cleared and the Other map is emptied; the user id is
        /// left in place.
        /// </summary>
        private static void ScrubUser(SentryEvent evt)
        {
            if (evt.User == null)
            {
                return;
            }

            evt.User.Email = null;
            evt.User.Username = null;
            evt.User.IpAddress = null;

            if (evt.User.Other != null)
            {
                evt.User.Other.Clear();
            }
        }

        private static void ScrubRequest(SentryEvent evt)
        {
            var request = evt.Request;
            if (request == null)
            {
                return;
            }

            request.Url = SensitiveMaskingPipeline.Mask(request.Url);
            request.QueryString = SensitiveMaskingPipeline.Mask(request.QueryString);
            // Cookies are replaced whatever they held, while the URL and query string are only
            // masked.
            request.Cookies = SensitiveKeyDenylist.Redacted;

            if (request.Headers == null)
            {
                return;
            }

            var keys = request.Headers.Keys.ToList();
            foreach (var key in keys)
            {
                request.Headers[key] = MaskAttributeValue(key, request.Headers[key]);
            }
        }

        /// <summary>
        /// Breadcrumb data is read-only, so masked values go into a new ordinal-keyed dictionary;
        /// null or empty maps are returned unchanged.
        /// </summary>
        private static IReadOnlyDictionary<string, string> MaskStringMap(IReadOnlyDictionary<string, string> source)
        {
            if (source == null || source.Count == 0)
            {
                return source;
            }

            var copy = new Dictionary<string, string>(source.Count, StringComparer.Ordinal);
            foreach (var pair in source)
            {
                copy[pair.Key] = MaskAttributeValue(pair.Key, pair.Value);
            }

            return copy;
        }

        /// <summary>
        /// If the pipeline already changed the value, its partial mask is kept. If it changed
        /// nothing, the whole value becomes Redacted, so a non-empty value under a sensitive key
        /// cannot pass through unchanged. Null and empty strings pass through as they are.
        /// </summary>
        private static string MaskWithKeyFallback(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var pipelineResult = SensitiveMaskingPipeline.Mask(value);
            if (!string.Equals(pipelineResult, value, StringComparison.Ordinal))
            {
                return pipelineResult;
            }

            return SensitiveKeyDenylist.Redacted;
        }

        internal static string MaskAttributeValue(string key, string value)
        {
            return IsSensitiveKeyRequiringForcedMask(key)
                ? MaskWithKeyFallback(value)
                : SensitiveMaskingPipeline.Mask(value);
        }

        /// <summary>
        /// A whitelist match overrides the denylist, so a whitelisted key is treated as ordinary
        /// even if it also looks sensitive.
        /// </summary>
        private static bool IsSensitiveKeyRequiringForcedMask(string key)
        {
            return !SentryMaskingKeyWhitelist.IsMatch(key) && SensitiveKeyDenylist.IsSensitiveKey(key);
        }

        /// <summary>
        /// Compares by identity and uses the runtime identity hash, so containers that override
        /// Equals, or two equal but distinct lists, are tracked as separate objects.
        /// </summary>
        private sealed class ReferenceEqualityComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y) => ReferenceEquals(x, y);

            public int GetHashCode(object obj) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
        }
    }
}
