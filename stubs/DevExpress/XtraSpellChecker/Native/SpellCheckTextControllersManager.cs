// Stand-in for DevExpress.XtraSpellChecker.Native.SpellCheckTextControllersManager: which text
// controller performs spell checking in each editor class.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpellChecker.Native
{
    public class SpellCheckTextControllersManager
    {
        private readonly Dictionary<Type, Type> _controllers = new Dictionary<Type, Type>();

        public static SpellCheckTextControllersManager Default { get; } = new SpellCheckTextControllersManager();

        public bool IsClassRegistered(Type editorType)
        {
            return _controllers.ContainsKey(editorType);
        }

        public void RegisterClass(Type editorType, Type controllerType)
        {
            _controllers[editorType] = controllerType;
        }
    }
}
