using System;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// Where shortcuts are placed; a link may name several.
    /// </summary>
    [Flags]
    public enum ShortcutLocation
    {
        StartMenu = 1,
        Desktop = 2,
        Startup = 4,
        AppRoot = 8,
        TaskBar = 16,
        Quicklaunch = 32,
        Programs = 64,
        ProgramsVALNEVIK = 128,
        ApplicationsVALNEVIK = 256
    }
}
