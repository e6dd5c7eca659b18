/*
 * Contract creating an IAutoUpdateHelper from an IAutoUpdateHelperConfig.
 */
namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IAutoUpdateHelperFactory
    {
        IAutoUpdateHelper Create(IAutoUpdateHelperConfig config);
    }
}
