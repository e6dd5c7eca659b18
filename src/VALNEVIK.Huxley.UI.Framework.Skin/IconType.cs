namespace VALNEVIK.Huxley.UI.Framework.Skin
{
    /// <summary>
    /// Where a menu or status item takes its icon from.
    /// </summary>
    public enum IconType
    {
        NotSet,
        Action,
        FormImage,
        None,
        System,
        Skin
    }
}
