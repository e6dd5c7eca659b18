/*
 * Update service contract that also provides the updated version. It starts a long-running check
 * with an exception handler, shutdown handler, notifier, progress reporter and three
 * retain-version services. It also exposes a flag while an update is applied, and calls to end
 * checking, check now and restart.
 */
using System;
using System.Threading.Tasks;
using VALNEVIK.Huxley.UI.API.AutoUpdates;
using VALNEVIK.Huxley.UI.Forms.Controls;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IAutoUpdateService : IAutoUpdatedVersionProvider
    {
        Task BeginCheckForUpdateLongRunningTask(IAutoUpdateExceptionHandler handler,
            IWindowsShutdownHandler windowsShutdownHandler,
            IAutoUpdateNotification notificationService,
            IProgress<UpdateProgress> progress,
            IRetainVersionService retainVersionService,
            IRetainVersionRetryService retainVersionRetryService,
            IRetainVersionRemovalService retainVersionRemovalService);

        bool IsCurrentlyApplyingUpdate { get; }

        void EndCheckForUpdates();
        void CheckForUpdates();
        void RestartApp();
    }
}
