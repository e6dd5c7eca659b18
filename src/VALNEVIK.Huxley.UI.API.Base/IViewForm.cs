namespace VALNEVIK.Huxley.UI.API.Base
{
    /// <summary>
    /// A view of the client, shown as a child of the main window or as a dialog.
    /// </summary>
    public interface IViewForm
    {
        UIViewType UIViewType { get; }

        bool ShowPrintButton { get; }

        bool Visible { get; }

        bool IsForceClosed { get; }

        /// <summary>Set while the view closes because its company file closes.</summary>
        bool ClosingCompanyFile { set; }

        void UpdateFormProperties(bool isActive);

        void ClickPrintButton();

        IViewContainer GetMainContainer();

        /// <summary>Closes the view without asking the user.</summary>
        void ForceClose();

        void BringToFront();
    }
}
