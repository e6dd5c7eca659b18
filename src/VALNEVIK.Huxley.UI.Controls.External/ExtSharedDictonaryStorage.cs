using System.ComponentModel;
using DevExpress.XtraSpellChecker;

namespace VALNEVIK.Huxley.UI.Controls.External
{
    /// <summary>
    /// The main window's store of the spelling dictionaries that all its editors share.
    /// </summary>
    public class ExtSharedDictonaryStorage : SharedDictionaryStorage
    {
        public ExtSharedDictonaryStorage(IContainer container)
            : base(container)
        {
        }
    }
}
