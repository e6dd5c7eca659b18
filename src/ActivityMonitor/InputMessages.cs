using System.Collections.Generic;

namespace VALNEVIK.Huxley.Application.ActivityMonitor
{
    public static class InputMessages
    {
        /// <summary>
        /// Only these key, scroll and button-down messages count as activity; mouse movement alone
        /// does not reset the idle clock.
        /// </summary>
        public static HashSet<int> UserInputs { get; } = new HashSet<int>
        {
            //Keyboard
            0x100, //WM_KEY_DOWN
            0x101, //WM_KEY_UP

            //Scrolling
            0x114, //WM_HSCROLL
            0x115, //WM_VSCROLL

            //Mouse
            0x0201, //WM_LBUTTONDOWN
            0x0204, //WM_RBUTTONDOWN
            0x0207, //WM_MBUTTONDOWN
            0x20A, //WM_MOUSEWHEEL
        };
    }
}
