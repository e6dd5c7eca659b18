/*
 * DataBindings and BindingContext are both kept in one ToolStripItemBindings, which is created on
 * first use of either. The ISupportInitialize methods do nothing, so designer initialisation calls
 * pass through.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace VALNEVIK.Huxley.UI.Controls.External
{
    /// <summary>
    /// A status bar label whose text can be bound to the view model.
    /// </summary>
    public class ExtToolStripStatusLabel : ToolStripStatusLabel, ISupportInitialize, IBindableComponent
    {
        private ToolStripItemBindings _bindings;

        public ControlBindingsCollection DataBindings => Bindings.DataBindings;

        public BindingContext BindingContext
        {
            get => Bindings.BindingContext;
            set => Bindings.BindingContext = value;
        }

        /// <summary>
        /// Created lazily, so a label that is never bound allocates nothing.
        /// </summary>
        private ToolStripItemBindings Bindings => _bindings ?? (_bindings = new ToolStripItemBindings(this));

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
