namespace VALNEVIK.Huxley.Context
{
    /// <summary>
    /// The running client.
    /// </summary>
    public class Application
    {
        /// <summary>
        /// The client's major.minor version, which also names its registry key.
        /// </summary>
        public static string HuxleyVersion
        {
            get
            {
                var version = global::VALNEVIK.Huxley.Application.Program.ApplicationVersion;
                return $"{version.Major}.{version.Minor}";
            }
        }
    }
}
