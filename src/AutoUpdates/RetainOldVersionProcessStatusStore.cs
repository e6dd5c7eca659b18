/*
 * Persists at most one retain-old-version status record in a user settings store. Reads return the
 * first stored record or null, and writes replace the record and save it to disk. DisposeStore
 * deletes the settings file through a retry helper. All three operations share one static lock.
 */
using VALNEVIK.Huxley.UI.Framework.Utilities;
using System.Linq;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// Record saved between runs: the process value, how many attempts were made, and the version
    /// being retained.
    /// </summary>
    public class RetainOldVersionProcessStatus
    {
        public RetainOldVersionProcessValue ProcessValue { get; set; }
        public int AttemptCount { get; set; }
        public string Version { get; set; }
    }

    public class RetainOldVersionProcessStatusStore : IRetainOldVersionProcessStatusStore
    {
        private const string RetainOldVersionProcessStoreFileName = "StoreOlderVersionProgress";
        private readonly UserSettingsStorageBase<RetainOldVersionProcessStatus> _retainOldVersionProcessStore;

        public RetainOldVersionProcessStatusStore()
        {
            _retainOldVersionProcessStore = new UserSettingsStorageBase<RetainOldVersionProcessStatus>(RetainOldVersionProcessStoreFileName, true);
        }

        public RetainOldVersionProcessStatus GetRetainOldVersionProcessStatus()
        {
            lock (_lockObject)
            {
                return _retainOldVersionProcessStore.Items.FirstOrDefault();
            }
        }

        public void SetRetainOldVersionProcessStatus(RetainOldVersionProcessStatus status)
        {
            lock (_lockObject)
            {
                // Clearing before adding keeps the store at one record, so Get returns what the
                // latest Set stored.
                _retainOldVersionProcessStore.Items.Clear();
                _retainOldVersionProcessStore.Items.Add(status);
                _retainOldVersionProcessStore.SaveToDisk();
            }
        }

        public void DisposeStore(IRetryAction retryAction = null)
        {
            lock (_lockObject)
            {
                if (System.IO.File.Exists(_retainOldVersionProcessStore.SettingsFileAbsolutePath))
                {
                    // A default RetryAction is created when the caller passes none.
                    if (retryAction == null)
                    {
                        retryAction = new RetryAction();
                    }

                    // The delete is handed to Retry with a count of 3. Nothing is done when the
                    // file does not exist.
                    retryAction.Retry(() => System.IO.File.Delete(_retainOldVersionProcessStore.SettingsFileAbsolutePath),
                               3);
                }

            }

        }

        /// <summary>
        /// Static, so all store instances serialise on the same lock.
        /// </summary>
        private static readonly object _lockObject = new object();
    }
}
