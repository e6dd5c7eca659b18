namespace VALNEVIK.Huxley.UI.API.Utilities
{
    /// <summary>
    /// Whether the views show the help of the field under the mouse.
    /// </summary>
    public static class HoverHelpManager
    {
        public static bool ShowHoverHelp { get; set; }
    }
}
