// Stand-in for DevExpress.Skins.SkinManager. Skins are the suite's own drawing of forms and controls;
// here every form and control draws itself as plain WinForms does, so there is no skin to load from a
// registered assembly and no form skinning to turn off.
using System.Reflection;

namespace DevExpress.Skins
{
    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();

        public void RegisterAssembly(Assembly assembly)
        {
        }

        public static void DisableFormSkins()
        {
        }

        public static void DisableMdiFormSkins()
        {
        }
    }
}
