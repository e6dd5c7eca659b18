namespace VALNEVIK.Huxley.API
{
    /// <summary>
    /// Whose custom list and field names are edited.
    /// </summary>
    public enum CustomListAndFieldNamesType
    {
        ListPriceLevels,
        ListItems,
        ListCustomer,
        ListSupplier,
        ListEmployee,
        ListPrivate
    }
}
