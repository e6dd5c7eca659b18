/*
 * Writes, reads and removes the per-user valnevik-arl URL scheme under Software\Classes through
 * the IRegistry wrapper. Registration builds four keys so Windows can launch the given executable
 * with the clicked URL. GetRegisteredExecutablePath reads that command line back and cuts it down
 * to the executable path. Unregistering deletes the known keys child-first. Registration failures
 * are rethrown to the caller, while unregistration failures are only logged.
 */
using System;
using Microsoft.Win32;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// Manages the registration of the valnevik-arl:// protocol handler in HKCU (per-user registry).
    /// </summary>
    internal class ProtocolHandlerRegistry : IProtocolHandlerRegistry
    {
        private readonly IRegistry _registry;
        private readonly ILogger _logger;

        public const string PROTOCOL_KEY_PATH = @"Software\Classes\valnevik-arl";
        public const string PROTOCOL_SCHEME = "valnevik-arl";
        public const string PROTOCOL_DESCRIPTION = "URL:VALNEVIK AccountRight Live Protocol";
        public const string APPLICATION_NAME = "VALNEVIK AccountRight";

        public ProtocolHandlerRegistry(IRegistry registry)
        {
            _registry = registry ?? throw new ArgumentNullException(nameof(registry));
            _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), Utilities.Logging.LogManager.GetLogger("SquirrelSetup"));
        }

        public void RegisterProtocolHandler(string executablePath)
        {
            // Empty as well as null is rejected with ArgumentNullException before any key is
            // touched.
            if (string.IsNullOrEmpty(executablePath))
            {
                throw new ArgumentNullException(nameof(executablePath));
            }

            _logger.Information($"Registering protocol handler for {PROTOCOL_SCHEME}:// with executable: {executablePath}");

            try
            {
                // HKCU\Software\Classes\valnevik-arl
                using (var protocolKey = _registry.CreateSubKey(PROTOCOL_KEY_PATH))
                {
                    // The default value (null name) gives the scheme its display description, and
                    // the empty "URL Protocol" value is the marker Windows uses to treat the key
                    // as a URL scheme.
                    protocolKey.SetValue(null, PROTOCOL_DESCRIPTION);
                    protocolKey.SetValue("URL Protocol", string.Empty);
                }

                // HKCU\Software\Classes\valnevik-arl\DefaultIcon
                using (var iconKey = _registry.CreateSubKey(PROTOCOL_KEY_PATH + @"\DefaultIcon"))
                {
                    // ",0" selects the first icon resource inside the executable.
                    iconKey.SetValue(null, executablePath + ",0");
                }

                // HKCU\Software\Classes\valnevik-arl\shell\open\command
                using (var commandKey = _registry.CreateSubKey(PROTOCOL_KEY_PATH + @"\shell\open\command"))
                {
                    commandKey.SetValue(null, "\"" + executablePath + "\" \"%1\"");
                }

                // HKCU\Software\Classes\valnevik-arl\Application
                using (var appKey = _registry.CreateSubKey(PROTOCOL_KEY_PATH + @"\Application"))
                {
                    appKey.SetValue("ApplicationName", APPLICATION_NAME);
                }

                _logger.Information("Protocol handler registered successfully");
            }
            catch (Exception ex)
            {
                _logger.ErrorException("Failed to register protocol handler", ex);
                // Rethrown after logging so callers see the failure: SetupProtocolHandlerAction
                // retries on it and ProtocolHandlerStartupChecker logs it.
                throw;
            }
        }

        public void UnregisterProtocolHandler()
        {
            _logger.Information($"Unregistering protocol handler for {PROTOCOL_SCHEME}://");

            try
            {
                DeleteSubKeyTree(PROTOCOL_KEY_PATH);
                _logger.Information("Protocol handler unregistered successfully");
            }
            catch (Exception ex)
            {
                _logger.ErrorException("Failed to unregister protocol handler", ex);
                // Don't rethrow - uninstall should continue
            }
        }

        /// <summary>
        /// Any exception while opening the key is reported as not registered rather than thrown.
        /// </summary>
        public bool IsProtocolHandlerRegistered()
        {
            try
            {
                using (var key = _registry.GetRegistrySubKey(PROTOCOL_KEY_PATH))
                {
                    // Registered means the wrapper returned a subkey whose underlying RegistryKey
                    // exists; a missing key gives null here and therefore false.
                    return key?.GetRegistryKey() != null;
                }
            }
            catch
            {
                return false;
            }
        }

        public string GetRegisteredExecutablePath()
        {
            try
            {
                // Returns null when the command key is absent, when its default value is not a
                // string, or when reading fails.
                using (var commandKey = _registry.GetRegistrySubKey(PROTOCOL_KEY_PATH + @"\shell\open\command"))
                {
                    if (commandKey?.GetRegistryKey() == null)
                    {
                        return null;
                    }

                    var value = commandKey.GetValue(null) as string;
                    return ParseExecutablePath(value);
                }
            }
            catch (Exception ex)
            {
                _logger.ErrorException("Failed to read registered protocol handler command", ex);
                return null;
            }
        }

        /// <summary>
        /// Extracts the executable from a command line. In the quoted form "C:\A B\h.exe" "%1", the
        /// closing quote is searched for from index 1, and the text between the quotes, C:\A
        /// B\h.exe, is returned. In the unquoted form C:\h.exe %1, the text before the first space,
        /// C:\h.exe, is returned. With no space the whole trimmed string comes back, and null or
        /// whitespace gives null.
        /// </summary>
        private static string ParseExecutablePath(string command)
        {
            if (string.IsNullOrWhiteSpace(command))
            {
                return null;
            }

            command = command.Trim();

            // Typical entries look like: "C:\path\to\Huxley.Application.exe" "%1"
            if (command.StartsWith("\""))
            {
                var end = command.IndexOf('"', 1);
                // end > 1 rejects both a missing closing quote (-1) and an empty pair "" (1), and
                // both of those fall through to the space split.
                if (end > 1)
                {
                    return command.Substring(1, end - 1);
                }
            }

            var space = command.IndexOf(' ');
            return space > 0 ? command.Substring(0, space) : command;
        }

        /// <summary>
        /// Deletes the protocol key and its known subkeys, walking the tree leaf-first.
        /// </summary>
        private void DeleteSubKeyTree(string keyPath)
        {
            try
            {
                // Children are listed before their parents (command, open, shell, then the two
                // siblings, then the root), so each key is already empty when its turn comes. Only
                // these six keys are targeted.
                var subKeys = new[]
                {
                    keyPath + @"\shell\open\command",
                    keyPath + @"\shell\open",
                    keyPath + @"\shell",
                    keyPath + @"\DefaultIcon",
                    keyPath + @"\Application",
                    keyPath
                };

                foreach (var sk in subKeys)
                {
                    try
                    {
                        _registry.DeleteSubKey(sk);
                    }
                    catch (ArgumentException)
                    {
                        // Missing keys are ignored.
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception other than ArgumentException stops the loop and is only logged
                // here, so UnregisterProtocolHandler still goes on to log success.
                _logger.ErrorException($"Error deleting registry key tree: {keyPath}", ex);
            }
        }
    }
}
