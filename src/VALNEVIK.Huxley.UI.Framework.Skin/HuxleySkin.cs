namespace VALNEVIK.Huxley.UI.Framework.Skin
{
    /// <summary>
    /// The skins a screen can wear: the default look, or the new one for online files.
    /// </summary>
    public enum HuxleySkin
    {
        Default,
        New
    }
}
