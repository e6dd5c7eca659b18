/*
 * Pairs a file name with its hash; ToString shows "file -> hash" for logging.
 */
namespace VALNEVIK.Huxley.Application.AutoUpdates.TemplateFiles
{
    public class InstallFileInfo
    {
        public string Hash { get; set; }

        public string File { get; set; }

        public override string ToString()
        {
            return File + " -> " + Hash;
        }
    }
}
