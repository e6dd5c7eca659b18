namespace VALNEVIK.Huxley.RF.API.FormTemplates
{
    /// <summary>
    /// Opens the form-template windows of the report engine.
    /// </summary>
    public interface IFormsFactory
    {
        void ShowFormSelectionWindow(bool isSignedIn, int hWndParent);

        void ShowFormMigrationWindow(bool showAll);
    }
}
