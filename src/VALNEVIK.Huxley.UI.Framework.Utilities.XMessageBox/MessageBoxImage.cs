namespace VALNEVIK.Huxley.UI.Framework.Utilities.XMessageBox
{
    /// <summary>
    /// The icon a message box shows beside its text.
    /// </summary>
    public enum MessageBoxImage
    {
        Information
    }
}
