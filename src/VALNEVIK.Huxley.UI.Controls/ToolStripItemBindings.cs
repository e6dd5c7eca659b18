using System.ComponentModel;
using System.Windows.Forms;

namespace VALNEVIK.Huxley.UI.Controls
{
    /// <summary>
    /// Data bindings for a tool strip item, which WinForms gives only to controls: a bindings
    /// collection and a binding context of the item's own. Mono does not pass a change of the bound
    /// object on to its bindings, so each binding reads its value again whenever its source list
    /// (the form's BindingSource) reports a change.
    /// </summary>
    public class ToolStripItemBindings
    {
        private readonly IBindableComponent _item;
        private ControlBindingsCollection _dataBindings;
        private BindingContext _bindingContext;

        public ToolStripItemBindings(IBindableComponent item)
        {
            _item = item;
        }

        public ControlBindingsCollection DataBindings =>
            _dataBindings ?? (_dataBindings = ReadOnSourceChange(new ControlBindingsCollection(_item)));

        public BindingContext BindingContext
        {
            get => _bindingContext ?? (_bindingContext = new BindingContext());
            set => _bindingContext = value;
        }

        public static ControlBindingsCollection ReadOnSourceChange(ControlBindingsCollection bindings)
        {
            bindings.CollectionChanged += (sender, e) =>
            {
                if (e.Action == CollectionChangeAction.Add && e.Element is Binding binding && binding.DataSource is IBindingList source)
                {
                    source.ListChanged += (listSender, listChange) => binding.ReadValue();
                }
            };
            return bindings;
        }
    }
}
