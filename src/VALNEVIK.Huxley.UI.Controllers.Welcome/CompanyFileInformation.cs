using System;
using System.IO;

namespace VALNEVIK.Huxley.UI.Controllers.Welcome
{
    /// <summary>
    /// A company file in the recently used list.
    /// </summary>
    public class CompanyFileInformation
    {
        public string CompanyFileName { get; set; }

        public string CompanyFileDisplayName { get; set; }

        public DateTime LastOpened { get; set; }

        public string LastUserId { get; set; }

        public Guid? LastSession { get; set; }

        /// <summary>
        /// The name to show for a company file: its file name, without the extension when asked.
        /// </summary>
        public static string GetCompanyFileNameForDisplay(string companyFileName, bool withoutExtension, bool withoutFolder = false)
        {
            if (string.IsNullOrEmpty(companyFileName))
            {
                return string.Empty;
            }

            var name = withoutFolder || withoutExtension ? Path.GetFileName(companyFileName) : companyFileName;
            return withoutExtension ? Path.GetFileNameWithoutExtension(name) : name;
        }
    }
}
