using System;
using System.Threading.Tasks;
using VALNEVIK.Huxley.UI.API.AutoUpdates;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;
using Squirrel;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// This Service is responsible for retrying to retain the previous version if retain old version process got failed.
    /// 1. Check for valid network library.
    /// 2. Get retry info from store
    /// 3. Check the attempt count
    /// 4. Start retrying from given IStep(RetainOldVersionProcessValue)
    /// 5. Set retain old version process status after each retry attempt
    /// 6. Handle multiple retry attempts.
    /// </summary>
    public class RetainVersionRetryService : IRetainVersionRetryService
    {
        /// <summary>
        /// After three recorded attempts the retry gives up, rolls back, and backs up the latest
        /// version.
        /// </summary>
        public const int MaxAttemptCount = 3;
        private readonly ILogger _logger;
        private readonly IRetainOldVersionProcessStatusStore _retainOldVersionProcessStatusStore; //To handle process value and attempt count
        private readonly IRetainVersionService _retainOldVersionService; // To Retain the old version by doing all required task except scaling down of old version
        private readonly IConfiguration _configuration; // To Retainverison checks
        private readonly INetworkLibraryInfoProvider _networkLibraryInfoProvider; // To Retainverison checks
        private readonly IRetainedVersionsInfoProvider _retainedVersionsInfoProvider;
        private readonly IAutoUpdateExceptionHandler _exceptionHandler;
        private readonly IActionChain _actionChain;//To store the ordered chain of retain old version action and invoke based on given IStep.

        public RetainOldVersionProcessStatus RetainOldVersionProcessStatus => _retainOldVersionProcessStatusStore.GetRetainOldVersionProcessStatus();

        public RetainVersionRetryService(IRetainOldVersionProcessStatusStore retainOldVersionProcessStatusStore,
                                        IRetainVersionService retainOldVersionService,
                                        INetworkLibraryInfoProvider networkLibraryInfoProvider,
                                        IRetainedVersionsInfoProvider retainedVersionsInfoProvider,
                                        IConfiguration configuration,
                                        IAutoUpdateExceptionHandler exceptionHandler,
                                        IActionChain actionChain = null)//set default as actionchain)
        {
            _retainOldVersionProcessStatusStore = retainOldVersionProcessStatusStore;
            _retainOldVersionService = retainOldVersionService;
            _networkLibraryInfoProvider = networkLibraryInfoProvider;
            _retainedVersionsInfoProvider = retainedVersionsInfoProvider;
            _configuration = configuration;
            // Shares the memory buffer so retry steps appear in the collected update log.
            _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetLogger("SquirrelSetup"));
            _exceptionHandler = exceptionHandler;
            // The default chain is used when none is injected; tests can supply their own.
            _actionChain = actionChain ?? new ActionChain();
        }

        /// <summary>
        /// Retry service for Retain old Version
        /// </summary>
        /// <param name="forceBackUp"></param> If this is false, store will be deleted only if:
        /// 1. Process is completed succesfully
        /// 2. process failed with attempts >= 3
        /// otherwise, store will be kept for next retain process.
        /// <returns></returns>
        public async Task<RetainVersionRetryInfo> Retry(bool forceBackUp = false)
        {
            var retryInfo = new RetainVersionRetryInfo { Status = false };
            try
            {
                // No saved status means no failed retain to resume, so it reports failure without
                // side effects.
                if (RetainOldVersionProcessStatus == null) return retryInfo;

                // On an invalid context the store is deleted and the latest version backed up;
                // partial resources are removed only if the version parsed.
                if (!ValidateRetryContext(out var version))
                {
                    await DeleteStoreAndBackUpLatestHuxleyVersion("Validate Retry Context failed.");
                    if (version != null)
                        await _retainOldVersionService.RemoveRetainedVersionResources(version);

                    return retryInfo;
                }

                // Records the count before running, so a throw still reports the attempt number.
                retryInfo.AttemptCount = RetainOldVersionProcessStatus.AttemptCount;
                retryInfo.Version = version.ToString();

                // Registration must come before Run, since the chain resumes by step name.
                RegisterRetryActions(version);

                _logger.Information($@"Start to retry retaining old version from previous attempt at {RetainOldVersionProcessStatus.ProcessValue} for version {version}");

                // The chain starts at the step saved by the last attempt and runs the steps after
                // it.
                retryInfo.Status = await _actionChain.Run(RetainOldVersionProcessStatus.ProcessValue.ToString());
                // Re-read because each step's status update raises the stored count.
                retryInfo.AttemptCount = RetainOldVersionProcessStatus?.AttemptCount ?? 0;
                 
                await RunPostRetryActions(forceBackUp, retryInfo, version);
            }
            catch (Exception ex)
            {
                retryInfo.Status = false;
                _logger?.ErrorException(ex);
                _exceptionHandler?.Handle(ex);
            }

            return retryInfo;
        }

        /// <summary>
        /// Fails on no network library, an unparsable version, too many attempts, an already
        /// retained product entry, or bad package and releases files.
        /// </summary>
        private bool ValidateRetryContext(out HuxleyVersion version)
        {
            version = ConvertToHuxleyVersion(RetainOldVersionProcessStatus.Version);
            // With a null version this yields a name ending in ".", and the version null check
            // rejects the context anyway.
            var productEntryName = $"{_configuration.MsiInstallationDirectoryPrefix}{version?.Major}.{version?.Minor}";
            if (!_networkLibraryInfoProvider.IsNetworkSetUp() || version == null || RetainOldVersionProcessStatus.AttemptCount >= MaxAttemptCount ||
                _retainedVersionsInfoProvider.RetainedProductEntryExists(productEntryName) || !_retainOldVersionService.IsPackageAndReleasesFileCorrect(version) ||
                RetainOldVersionProcessStatus.AttemptCount >= MaxAttemptCount)
                return false;

            return true;
        }

        /// <summary>
        /// Each step saves itself as the process value and adds one attempt through the second
        /// callback.
        /// </summary>
        private void RegisterRetryActions(HuxleyVersion version)
        {
            _actionChain.Register(RetainOldVersionProcessValue.UpdateAppConfig.ToString(),
                                  async () => { _retainOldVersionService.UpdateRetainedVersionAppConfig(version); },
                                  () => { SetRetainOldVersionProcessStatus(RetainOldVersionProcessValue.UpdateAppConfig, RetainOldVersionProcessStatus); });
            _actionChain.Register(RetainOldVersionProcessValue.UpdateRegistryKey.ToString(),
                                  async () => { _retainOldVersionService.CreateRegistry(version); },
                                  () => { SetRetainOldVersionProcessStatus(RetainOldVersionProcessValue.UpdateRegistryKey, RetainOldVersionProcessStatus); });
            _actionChain.Register(RetainOldVersionProcessValue.NugetPackageExtraction.ToString(),
                                  async () => { await _retainOldVersionService.ExtractNugetPackageAndCopyToRetainLocation(version); },
                                  () => { SetRetainOldVersionProcessStatus(RetainOldVersionProcessValue.NugetPackageExtraction, RetainOldVersionProcessStatus); });
        }

        private async Task RunPostRetryActions(bool forceBackUp, RetainVersionRetryInfo retryInfo, HuxleyVersion version)
        {
            // If Backup latest and remove Store is forced or retain process is successfull or retries exceeded, delete store
            if (retryInfo.Status || forceBackUp || retryInfo.AttemptCount >= MaxAttemptCount)
                await DeleteStoreAndBackUpLatestHuxleyVersion("Retain succeeded or latest version available or Retries exceeded");

            // If retain process fails and backup is forced or retries exceeded, rollback all changes made from failed process
            if (!retryInfo.Status)
                if (forceBackUp || retryInfo.AttemptCount >= MaxAttemptCount)
                    await _retainOldVersionService?.RemoveRetainedVersionResources(version);
        }

        private async Task DeleteStoreAndBackUpLatestHuxleyVersion(String message)
        {
            DeleteUnderlyingRetainOldVersionProcessStatusStore(message);
            await _retainOldVersionService.BackUpLatestHuxleyVersion();
        }

        /// <summary>
        /// Returns null for a missing or malformed version string, and the error is logged instead
        /// of thrown.
        /// </summary>
        private HuxleyVersion ConvertToHuxleyVersion(string version)
        {
            HuxleyVersion huxleyVersion = null;
            try
            {
                huxleyVersion = new HuxleyVersion(new Version(version));
            }
            catch (Exception ex)
            {
                _logger.ErrorException("Failed in extracting version info from RetainOldVersionProcessStatusStore", ex);
            }

            return huxleyVersion;
        }

        private void SetRetainOldVersionProcessStatus(RetainOldVersionProcessValue step, RetainOldVersionProcessStatus retainOldVersionProcesStatus)
        {
            retainOldVersionProcesStatus.ProcessValue = step;
            // Every saved step counts as an attempt, so one run through three steps can use up all
            // three.
            retainOldVersionProcesStatus.AttemptCount++;
            _retainOldVersionProcessStatusStore.SetRetainOldVersionProcessStatus(retainOldVersionProcesStatus);
        }

        public void DeleteUnderlyingRetainOldVersionProcessStatusStore(string description)
        {
            try
            {
                _logger.Information(description + ". Start to delete RetainOldVersionProcessStatusStore");
                _retainOldVersionProcessStatusStore.DisposeStore();
                _logger.Information(description + ". Finish deleting RetainOldVersionProcessStatusStore");
            }
            catch (Exception exception)
            {
                _logger.InformationException("Failed in deleting RetainOldVersionProcessStatusStore", exception);
            }
        }
    }
}
