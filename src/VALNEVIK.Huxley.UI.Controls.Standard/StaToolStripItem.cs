using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Framework.Skin;

namespace VALNEVIK.Huxley.UI.Controls.Standard
{
    /// <summary>
    /// A menu item of the main window that can be bound to the view model and that the product and
    /// user-rights policies can force hidden or disabled. A forced item stays hidden or disabled
    /// whatever its bindings or the menu code set; once the force is lifted the item takes the state
    /// they last asked for.
    /// </summary>
    public class StaToolStripItem : ToolStripMenuItem, ISupportInitialize, IBindableComponent, ICanForceHidden, ICanForceDisabled
    {
        private readonly ForcedAvailability _forcedAvailability;
        private ToolStripItemBindings _bindings;
        private bool _forceDisabled;
        private bool _enabled = true;

        public StaToolStripItem()
        {
            _forcedAvailability = new ForcedAvailability(this);
        }

        public IconType IconType { get; set; }

        public TagType TagType { get; set; }

        public Image TagImage { get; set; }

        public string HoverHelpControlTag { get; set; }

        public ControlBindingsCollection DataBindings => Bindings.DataBindings;

        public BindingContext BindingContext
        {
            get => Bindings.BindingContext;
            set => Bindings.BindingContext = value;
        }

        public bool ForceHidden
        {
            get => _forcedAvailability.Forced;
            set => _forcedAvailability.Forced = value;
        }

        public bool ForceDisabled
        {
            get => _forceDisabled;
            set
            {
                _forceDisabled = value;
                Enabled = _enabled;
            }
        }

        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                _enabled = value;
                base.Enabled = value && !_forceDisabled;
            }
        }

        private ToolStripItemBindings Bindings => _bindings ?? (_bindings = new ToolStripItemBindings(this));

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

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
