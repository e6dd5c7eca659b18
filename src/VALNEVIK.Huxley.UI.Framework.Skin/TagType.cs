namespace VALNEVIK.Huxley.UI.Framework.Skin
{
    /// <summary>
    /// What kind of tag a menu item shows beside its text.
    /// </summary>
    public enum TagType
    {
        Undefined,
        Action,
        DynamicImage,
        None,
        Default
    }
}
