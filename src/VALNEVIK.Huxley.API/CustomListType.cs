namespace VALNEVIK.Huxley.API
{
    /// <summary>
    /// Whose custom lists are edited.
    /// </summary>
    public enum CustomListType
    {
        Item,
        Customer,
        Supplier,
        Employee,
        Personal
    }
}
