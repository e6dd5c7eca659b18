using System;
using VALNEVIK.Huxley.UI.API.AutoUpdates;

namespace VALNEVIK.Huxley
{
    /// <summary>
    /// A version of the client as the updater names it: PackageVersion is the version of the
    /// package and of its app-&lt;version&gt; folder, FileVersion the four-part file version.
    /// </summary>
    public class HuxleyVersion
    {
        private readonly Version _version;

        public HuxleyVersion(Version version)
        {
            _version = version ?? throw new ArgumentNullException(nameof(version));
        }

        public static HuxleyVersion Empty => new HuxleyVersion(new Version(0, 0));

        public int Major => _version.Major;

        public int Minor => _version.Minor;

        public string PackageVersion => _version.ToString();

        public string FileVersion => new Version(_version.Major, _version.Minor, Math.Max(_version.Build, 0), Math.Max(_version.Revision, 0)).ToString();

        /// <summary>
        /// The most significant part that differs from the older version; None when they are equal.
        /// </summary>
        public VersionChangeType CompareVersion(HuxleyVersion older)
        {
            if (Major != older.Major) return VersionChangeType.Major;
            if (Minor != older.Minor) return VersionChangeType.Minor;
            if (_version.Build != older._version.Build) return VersionChangeType.Build;
            if (_version.Revision != older._version.Revision) return VersionChangeType.Revision;
            return VersionChangeType.None;
        }

        public override string ToString() => PackageVersion;
    }
}
