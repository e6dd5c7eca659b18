namespace VALNEVIK.Huxley.UI.API.Base
{
    /// <summary>
    /// How a view opens the entity it is given. The designer pieces each spell "open for a new
    /// record" their own way (Add, ADD, AddNew, New, Insert); those are one value.
    /// </summary>
    public enum EditMode
    {
        Unspecified = 0,
        Add = 1,
        ADD = Add,
        AddNew = Add,
        New = Add,
        Insert = Add,
        Edit = 2,
        EditFull = 3,
        Browse = 4,
        View = 5,
        Update = 6,
        RequiresProxy = 7
    }
}
