// Stand-in for Squirrel's package version: "major.minor.patch[.revision]" with an optional
// "-tag" for a pre-release.
using System;

namespace Squirrel
{
    public class SemanticVersion : IComparable<SemanticVersion>
    {
        private readonly string _original;

        public SemanticVersion(string version)
        {
            _original = version?.Trim() ?? throw new ArgumentNullException(nameof(version));
            var dash = _original.IndexOf('-');
            Version = Version.Parse(dash < 0 ? _original : _original.Substring(0, dash));
            SpecialVersion = dash < 0 ? string.Empty : _original.Substring(dash + 1);
        }

        public Version Version { get; }

        public string SpecialVersion { get; }

        /// <summary>
        /// A release sorts above its own pre-releases.
        /// </summary>
        public int CompareTo(SemanticVersion other)
        {
            if (other == null) return 1;
            var result = Version.CompareTo(other.Version);
            if (result != 0) return result;
            if (SpecialVersion.Length == 0 || other.SpecialVersion.Length == 0)
                return other.SpecialVersion.Length.CompareTo(SpecialVersion.Length);
            // Pre-release tags compare case-sensitively here, unlike Squirrel's NuGet-style
            // versions, which compare them ignoring case.
            return string.CompareOrdinal(SpecialVersion, other.SpecialVersion);
        }

        public override string ToString() => _original;
    }
}
