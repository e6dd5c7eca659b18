namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IUserNotificationService
    {
        /// <summary>
        /// Shows the notification to the user.
        /// </summary>
        void RegisterNotification(ConfirmationNotification notification);
    }
}
