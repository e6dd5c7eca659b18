using System.ComponentModel;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.Controls.Standard;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests
{
    /// <summary>
    /// The main window's menu items follow the view model through their bindings, and a product or
    /// user-rights policy that forces an item hidden wins over those bindings.
    /// </summary>
    public class ControlsTests
    {
        private class ViewModel : INotifyPropertyChanged
        {
            private bool _allowed;

            public event PropertyChangedEventHandler PropertyChanged;

            public bool Allowed
            {
                get => _allowed;
                set
                {
                    _allowed = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Allowed)));
                }
            }
        }

        private static (StaToolStripItem, ViewModel) BoundItem(string property)
        {
            var viewModel = new ViewModel();
            var source = new BindingSource();
            var item = new StaToolStripItem();
            item.DataBindings.Add(new Binding(property, source, nameof(ViewModel.Allowed), true));
            source.DataSource = viewModel;
            return (item, viewModel);
        }

        [Fact]
        public void A_bound_menu_item_follows_each_change_of_the_view_model()
        {
            var (item, viewModel) = BoundItem("Enabled");
            Assert.False(item.Enabled);

            viewModel.Allowed = true;
            Assert.True(item.Enabled);
        }

        [Fact]
        public void An_item_forced_hidden_stays_hidden_until_the_force_is_lifted()
        {
            var (item, viewModel) = BoundItem("Available");
            item.ForceHidden = true;

            viewModel.Allowed = true;
            Assert.False(item.Available);

            item.ForceHidden = false;
            Assert.True(item.Available);

            viewModel.Allowed = false;
            Assert.False(item.Available);
        }
    }
}
