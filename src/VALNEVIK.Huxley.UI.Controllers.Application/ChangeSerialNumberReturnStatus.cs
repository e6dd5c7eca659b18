/*
 * Outcome of changing a serial number: cancelled, or actually changed.
 */
namespace VALNEVIK.Huxley.UI.Controllers.Application
{
    public enum ChangeSerialNumberReturnStatus
    {
        Cancelled,
        SerialNumberWasChanged
    }
}
