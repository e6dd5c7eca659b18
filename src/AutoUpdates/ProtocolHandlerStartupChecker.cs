/*
 * At startup, compares the executable that the valnevik-arl command currently launches with the
 * running one. It registers the scheme again when the entry is missing or points elsewhere. Both
 * paths are normalised before comparing, and every failure, including one from registration, is
 * logged instead of thrown.
 */
using System;
using System.IO;

using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// Re-asserts the valnevik-arl:// protocol handler registration on application startup.
    /// </summary>
    internal class ProtocolHandlerStartupChecker
    {
        private readonly IProtocolHandlerRegistry _registry;
        private readonly Utilities.Logging.ILogger _logger;

        public ProtocolHandlerStartupChecker(IProtocolHandlerRegistry registry, Utilities.Logging.ILogger logger)
        {
            _registry = registry ?? throw new ArgumentNullException(nameof(registry));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Ensures valnevik-arl:// points at the supplied executable. Registers it if missing and
        /// re-points it if it currently targets some other (e.g. stale) executable.
        ///
        /// Failures are logged but never thrown - a launch must always proceed.
        /// </summary>
        public void EnsureRegistered(string executablePath)
        {
            try
            {
                var registeredPath = _registry.GetRegisteredExecutablePath();
                // A match means nothing is written, so a normal launch costs one registry read.
                if (PathsMatch(registeredPath, executablePath))
                {
                    return;
                }

                // Null comes back both when nothing is registered and when reading failed, so both
                // cases are logged as not registered.
                if (string.IsNullOrEmpty(registeredPath))
                {
                    _logger.Warning("valnevik-arl:// protocol handler not registered in HKCU. Registering...");
                }
                else
                {
                    _logger.Warning($"valnevik-arl:// protocol handler points at a different executable ('{registeredPath}'). Re-pointing to the current executable...");
                }

                // An empty executablePath also reaches here, because PathsMatch returned false.
                // RegisterProtocolHandler then throws ArgumentNullException, which the catch below
                // logs.
                _registry.RegisterProtocolHandler(executablePath);
                _logger.Information("valnevik-arl:// protocol handler registered successfully.");
            }
            catch (Exception ex)
            {
                _logger.ErrorException("Failed to re-register valnevik-arl:// protocol handler at startup (non-fatal).", ex);
            }
        }

        private static bool PathsMatch(string registeredPath, string executablePath)
        {
            // Empty on either side never matches, which forces a registration attempt.
            if (string.IsNullOrEmpty(registeredPath) || string.IsNullOrEmpty(executablePath))
            {
                return false;
            }

            try
            {
                // GetFullPath resolves relative segments and TrimEnd drops trailing backslashes
                // before a case-insensitive compare, so C:\App\..\App\h.exe and c:\app\h.exe
                // match.
                return string.Equals(
                    Path.GetFullPath(registeredPath).TrimEnd('\\'),
                    Path.GetFullPath(executablePath).TrimEnd('\\'),
                    StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                // If GetFullPath throws, for example on illegal path characters, the raw strings
                // are compared case-insensitively instead.
                return string.Equals(registeredPath, executablePath, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
