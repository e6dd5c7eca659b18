/*
 * Notification contract for an available update with apply and retry info, an update failure at a
 * stage with a close callback, and a retain-version failure.
 */
using System;
using VALNEVIK.Huxley.UI.API.AutoUpdates;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IAutoUpdateNotification
    {
        void NotifyUpdateAvailable(UpdateApplyInfo applyInfo, IAutoUpdateService autoUpdateService, RetainVersionRetryInfo retryInfo);
        void NotifyUpdateFailure(Action onCloseAction, Exception ex, UpdateStage updateStage);
        void NotifyRetainVersionFailure(string version);
    }
}
