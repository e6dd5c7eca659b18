using System;

namespace VALNEVIK.Huxley.UI.Framework.ControllerToView
{
    /// <summary>
    /// How a wizard finished: what it made, and the values it hands back.
    /// </summary>
    public class WizardCloseEventArgs : EventArgs
    {
        public WizardCloseEventArgs(object returnValue, params object[] parameters)
        {
            ReturnValue = returnValue;
            Parameters = parameters ?? new object[0];
        }

        public object ReturnValue { get; }

        public object[] Parameters { get; }
    }
}
