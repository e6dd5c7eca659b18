/*
 * Holds process-wide diagnostic values for logging: a machine identifier computed at most once,
 * application version tags built fresh on each call, and a pair of company-file dictionaries that
 * UpdateFrom replaces and ClearCompanyFile empties. UpdateFrom builds both dictionaries locally
 * and then swaps them together under one lock, so readers see either the old pair or the new pair,
 * never a mix. The getters copy under the same lock, so callers can enumerate or change the result
 * freely. Every value goes through AddIfPresent, so a blank value or a throwing property leaves
 * its key out instead of failing the caller.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Framework.Utilities;

namespace VALNEVIK.Huxley.Application.Logging
{
    /// <summary>
    /// Provides process-level dimensions shared by log records and Sentry scopes.
    /// </summary>
    public static class ApplicationLogContext
    {
        /// <summary>
        /// Guards both the swap of the two dictionary references and the copies made from them.
        /// </summary>
        private static readonly object Sync = new object();
        /// <summary>
        /// The factory runs at most once, on the first Value. A blank result is cached as null. If
        /// the factory throws, the default Lazy mode caches that exception and rethrows it on every
        /// later Value, which is why both readers guard the access.
        /// </summary>
        private static readonly Lazy<string> MachineId = new Lazy<string>(() =>
        {
            var rawMacAddress = new MacAddress().Get();
            return string.IsNullOrWhiteSpace(rawMacAddress)
                ? null
                : new PBKDF2Hash().Hash(rawMacAddress);
        });

        /// <summary>
        /// Never mutated after it is assigned; it is only replaced whole. It holds
        /// compliance_region and is_online_file.
        /// </summary>
        private static IDictionary<string, string> _tags = new Dictionary<string, string>();
        /// <summary>
        /// Holds data_file_guid, company_file_id, login_session_id and my_user_id, each only when
        /// present.
        /// </summary>
        private static IDictionary<string, string> _companyFileContext = new Dictionary<string, string>();

        public static IDictionary<string, string> GetApplicationTags()
        {
            return new Dictionary<string, string>
            {
                ["application_version"] = Program.ApplicationVersion.ToString(),
                ["application_file_version"] = Program.ApplicationFileVersion.ToString()
            };
        }

        /// <summary>
        /// Updates the diagnostic context for the current company file. GUIDs and session IDs are kept
        /// as scope context rather than tags.
        /// </summary>
        public static void UpdateFrom(IUIContext context)
        {
            // A null context is treated as no company file being open.
            if (context == null)
            {
                ClearCompanyFile();
                return;
            }

            var tags = new Dictionary<string, string>();
            var companyFileContext = new Dictionary<string, string>();

            AddIfPresent(tags, "compliance_region", () =>
            {
                var complianceRegion = context.ComplianceRegion;
                // The enum's default value counts as unset, so the key is left out rather than
                // stored as that default name.
                return complianceRegion == default ? null : complianceRegion.ToString();
            });

            // Stored as lowercase "true" or "false".
            AddIfPresent(tags, "is_online_file", () => context.IsOnlineFile.ToString().ToLowerInvariant());
            AddIfPresent(companyFileContext, "data_file_guid", () =>
            {
                var dataFileGuid = context.CompanyLicence?.DataFileGuid;
                return dataFileGuid.HasValue && dataFileGuid.Value != Guid.Empty
                    ? dataFileGuid.Value.ToString()
                    : null;
            });
            // Recorded only for online files, so an offline file's Id is never stored, even when
            // it is non-empty.
            AddIfPresent(companyFileContext, "company_file_id", () =>
                context.IsOnlineFile && context.Id != Guid.Empty ? context.Id.ToString() : null);
            AddIfPresent(companyFileContext, "login_session_id", () =>
                context.LoginSessionId.HasValue && context.LoginSessionId.Value != Guid.Empty
                    ? context.LoginSessionId.Value.ToString()
                    : null);
            AddIfPresent(companyFileContext, "my_user_id", () =>
                context.CloudContext?.MyUserId.HasValue == true
                    ? context.CloudContext.MyUserId.Value.ToString()
                    : null);

            lock (Sync)
            {
                _tags = tags;
                _companyFileContext = companyFileContext;
            }
        }

        public static void ClearCompanyFile()
        {
            lock (Sync)
            {
                _tags = new Dictionary<string, string>();
                _companyFileContext = new Dictionary<string, string>();
            }
        }

        public static IDictionary<string, string> GetTags()
        {
            lock (Sync)
            {
                // The copy is returned so the caller can enumerate it after the lock is released
                // without racing a later swap.
                return new Dictionary<string, string>(_tags);
            }
        }

        public static IDictionary<string, string> GetCompanyFileContext()
        {
            lock (Sync)
            {
                return new Dictionary<string, string>(_companyFileContext);
            }
        }

        public static IDictionary<string, string> GetMachineContext()
        {
            var properties = new Dictionary<string, string>();
            // A null machine id or a cached factory exception both produce an empty dictionary.
            AddIfPresent(properties, "machine_id", () => MachineId.Value);
            return properties;
        }

        public static string GetMachineId()
        {
            try
            {
                return MachineId.Value;
            }
            catch
            {
                // Any failure, including a rethrown cached Lazy exception, is reported as no
                // machine id.
                return null;
            }
        }

        private static void AddIfPresent(
            IDictionary<string, string> properties,
            string key,
            Func<string> valueAccessor)
        {
            try
            {
                var value = valueAccessor();
                // Whitespace-only values count as absent; a repeated key overwrites the earlier
                // value.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    properties[key] = value;
                }
            }
            catch
            {
                // Diagnostic enrichment must never block logging or application flow.
            }
        }
    }
}
