namespace VALNEVIK.Huxley.API
{
    /// <summary>
    /// The lists kept for sales and purchases.
    /// </summary>
    public enum SalesPurchaseInfoType
    {
        Comments,
        PaymentMethods,
        ShippingMethods,
        ReferralSources
    }
}
