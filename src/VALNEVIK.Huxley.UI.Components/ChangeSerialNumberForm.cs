using System.Linq;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.UI.Components
{
    /// <summary>
    /// Asks for the serial number of an offline company file, opened on the one it has. Its
    /// result is the serial number entered.
    /// </summary>
    public class ChangeSerialNumberForm : DialogViewForm
    {
        private readonly TextBox _serialNumber;

        public ChangeSerialNumberForm(EntityInfo entityInfo)
            : base(UIViewType.ChangeSerialNumber, entityInfo, "Change Serial Number")
        {
            AddNote("A company file needs the serial number of your licence before it can go online.");
            _serialNumber = AddTextBox("serialNumber", "Serial number", (entityInfo.Parameters ?? new object[0]).OfType<string>().FirstOrDefault() ?? string.Empty);
            AddButtons("OK", () => _serialNumber.Text.Trim().Length > 0 ? _serialNumber.Text.Trim() : Refuse("Enter the serial number."));
        }
    }
}
