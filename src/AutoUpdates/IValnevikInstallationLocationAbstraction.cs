namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IValnevikInstallationLocationAbstraction
    {
        /// <summary>
        /// The folder that retained versions are installed under.
        /// </summary>
        string GetInstallationPath();
    }
}
