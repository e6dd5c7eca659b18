using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Forms.Users;
using VALNEVIK.Huxley.UI.Model.Facades.Application;

namespace VALNEVIK.Huxley.UI.Components
{
    /// <summary>
    /// The login of a company file: the name and password of one of the file's users. OK logs the
    /// user in and makes the file the open one (an upgrade writes it as this version first); a
    /// wrong name or password is refused and the window stays open. Its result is a
    /// UserLoginFormResult.
    /// </summary>
    public class UserLoginForm : ViewForm
    {
        private readonly string _companyFileUri;
        private readonly bool _isUpgrade;
        private readonly Version _version;
        private readonly TextBox _userName;
        private readonly TextBox _password;
        private readonly Label _error;

        /// <param name="entityInfo">The file's URI and display name, auto-login, the default user,
        /// whether the file is upgraded, the client's major.minor version and whether the user is
        /// being switched, in that order.</param>
        public UserLoginForm(EntityInfo entityInfo)
            : base(UIViewType.UserLoginForm, entityInfo)
        {
            var parameters = entityInfo.Parameters ?? new object[0];
            object Parameter(int index) => index < parameters.Length ? parameters[index] : null;
            _companyFileUri = Parameter(0) as string;
            _isUpgrade = Parameter(4) is true;
            _version = Parameter(5) as Version;
            Result = UserLoginFormResult.Cancel;

            Text = "Sign on to " + (Parameter(1) as string ?? _companyFileUri);
            SetFixedDialogSize(380, 170);

            Controls.Add(new Label { Text = "User ID", Location = new Point(12, 18), AutoSize = true });
            _userName = new TextBox { Name = "userName", Location = new Point(110, 15), Width = 258, Text = Parameter(6) is true ? string.Empty : Parameter(3) as string };
            Controls.Add(_userName);
            Controls.Add(new Label { Text = "Password", Location = new Point(12, 52), AutoSize = true });
            _password = new TextBox { Name = "password", Location = new Point(110, 49), Width = 258, UseSystemPasswordChar = true };
            Controls.Add(_password);
            _error = new Label { Name = "error", Location = new Point(12, 84), Size = new Size(356, 34), ForeColor = Color.Firebrick };
            Controls.Add(_error);

            var ok = new Button { Name = "okButton", Text = "OK", Location = new Point(206, 126), Size = new Size(78, 30) };
            ok.Click += (sender, e) => LogIn();
            var cancel = new Button { Name = "cancelButton", Text = "Cancel", Location = new Point(290, 126), Size = new Size(78, 30), DialogResult = DialogResult.Cancel };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            Shown += (sender, e) => (string.IsNullOrEmpty(_userName.Text) ? _userName : _password).Focus();
        }

        private void LogIn()
        {
            UICompanyFile companyFile;
            try
            {
                companyFile = UICompanyFile.Open(_companyFileUri);
            }
            catch (Exception ex) when (ex is IOException || ex is JsonException || ex is UnauthorizedAccessException)
            {
                companyFile = null;
            }

            if (companyFile == null)
            {
                _error.Text = "The company file could not be opened.";
                return;
            }

            if (!companyFile.LogIn(_userName.Text.Trim(), _password.Text))
            {
                _error.Text = "The user ID or password is incorrect.";
                _password.Clear();
                _password.Focus();
                return;
            }

            if (_isUpgrade && _version != null)
            {
                companyFile.Upgrade(_version);
            }

            Presenter.SetActiveCompanyFile(companyFile);
            Result = UserLoginFormResult.OK;
            DialogResult = DialogResult.OK;
        }
    }
}
