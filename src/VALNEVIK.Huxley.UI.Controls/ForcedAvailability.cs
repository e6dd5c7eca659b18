using System.Windows.Forms;

namespace VALNEVIK.Huxley.UI.Controls
{
    /// <summary>
    /// Keeps a tool strip item hidden while a policy forces it so, whatever its bindings or the menu
    /// code set, and shows it again as they last asked once the force is lifted. The item reports each
    /// change of its Available or Visible state here: WinForms passes both through SetVisibleCore and
    /// OnAvailableChanged, Mono passes Available only through OnAvailableChanged and Visible only
    /// through SetVisibleCore.
    /// </summary>
    public class ForcedAvailability
    {
        private readonly ToolStripItem _item;
        private bool _asked = true;
        private bool _forced;
        private bool _enforcing;

        public ForcedAvailability(ToolStripItem item)
        {
            _item = item;
        }

        public bool Forced
        {
            get => _forced;
            set
            {
                _forced = value;
                Enforce();
            }
        }

        public void Asked(bool available)
        {
            if (_enforcing)
            {
                return;
            }

            _asked = available;
            Enforce();
        }

        private void Enforce()
        {
            var available = _asked && !_forced;
            if (_item.Available == available)
            {
                return;
            }

            _enforcing = true;
            _item.Available = available;
            _enforcing = false;
        }
    }
}
