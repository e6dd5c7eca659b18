using System.Windows.Forms;

namespace VALNEVIK.Huxley.UI.API.Base
{
    /// <summary>
    /// What a view shows, with the form that holds it.
    /// </summary>
    public interface IViewContainer
    {
        Form FormProperties { get; }
    }
}
