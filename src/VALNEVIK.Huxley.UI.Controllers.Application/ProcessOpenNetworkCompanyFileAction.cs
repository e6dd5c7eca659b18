namespace VALNEVIK.Huxley.UI.Controllers.Application
{
    /// <summary>
    /// What opening a file in a server library needs first.
    /// </summary>
    public enum ProcessOpenNetworkCompanyFileAction
    {
        OpenFile,
        UpdateClient,
        UpdateServer
    }
}
