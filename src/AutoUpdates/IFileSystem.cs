using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading.Tasks;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// The file operations of the updater, so they can be replaced in tests.
    /// </summary>
    public interface IFileSystem
    {
        TextWriter OpenTextFileForAppend(string path);
        bool FileExists(string path);
        Stream OpenFile(string path);
        Stream CreateFile(string path);
        void DeleteFile(string path);
        long GetDriveFreeSpace(string path);
        void CreateDirectory(string path);
        bool DirectoryExists(string path);

        /// <summary>
        /// Returns full paths.
        /// </summary>
        IEnumerable<string> GetDirectories(string path, string pattern, bool searchSubDirectories);

        /// <summary>
        /// Returns full paths.
        /// </summary>
        IEnumerable<string> GetFiles(string path, string pattern, bool recursive);

        IEnumerable<FileInfo> GetFileInfos(string path, string pattern);
        bool DirectoryHasPermission(string path, WindowsIdentity user, FileSystemRights rights);
        bool IsFileReadOnly(string path);
        Task DeleteDirectoryWithContentAsync(string path);
        void WriteFile(string path, string content);

        /// <summary>
        /// Refuses to write through a link at the path.
        /// </summary>
        void WriteFileNoFollow(string path, string content);

        string ReadFile(string path, Encoding encoding);
        string GetParentDirectory(string path);
        void CopyFile(string source, string destination, bool overwrite);

        /// <summary>
        /// Keeps the folders from path up to stopPath from being swapped while the result is held.
        /// </summary>
        IDisposable PinDirectories(string path, string stopPath);

        bool IsReparsePoint(string path);
    }
}
