using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.RF.API;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.RF.Framework
{
    /// <summary>
    /// Stands in for the report engine, which is not installed with this client: its report
    /// selection, form selection and form migration windows are plain windows over the main
    /// window that list what they were opened for, and they close with the company file.
    /// </summary>
    public class ReportFactoryWrapper : IReportFactoryWrapper, IReportsFactory, IFormsFactory
    {
        /// <summary>The kinds of form the menus print, which the form selection window offers.</summary>
        private static readonly string[] FormKinds = { "Invoices", "Statements", "Receipts", "Purchase Orders", "Remittance Advices", "Cheques", "Pay Slips", "Mailing Labels", "Personalised Letters" };

        private readonly List<Form> _windows = new List<Form>();
        private IUIViewPresenter _presenter;

        public void Initalise(IUIViewPresenter presenter)
        {
            _presenter = presenter;
        }

        public void CloseWindows()
        {
            foreach (var window in _windows.ToList())
            {
                window.Close();
            }
        }

        public int GetCurrentlyOpenedWindowsCount()
        {
            return _windows.Count;
        }

        public IReportsFactory GetReportsFactory()
        {
            return this;
        }

        public IFormsFactory GetFormsFactory()
        {
            return this;
        }

        /// <summary>The report groups, with the given one chosen.</summary>
        public void ShowReportSelctionWindow(ReportGroups reportGroup, bool isSignedIn, int hWndParent)
        {
            Show("Index to Reports", hWndParent, Enum.GetNames(typeof(ReportGroups)), reportGroup.ToString());
        }

        public void ShowFormSelectionWindow(bool isSignedIn, int hWndParent)
        {
            Show("Customise Forms", hWndParent, FormKinds, FormKinds[0]);
        }

        public void ShowFormMigrationWindow(bool showAll)
        {
            Show("Migrate Custom Forms", 0, new[] { "No customised forms of an earlier version were found." }, null);
        }

        private void Show(string title, int hWndParent, string[] entries, string chosen)
        {
            var list = new ListBox { Name = "entries", Dock = DockStyle.Fill, IntegralHeight = false };
            list.Items.AddRange(entries.Cast<object>().ToArray());
            list.SelectedItem = chosen;
            var window = new Form { Name = "ReportEngineWindow", Text = title, ClientSize = new Size(360, 260), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false };
            window.Controls.Add(list);
            window.FormClosed += (sender, e) => _windows.Remove(window);
            _windows.Add(window);
            window.Show(Control.FromHandle(new IntPtr(hWndParent)) as Form ?? _presenter?.ParentForm);
        }
    }
}
