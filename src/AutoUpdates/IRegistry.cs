using System;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// A registry key that may be missing; see <see cref="Registry"/>.
    /// </summary>
    public interface IRegistry : IDisposable
    {
        IRegistry CreateSubKey(string key);
        void DeleteSubKey(string key);
        Microsoft.Win32.RegistryKey GetRegistryKey();
        void SetValue(string name, object value);
        IRegistry GetRegistrySubKey(string name);
        string[] GetRegistrySubKeyNames(string name);
        object GetValue(string name);
        string[] GetSubKeys();
    }
}
