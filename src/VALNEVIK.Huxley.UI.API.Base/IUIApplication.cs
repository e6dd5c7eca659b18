using System;

namespace VALNEVIK.Huxley.UI.API.Base
{
    /// <summary>
    /// The client application: its version, folders and cloud session.
    /// </summary>
    public interface IUIApplication
    {
        Version Version { get; }

        ICloudContext CloudContext { get; }

        string GetDiagnosticsLogPath();

        string GetCurrentUserDocumentsPath();
    }
}
