// Stand-in for DevExpress.XtraSpellChecker.Native.SimpleTextEditTextController, which spell checks the text of a plain
// text editor.
// The program only names the class when it registers an editor class, so it holds nothing.
namespace DevExpress.XtraSpellChecker.Native
{
    public class SimpleTextEditTextController
    {
    }
}
