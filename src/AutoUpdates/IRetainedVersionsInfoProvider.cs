/*
 * Answers queries about retained versions: whether their config and product entry exist, and
 * whether a version pair may skip retaining.
 */
namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IRetainedVersionsInfoProvider
    {
        bool RetainedAppSettingExists(string retainedVersionConfigPath);
        bool RetainedProductEntryExists(string installedName);
        bool CanVersionBeSkippedToRetain(HuxleyVersion currentHuxleyVersion, HuxleyVersion updatedHuxleyVersion);
    }
}
