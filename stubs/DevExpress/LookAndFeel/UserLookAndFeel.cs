// Stand-in for DevExpress.LookAndFeel.UserLookAndFeel: the application-wide look, here the operating
// system's own visual styles, which keep the user's system colours in high-contrast mode.
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public void SetWindowsXPStyle()
        {
            Application.VisualStyleState = VisualStyleState.ClientAndNonClientAreasEnabled;
        }
    }
}
