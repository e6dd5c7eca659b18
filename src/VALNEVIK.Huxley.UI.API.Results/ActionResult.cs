namespace VALNEVIK.Huxley.UI.API.Results
{
    /// <summary>
    /// What the user chose on the lock screen.
    /// </summary>
    public enum ActionResult
    {
        Cancel,
        ExitApp,
        Logout,
        Unlock
    }
}
