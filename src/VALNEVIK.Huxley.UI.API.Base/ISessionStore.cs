namespace VALNEVIK.Huxley.UI.API.Base
{
    /// <summary>
    /// Values kept for the length of a login to a company file.
    /// </summary>
    public interface ISessionStore
    {
        int GetInt(string key, int defaultValue);
    }
}
