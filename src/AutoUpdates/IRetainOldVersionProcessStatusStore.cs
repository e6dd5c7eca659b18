namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IRetainOldVersionProcessStatusStore
    {
        /// <summary>
        /// Null when no failed retain has been saved.
        /// </summary>
        RetainOldVersionProcessStatus GetRetainOldVersionProcessStatus();
        void SetRetainOldVersionProcessStatus(RetainOldVersionProcessStatus status);
        void DisposeStore(IRetryAction retryAction = null);
    }
}
