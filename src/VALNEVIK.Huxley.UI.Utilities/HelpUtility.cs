using System;
using System.Windows.Forms;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.Utilities.Win32;

namespace VALNEVIK.Huxley.UI.Utilities
{
    /// <summary>
    /// Opens the online help in the web browser: a topic, the help for a window, the videos and
    /// the training pages, for the region of the open company file.
    /// </summary>
    public static class HelpUtility
    {
        private const string HelpBaseUrl = "https://help.example/";

        private static ComplianceRegion _complianceRegion = ComplianceRegion.AU;

        /// <summary>Help opens for the region of the company file that was just opened.</summary>
        public static void InitializeHelpUtility(IUIContext context, object helpProvider, object hoverHelpProvider)
        {
            if (context.ComplianceRegion != ComplianceRegion.Unknown)
            {
                _complianceRegion = context.ComplianceRegion;
            }
        }

        /// <summary>The help for the active window of the form, or for the form.</summary>
        public static void LaunchDefaultHelp(Control control)
        {
            var window = (control as Form)?.ActiveMdiChild ?? control.FindForm();
            LaunchHelp((window?.Name ?? "index") + ".htm", control);
        }

        /// <param name="topic">A help page, or a full address.</param>
        public static void LaunchHelp(string topic, Control control)
        {
            Win32Wrapper.LaunchWebBrowser(Uri.IsWellFormedUriString(topic, UriKind.Absolute) ? topic : HelpBaseUrl + RegionFolder + "/" + topic);
        }

        /// <summary>The region's folder of the help site; the region's long and short names are one value.</summary>
        private static string RegionFolder => _complianceRegion == ComplianceRegion.NZ ? "nz" : _complianceRegion == ComplianceRegion.CA ? "ca" : "au";

        public static void LaunchVideos(Control control)
        {
            LaunchHelp("videos.htm", control);
        }

        public static void LaunchTraining(Control control)
        {
            LaunchHelp("training.htm", control);
        }
    }
}
