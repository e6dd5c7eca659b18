/*
 * Tells the user that the program must close. When no address is set up or emailing is disabled,
 * it shows a plain OK box. Otherwise a Yes/No box asks whether to email the report, and Yes opens
 * a mailto link in the default mail program for the user to send.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.Utilities;

namespace VALNEVIK.Huxley.UI.Framework.Exception
{
    /// <summary>
    /// Tells the user that the program has to close, and offers to email the report.
    /// </summary>
    public static class GeneralExceptionHandler
    {
        private const string Caption = "AccountRight must close";

        /// <param name="generalException">The report.</param>
        /// <param name="hasDefaultEmailAddress">Whether an address to send reports to is set up.</param>
        /// <param name="disableEmailing">True when the report must not be emailed.</param>
        public static void ShowDialog(GeneralException generalException, bool hasDefaultEmailAddress, bool disableEmailing)
        {
            // The message and the incident id are in the text itself, so the user can quote them
            // even when no mail is sent.
            var text = "AccountRight has encountered an error and needs to close." + Environment.NewLine + Environment.NewLine
                + generalException.Message + Environment.NewLine + Environment.NewLine
                + "Incident: " + generalException.IncidentId;
            // Runs before either box, so Showing subscribers such as UIViewPresenter close the
            // always-on-top working screen first.
            MessageBoxAlert.OnShowing();
            // The email question is shown only when an address exists and emailing is allowed.
            if (!hasDefaultEmailAddress || disableEmailing)
            {
                MessageBox.Show(text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (MessageBox.Show(text + Environment.NewLine + Environment.NewLine + "Email the error report to VALNEVIK?", Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
            {
                // EscapeDataString encodes the spaces, newlines, '&' and '?' of the subject and
                // body, so they stay inside the link.
                var mailto = "mailto:" + generalException.EmailRecipient
                    + "?subject=" + Uri.EscapeDataString("Error report " + generalException.IncidentId)
                    + "&body=" + Uri.EscapeDataString(generalException.VerboseErrorMessage());
                try
                {
                    // UseShellExecute lets the system open the link with its registered mail
                    // handler. The returned Process, which may be null, is disposed at once, and
                    // nothing waits for the mail.
                    Process.Start(new ProcessStartInfo(mailto) { UseShellExecute = true })?.Dispose();
                }
                catch (System.Exception ex) when (ex is System.ComponentModel.Win32Exception || ex is InvalidOperationException)
                {
                    // Reached when no handler opens the link. Only these two exception types are
                    // caught; any other propagates.
                    MessageBox.Show("No email program could be opened. The incident number is " + generalException.IncidentId + ".", Caption);
                }
            }
        }
    }
}
