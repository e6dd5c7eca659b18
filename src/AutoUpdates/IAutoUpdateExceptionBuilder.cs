/*
 * Contract with one method that builds and returns an AutoUpdateLog.
 */
namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IAutoUpdateExceptionBuilder
    {
        AutoUpdateLog BuildAutoUpdateLog();
    }
}
