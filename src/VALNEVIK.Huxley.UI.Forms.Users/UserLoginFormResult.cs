namespace VALNEVIK.Huxley.UI.Forms.Users
{
    /// <summary>
    /// How the company file login window closed.
    /// </summary>
    public enum UserLoginFormResult
    {
        Cancel,
        OK,
        MoveFile
    }
}
