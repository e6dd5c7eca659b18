using System;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.API.Enums;

namespace VALNEVIK.Huxley.UI.API.Base
{
    /// <summary>
    /// Opens the views of the client, keeps the working screen and knows the company file that is open.
    /// </summary>
    public interface IUIViewPresenter
    {
        /// <summary>Raised when a company file is opened or closed.</summary>
        event EventHandler ActiveCompanyFileChanged;

        /// <summary>Raised when the open company file must be logged out of.</summary>
        event EventHandler<ForceCompanyLogoutEventHandlerArgs> ForceCompanyLogout;

        /// <summary>The open company file, or null.</summary>
        IUICompanyFile ActiveCompanyFile { get; }

        /// <summary>The main window that hosts the views.</summary>
        Form ParentForm { get; set; }

        /// <summary>The product profile of the open company file, or null.</summary>
        IUIProductProfile ProductProfile { get; }

        /// <summary>The module last chosen in the command centre.</summary>
        int SelectedCommandCentreModule { get; }

        void SetApplication(IUIApplication application);

        /// <summary>Makes the file the open one; null closes it.</summary>
        void SetActiveCompanyFile(IUICompanyFile companyFile);

        void SetForcedCompanyLogout();

        void SetWorkingScreen(WorkingScreen workingScreen);

        void StartWorkingScreen();

        void UpdateWorkingScreen(string message);

        void EndWorkingScreen();

        /// <summary>Opens a view as a child of the main window.</summary>
        void ShowUIView(UIViewType viewType, EntityInfo entityInfo);

        /// <summary>Opens a view as a dialog and returns its result, or null when it has none.</summary>
        object ShowUIViewDialog(UIViewType viewType, EntityInfo entityInfo);

        /// <summary>Opens a view as a child of the main window without showing it.</summary>
        void OpenUIViewHidden(UIViewType viewType, EntityInfo entityInfo);

        /// <summary>The open view of the type, or null.</summary>
        IViewForm GetOpenFormOfType(UIViewType viewType);

        bool HasFormsOpen();

        void HideConfirmationMessageOnOpenWindows();
    }
}
