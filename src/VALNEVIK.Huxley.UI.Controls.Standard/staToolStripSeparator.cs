using System;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.UI.Controls.Standard
{
    /// <summary>
    /// A menu separator that the product and user-rights policies can force hidden or disabled together
    /// with the entries beside it; a forced separator stays hidden until the force is lifted.
    /// </summary>
    public class staToolStripSeparator : ToolStripSeparator, ICanForceHidden, ICanForceDisabled
    {
        private readonly ForcedAvailability _forcedAvailability;
        private bool _forceHidden;
        private bool _forceDisabled;

        public staToolStripSeparator()
        {
            _forcedAvailability = new ForcedAvailability(this);
        }

        /// <summary>
        /// The cursor over the separator. A tool strip item has no cursor of its own, so it is the
        /// cursor of the strip that holds the separator.
        /// </summary>
        public Cursor Cursor
        {
            get => Owner?.Cursor ?? Cursors.Default;
            set
            {
                if (Owner != null)
                {
                    Owner.Cursor = value;
                }
            }
        }

        public bool ForceHidden
        {
            get => _forceHidden;
            set
            {
                _forceHidden = value;
                _forcedAvailability.Forced = _forceHidden || _forceDisabled;
            }
        }

        /// <summary>
        /// A separator takes no clicks, so a user-rights policy that disables its section hides it.
        /// </summary>
        public bool ForceDisabled
        {
            get => _forceDisabled;
            set
            {
                _forceDisabled = value;
                _forcedAvailability.Forced = _forceHidden || _forceDisabled;
            }
        }

        protected override void OnAvailableChanged(EventArgs e)
        {
            _forcedAvailability.Asked(Available);
            base.OnAvailableChanged(e);
        }

        protected override void SetVisibleCore(bool visible)
        {
            base.SetVisibleCore(visible);
            _forcedAvailability.Asked(visible);
        }
    }
}
