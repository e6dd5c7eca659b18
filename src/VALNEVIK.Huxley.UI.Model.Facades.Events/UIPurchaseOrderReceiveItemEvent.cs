namespace VALNEVIK.Huxley.UI.Model.Facades.Events
{
    /// <summary>
    /// The receiving of items against a purchase order.
    /// </summary>
    public class UIPurchaseOrderReceiveItemEvent
    {
    }
}
