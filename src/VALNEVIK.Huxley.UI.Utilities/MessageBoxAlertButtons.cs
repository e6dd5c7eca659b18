namespace VALNEVIK.Huxley.UI.Utilities
{
    /// <summary>
    /// The buttons a MessageBoxAlert offers. Each spelling of a set (OK and Ok, OKCancel and
    /// OkCancel) is one value.
    /// </summary>
    public enum MessageBoxAlertButtons
    {
        OK = 0,
        Ok = OK,
        OKCancel = 1,
        OkCancel = OKCancel,
        RetryCancel = 2,
        YesNo = 3,
        YesNoCancel = 4
    }
}
