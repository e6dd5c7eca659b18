namespace VALNEVIK.Huxley.UI.Utilities
{
    /// <summary>
    /// The kind of message a MessageBoxAlert shows, which picks its icon. Info and Information are
    /// one value.
    /// </summary>
    public enum MessageBoxAlertType
    {
        Information = 0,
        Info = Information,
        Question = 1,
        Warning = 2,
        Alert = 3,
        Error = 4,
        Critical = 5
    }
}
