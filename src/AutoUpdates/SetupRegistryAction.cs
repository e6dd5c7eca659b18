/*
 * Holds a thin RegistryKey wrapper, a retry helper, and the setup action that records per-version
 * install metadata under a Major.Minor subkey of the application root key. Install writes the
 * install path and version values unless that version has been retained. UnInstall deletes the
 * subkey, Update repeats Install, and Obsolete deletes each subkey whose stored package version
 * and install path both match the given version. Every registry step runs inside
 * RetryAction.Retry, and ErrorIfThrows logs a final failure before rethrowing it.
 */
using System;
using System.Diagnostics;
using VALNEVIK.Huxley.UI.API.AutoUpdates;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// Most members tolerate a null key through null-conditional calls, so a wrapper around a
    /// missing key reads as null or empty instead of throwing.
    /// </summary>
    internal class Registry : IRegistry, IDisposable
    {
        private readonly Microsoft.Win32.RegistryKey _root;

        public Registry(Microsoft.Win32.RegistryKey root)
        {
            _root = root;
        }

        /// <summary>
        /// Shares the other wrapper's RegistryKey object, so disposing either wrapper closes the
        /// same key.
        /// </summary>
        public Registry(IRegistry registry)
        {
            _root = registry.GetRegistryKey();
        }

        public string Name => _root.Name;

        /// <summary>
        /// The subkey is opened or created with ReadWriteSubTree, so the returned wrapper can write
        /// to it and to its children.
        /// </summary>
        public IRegistry CreateSubKey(string key)
        {
            return new Registry(_root?.CreateSubKey(key, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree));
        }

        public void DeleteSubKey(string key)
        {
            _root?.DeleteSubKey(key);
        }

        public void Dispose()
        {
            _root?.Close();
        }

        public Microsoft.Win32.RegistryKey GetRegistryKey()
        {
            return _root;
        }

        public void SetValue(string name, object value)
        {
            _root?.SetValue(name, value);
        }

        /// <summary>
        /// Always returns a wrapper, even when the subkey does not exist; callers detect a missing
        /// key with GetRegistryKey() != null.
        /// </summary>
        public IRegistry GetRegistrySubKey(string name)
        {
            return new Registry(_root?.OpenSubKey(name));
        }

        /// <summary>
        /// Returns null when the named subkey does not exist.
        /// </summary>
        public string[] GetRegistrySubKeyNames(string name)
        {
            return _root?.OpenSubKey(name)?.GetSubKeyNames();
        }

        public object GetValue(string name)
        {
            return _root?.GetValue(name);
        }

        public string[] GetSubKeys()
        {
            return _root?.GetSubKeyNames();
        }
    }

    internal class RetryAction : IRetryAction
    {
        /// <summary>
        /// The Action is wrapped in a function that returns null, so it shares the generic retry
        /// loop.
        /// </summary>
        public void Retry(Action block, int retries = 2)
        {
            object InvokeAndReturn()
            {
                block.Invoke();

                return null;
            }

            Retry<object>(InvokeAndReturn, retries);
        }

        /// <summary>
        /// Here retries counts extra attempts, with 250 ms between them. With the default of 2, the
        /// first failure drops the count to 1, the second drops it to 0, and the third failure is
        /// rethrown, so there are three attempts in all.
        /// </summary>
        public T Retry<T>(System.Func<T> block, int retries = 2)
        {
            while (true)
            {
                try
                {
                    return block.Invoke();
                }
                catch (Exception)
                {
                    if (retries == 0)
                        throw;

                    retries--;

                    System.Threading.Thread.Sleep(250);
                }
            }
        }

        /// <summary>
        /// The async version follows the same pattern: the Task is wrapped as a Task&lt;object&gt;
        /// that returns null, and the count and 250 ms pause work as in the synchronous loop.
        /// </summary>
        public async System.Threading.Tasks.Task Retry(System.Func<System.Threading.Tasks.Task> block, int retries = 2)
        {
            System.Func<System.Threading.Tasks.Task<object>> retryBlockAsync = async () =>
            {
                await block.Invoke();
                return null;
            };

            await Retry<object>(retryBlockAsync, retries);
        }

        public async System.Threading.Tasks.Task<T> Retry<T>(System.Func<System.Threading.Tasks.Task<T>> block, int retries = 2)
        {
            while (true)
            {
                try
                {
                    return await block.Invoke();
                }
                catch (Exception)
                {
                    if (retries == 0)
                        throw;

                    retries--;

                    System.Threading.Thread.Sleep(250);
                }
            }
        }
    }


    internal class SetupRegistryAction : ISetupAction
    {
        private readonly IRegistry _registry;

        private readonly IConfiguration _configuration;
        private readonly IRetryAction _retryAction;
        private readonly IValnevikInstallationLocationAbstraction _valnevikInstallationLocationAbstraction;
        private const string INSTALL_TYPE = "InstallType";
        private const string INSTALL_TYPE_VALUE = "client";
        private const string VERSION = "Version";
        private const string PACKAGE_VERSION = "PackageVersion";
        public const string REGISTRY_APPLICATION_ROOT_KEY = @"Software\VALNEVIK\AccountRight Client\";
        private readonly ILogger _logger;

        public SetupRegistryAction(IRegistry registry,
            IConfiguration configuration,
            IRetryAction retryAction,
            IValnevikInstallationLocationAbstraction valnevikInstallationLocationAbstraction)
        {
            _registry = registry;
            _configuration = configuration;
            _retryAction = retryAction;
            _valnevikInstallationLocationAbstraction = valnevikInstallationLocationAbstraction;
            _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetLogger("SquirrelSetup"));
        }

        public void Install(Version version)
        {
            // A retained version keeps its existing key, so Install and Update write nothing for
            // it.
            if (HasAlreadyRetained(version))
            {
                _logger.Information($"Skip setup registry key for version {version} during installation because it is already retained.");
                return;
            }

            string registryKey = GetCurrentApplicationVersionRegistryKey(version);

            _logger.Information("Creating or Opening registry key " + registryKey);

            ErrorIfThrows(() => {
                // Each attempt reruns every write from the start; SetValue replaces existing
                // values.
                _retryAction.Retry(() => {
                    Stopwatch stopwatch = new Stopwatch();
                    stopwatch.Start();
                    IRegistry registrySubKey = _registry.CreateSubKey(registryKey);
                    HuxleyVersion hVersion = GetHuxleyVersion(version);

                    string fileVersion = version.ToString(3);
                    string installKeyValue = SquirrelHelper.GetPathForVersion(hVersion) + "\\";
                    _logger.Information("Setting default value for Install Key: " + installKeyValue);
                    // A null name sets the key's default value; Obsolete later compares this path,
                    // including the trailing backslash.
                    registrySubKey.SetValue(null, installKeyValue);

                    registrySubKey.SetValue(INSTALL_TYPE, INSTALL_TYPE_VALUE);
                    registrySubKey.SetValue(VERSION, hVersion.FileVersion);
                    registrySubKey.SetValue(PACKAGE_VERSION, hVersion.PackageVersion);

                    // A fixed subkey under the root is removed whenever it exists, on every
                    // install.
                    string parentRegistryKey = @"Software\VALNEVIK\AccountRight Client\3000.0";
                    if (_registry.GetRegistrySubKey(parentRegistryKey).GetRegistryKey() != null)
                    {
                        _registry.DeleteSubKey(parentRegistryKey);
                    }
                    stopwatch.Stop();
                    _logger.Information($"Time taken to setup registry keys on install is {stopwatch.ElapsedMilliseconds}ms");
                }, 2);
            }, "Unable to open/create registry key " + registryKey);
        }

        /// <summary>
        /// Looks for the retained setting in the executable under the Major.Minor folder; for
        /// example, prefix P and version 3.5 give the folder P3.5. A missing or unparsable value
        /// makes TryParse leave the result false.
        /// </summary>
        private bool HasAlreadyRetained(Version version)
        {
            HuxleyVersion hVersion = GetHuxleyVersion(version);
            var valnevikInstallationPath = _valnevikInstallationLocationAbstraction.GetInstallationPath();
            string installationFolderName = $"{_configuration.MsiInstallationDirectoryPrefix}{hVersion.Major}.{hVersion.Minor}";
            var huxleyApplicationExe = System.IO.Path.Combine(valnevikInstallationPath, installationFolderName, "Huxley.Application.exe");
            var isRetained = _configuration.IsAutoUpdateRetainedOldVersion(huxleyApplicationExe, "IsAutoUpdateRetainedOldVersion");
            bool.TryParse(isRetained, out var hasAlreadyRetained);
            return hasAlreadyRetained;
        }

        public void UnInstall(Version version)
        {
            string registryKey = GetCurrentApplicationVersionRegistryKey(version);

            _logger.Information("Deleting registry key " + registryKey);

            ErrorIfThrows(() => {
                _retryAction.Retry(() => {
                    // RegistryKey.DeleteSubKey throws when the subkey is missing, so a key that is
                    // already gone is retried and then rethrown.
                    _registry.DeleteSubKey(registryKey);
                }, 2);
            }, "Unable to delete key " + registryKey);
        }

        public void Update(Version version)
        {
            Install(version);
        }

        /// <summary>
        /// Logs the failure with the message and rethrows it, so callers still see the exception.
        /// </summary>
        private void ErrorIfThrows(Action action, string message)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                _logger.ErrorException(message + ":", exception);

                throw;
            }
        }

        private HuxleyVersion GetHuxleyVersion(Version packageVersion)
        {
            return new HuxleyVersion(packageVersion);
        }

        /// <summary>
        /// For example, major 3 and minor 5 give Software\VALNEVIK\AccountRight Client\3.5.
        /// </summary>
        internal string GetCurrentApplicationVersionRegistryKey(Version packageVersion)
        {
            HuxleyVersion hVersion = GetHuxleyVersion(packageVersion);

            string version = $"{hVersion.Major}.{hVersion.Minor}";

            return REGISTRY_APPLICATION_ROOT_KEY + version;
        }

        public void Obsolete(Version version)
        {
            ErrorIfThrows(() =>
            {
                _retryAction.Retry(() =>
                {
                    Stopwatch stopwatch = new Stopwatch();
                    stopwatch.Start();

                    HuxleyVersion hVersion = GetHuxleyVersion(version);
                    string packageVersion = hVersion.PackageVersion;
                    // Looks at every version subkey, not just the one derived from the given
                    // version.
                    string[] versionSubKeys = _registry.GetRegistrySubKeyNames(REGISTRY_APPLICATION_ROOT_KEY);

                    foreach (string subKey in versionSubKeys)
                    {
                        string registryKey = REGISTRY_APPLICATION_ROOT_KEY + subKey;
                        IRegistry registrySubKey = _registry.GetRegistrySubKey(registryKey);
                        string expectedInstallKeyValue = SquirrelHelper.GetPathForVersion(hVersion) + "\\";

                        string subkeyPackageVersion = registrySubKey?.GetValue(PACKAGE_VERSION)?.ToString();
                        string actualInstallKeyValue = registrySubKey?.GetValue(null)?.ToString();

                        // Both checks must match, ignoring case: the stored package version, and
                        // the default value equal to the install path this version would have. A
                        // subkey with the same package version but another path is kept.
                        if (subkeyPackageVersion?.Equals(packageVersion, StringComparison.OrdinalIgnoreCase) == true &&
                            actualInstallKeyValue?.Equals(expectedInstallKeyValue, StringComparison.OrdinalIgnoreCase) == true)
                        {
                            _logger.Information("Package version value for key " + registryKey + " is " + subkeyPackageVersion);
                            _logger.Information("Default value for key " + registryKey + " is " + actualInstallKeyValue);
                            _logger.Information("Deleting previous version registry keys " + registryKey);
                            _registry.DeleteSubKey(registryKey);
                        }
                    }

                    stopwatch.Stop();
                    _logger.Information($"Time taken to setup registry keys on obsolete is {stopwatch.ElapsedMilliseconds}ms");
                }, 2);
            }, "Unable to delete previous version keys");
        }
    }

}
