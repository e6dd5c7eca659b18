using System.Collections.Generic;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface ISystemProcess
    {
        /// <summary>
        /// The executable paths of the running processes with the given name.
        /// </summary>
        IEnumerable<string> GetProcessesLocationByName(string processName);
    }
}
