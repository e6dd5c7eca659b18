namespace VALNEVIK.Huxley.Utilities.General
{
    /// <summary>
    /// What the client needs to know of the operating system it runs on.
    /// </summary>
    public class OSInfo
    {
        public bool IsWin7OrLower { get; set; }
    }
}
