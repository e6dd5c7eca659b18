/*
 * Turns the text of a releases file into one Squirrel release entry.
 */
using Squirrel;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IReleasesEntryInfoProvider
    {
        ReleaseEntry ParseReleasesEntry(string releasesFileContent);
    }
}
