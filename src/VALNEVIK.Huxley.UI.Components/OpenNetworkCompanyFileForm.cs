/*
 * The trimmed path is tested and returned as the result when the file exists; otherwise Refuse
 * keeps the user on the form.
 */
using System.IO;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.UI.Components
{
    /// <summary>
    /// Picks the offline company file (*.myox) to move online. Its result is the file's path.
    /// </summary>
    public class OpenNetworkCompanyFileForm : DialogViewForm
    {
        private readonly TextBox _companyFile;

        public OpenNetworkCompanyFileForm(EntityInfo entityInfo)
            : base(UIViewType.OpenNetworkCompanyFile, entityInfo, "Move a Company File Online")
        {
            AddNote("The offline company file is copied into the company file library, where it becomes an online file.");
            _companyFile = AddPathBox("companyFile", "Offline company file", string.Empty, () => new OpenFileDialog { Filter = CompanyFiles.Filter });
            // Neither the file's extension nor its content is checked here, so any existing file
            // passes.
            AddButtons("Next", () => File.Exists(_companyFile.Text.Trim()) ? _companyFile.Text.Trim() : Refuse("Choose an offline company file that exists."));
        }
    }
}
