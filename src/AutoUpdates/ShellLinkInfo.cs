namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// Describes a shortcut: Target is an executable name under the application folder, or a
    /// full path.
    /// </summary>
    public class ShellLinkInfo
    {
        public string Target { get; set; }
        public string IconFileName { get; set; }
        public string Name { get; set; }
        public ShortcutLocation Location { get; set; }
        public string AppUserModelId { get; set; }
        public bool IsWin32Executable { get; set; }
        public string Description { get; set; }
        public string Arguments { get; set; }
        public string SubFolder { get; set; } = string.Empty;
        public bool IsAllUsers { get; set; }
    }
}
