// Stand-in for DevExpress.XtraSpellChecker.Native.SpellCheckTextBoxBaseFinderManager: which finder
// locates the text box part of each editor class.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpellChecker.Native
{
    public class SpellCheckTextBoxBaseFinderManager
    {
        private readonly Dictionary<Type, Type> _finders = new Dictionary<Type, Type>();

        public static SpellCheckTextBoxBaseFinderManager Default { get; } = new SpellCheckTextBoxBaseFinderManager();

        public void RegisterClass(Type editorType, Type finderType)
        {
            _finders[editorType] = finderType;
        }
    }
}
