/*
 * Immutable summary of an applied update: the versions before and after, the time taken to apply
 * it and the change type.
 */
using VALNEVIK.Huxley.UI.API.AutoUpdates;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class UpdateApplyInfo
    {
        public readonly HuxleyVersion CurrentVersion;

        public readonly HuxleyVersion AppliedVersion;

        public readonly double TimeToApply;

        public readonly VersionChangeType UpdateType;

        public bool IsMajorVersion
        {
            get
            {
                // True for every change type other than Build and Revision, including None, so
                // Empty reports true.
                return !(UpdateType == VersionChangeType.Build || UpdateType == VersionChangeType.Revision);
            }
        }

        public UpdateApplyInfo(HuxleyVersion currentVersion, HuxleyVersion appliedVersion, double timeToApply, VersionChangeType updateType)
        {
            CurrentVersion = currentVersion;
            AppliedVersion = appliedVersion;
            TimeToApply = timeToApply;
            UpdateType = updateType;
        }

        /// <summary>
        /// Returns a new instance on each access, with empty versions, zero time and type None.
        /// </summary>
        public static UpdateApplyInfo Empty
        {
            get
            {
                return new UpdateApplyInfo(HuxleyVersion.Empty, HuxleyVersion.Empty, 0, VersionChangeType.None);
            }
        }
    }
}
