/*
 * Parses release file text with Squirrel and returns the first entry, or null when the text lists
 * none.
 */
using System.Linq;
using Squirrel;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class ReleasesEntryInfoProvider : IReleasesEntryInfoProvider
    {
        public ReleaseEntry ParseReleasesEntry(string releasesFileContent)
        {
            var releaseEntries = ReleaseEntry.ParseReleaseFile(releasesFileContent);
            return releaseEntries?.FirstOrDefault();
        }
    }
}
