namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IShortcutFactory
    {
        /// <summary>
        /// With updateOnly, only links that already exist are rewritten.
        /// </summary>
        void CreateShortcut(ShellLinkInfo link, bool updateOnly);
        void RemoveShortcut(ShellLinkInfo link);

        /// <summary>
        /// Removes every link in the link's locations whose target is link.Target.
        /// </summary>
        void RemoveShortcutsByTargetPath(ShellLinkInfo link);
    }
}
