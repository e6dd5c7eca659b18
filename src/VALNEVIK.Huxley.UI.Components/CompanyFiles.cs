using System;
using System.IO;
using Cloud;
using Newtonsoft.Json;
using VALNEVIK.Huxley.UI.Utilities;

namespace VALNEVIK.Huxley.UI.Components
{
    /// <summary>
    /// Offline company files and backups as the company file views name and write them: an
    /// offline file is a *.myox file on this computer, a legacy one a *.myo file, and a backup a
    /// *.zip file.
    /// </summary>
    internal static class CompanyFiles
    {
        internal const string Extension = ".myox";
        internal const string BackupExtension = ".zip";
        internal const string Filter = "Company files (*.myox)|*.myox|All files (*.*)|*.*";
        internal const string LegacyFilter = "Legacy company files (*.myo)|*.myo|All files (*.*)|*.*";
        internal const string BackupFilter = "Backup files (*.zip)|*.zip|All files (*.*)|*.*";
        internal const string OpenFilter = "Company files and backups (*.myox, *.zip, *.zipx)|*.myox;*.zip;*.zipx|All files (*.*)|*.*";

        /// <summary>The version that files are written at: the client's major.minor.</summary>
        internal static string ClientVersion => global::VALNEVIK.Huxley.Application.Program.ApplicationVersion.ToString(2);

        /// <summary>The document of an online or offline company file; null when the library holds no such file.</summary>
        internal static CompanyFileDocument Read(string companyFileUri)
        {
            var onlineId = CompanyFileConstants.GetOnlineCompanyFileId(companyFileUri);
            return onlineId.HasValue ? new CompanyFileStore().Get(onlineId.Value) : CompanyFileStore.ReadFile(companyFileUri);
        }

        /// <summary>
        /// The document that read finds at path; null, with the reason, when there is none or it
        /// can't be read.
        /// </summary>
        internal static CompanyFileDocument TryRead(Func<string, CompanyFileDocument> read, string path, out string reason)
        {
            reason = null;
            try
            {
                return read(path) ?? throw new InvalidDataException(path + " is not a company file.");
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidDataException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is JsonException || ex is NotSupportedException)
            {
                reason = ex.Message;
                return null;
            }
        }

        /// <summary>A file named name in the user's documents folder.</summary>
        internal static string DefaultPath(string name, string extension)
        {
            return name.Length == 0 ? string.Empty : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), name + extension);
        }

        internal static string WithExtension(string path, string extension)
        {
            return path.Length == 0 || Path.HasExtension(path) ? path : path + extension;
        }

        /// <summary>
        /// Writes the document as a new offline file under a new id; false, with the reason, when
        /// the path is taken or can't be written.
        /// </summary>
        internal static bool TryWriteNew(string path, CompanyFileDocument document, out string reason)
        {
            reason = null;
            if (path.Length == 0 || File.Exists(path))
            {
                reason = path.Length == 0 ? "Enter the file to write." : path + " already exists. Choose another file.";
                return false;
            }

            document.Id = Guid.NewGuid();
            document.DataFileGuid = document.DataFileGuid == Guid.Empty ? Guid.NewGuid() : document.DataFileGuid;
            document.IsOnline = false;
            try
            {
                CompanyFileStore.WriteFile(path, document);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                reason = ex.Message;
                return false;
            }
        }
    }
}
