using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading.Tasks;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// The updater's file operations over System.IO. Listing a folder that does not exist gives
    /// nothing rather than an error.
    /// </summary>
    public class FileSystem : IFileSystem
    {
        public TextWriter OpenTextFileForAppend(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return File.AppendText(path);
        }

        public bool FileExists(string path) => File.Exists(path);

        public Stream OpenFile(string path) => File.OpenRead(path);

        public Stream CreateFile(string path) => File.Create(path);

        public void DeleteFile(string path) => File.Delete(path);

        public long GetDriveFreeSpace(string path) => new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path))).AvailableFreeSpace;

        public void CreateDirectory(string path) => Directory.CreateDirectory(path);

        public bool DirectoryExists(string path) => Directory.Exists(path);

        public IEnumerable<string> GetDirectories(string path, string pattern, bool searchSubDirectories)
        {
            return Directory.Exists(path)
                ? Directory.GetDirectories(Path.GetFullPath(path), pattern, searchSubDirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
                : new string[0];
        }

        public IEnumerable<string> GetFiles(string path, string pattern, bool recursive)
        {
            return Directory.Exists(path)
                ? Directory.GetFiles(Path.GetFullPath(path), pattern, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
                : new string[0];
        }

        public IEnumerable<FileInfo> GetFileInfos(string path, string pattern)
        {
            return Directory.Exists(path) ? new DirectoryInfo(path).GetFiles(pattern) : new FileInfo[0];
        }

        /// <summary>
        /// Tries the access as the current user: a read lists the folder, a write creates and
        /// deletes a file in it.
        /// </summary>
        public bool DirectoryHasPermission(string path, WindowsIdentity user, FileSystemRights rights)
        {
            try
            {
                if ((rights & FileSystemRights.Write) != 0)
                {
                    var probe = Path.Combine(path, "." + Guid.NewGuid().ToString("N"));
                    File.WriteAllText(probe, string.Empty);
                    File.Delete(probe);
                }
                else
                {
                    Directory.EnumerateFileSystemEntries(path).Any();
                }

                return true;
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException)
            {
                return false;
            }
        }

        public bool IsFileReadOnly(string path) => File.Exists(ToPlatformPath(path)) && (File.GetAttributes(ToPlatformPath(path)) & FileAttributes.ReadOnly) != 0;

        public Task DeleteDirectoryWithContentAsync(string path) => Task.Run(() => Directory.Delete(path, true));

        public void WriteFile(string path, string content) => File.WriteAllText(path, content);

        /// <summary>
        /// Writes a new file beside the target and moves it into place, so a link at the path is
        /// replaced, never written through.
        /// </summary>
        public void WriteFileNoFollow(string path, string content)
        {
            if (IsReparsePoint(Path.GetDirectoryName(path)))
                throw new IOException("Refusing to write into a linked folder: " + path);

            var temporary = path + "." + Guid.NewGuid().ToString("N") + ".tmp";
            File.WriteAllText(temporary, content);
            if (File.Exists(path) || IsReparsePoint(path))
                File.Delete(path);
            File.Move(temporary, path);
        }

        public string ReadFile(string path, Encoding encoding) => File.ReadAllText(path, encoding);

        public string GetParentDirectory(string path) => Directory.GetParent(path)?.FullName;

        public void CopyFile(string source, string destination, bool overwrite) => File.Copy(source, destination, overwrite);

        /// <summary>
        /// Open folders cannot be held against a rename here, so the folders from path up to
        /// stopPath are checked once for links instead.
        /// </summary>
        public IDisposable PinDirectories(string path, string stopPath)
        {
            var stop = stopPath.TrimEnd('\\', '/');
            for (var current = path; !string.IsNullOrEmpty(current) && !string.Equals(current.TrimEnd('\\', '/'), stop, StringComparison.OrdinalIgnoreCase); current = Path.GetDirectoryName(current))
            {
                if (IsReparsePoint(current))
                    throw new IOException("Refusing to use a linked folder: " + current);
            }

            return new CheckedDirectories();
        }

        public bool IsReparsePoint(string path)
        {
            path = ToPlatformPath(path);
            return (File.Exists(path) || Directory.Exists(path)) && (File.GetAttributes(path) & FileAttributes.ReparsePoint) != 0;
        }

        /// <summary>
        /// The code writes Windows separators, which off Windows File.GetAttributes does not map.
        /// </summary>
        private static string ToPlatformPath(string path) => path.Replace('\\', Path.DirectorySeparatorChar);

        private sealed class CheckedDirectories : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }
}
