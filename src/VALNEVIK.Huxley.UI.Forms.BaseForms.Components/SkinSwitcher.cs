using System.ComponentModel;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.Framework.Skin;

namespace VALNEVIK.Huxley.UI.Forms.BaseForms.Components
{
    /// <summary>
    /// Puts the current skin on the form that holds it, once it is made active.
    /// </summary>
    public class SkinSwitcher : Component, ISupportInitialize
    {
        public SkinSwitcher(IContainer container)
        {
            container.Add(this);
        }

        public bool Active { get; set; }

        public ContainerControl ContainerControl { get; set; }

        public void ApplySkin()
        {
            if (Active && ContainerControl != null)
            {
                HuxleySkinManager.Instance.Apply(ContainerControl);
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
