// Stand-in for DevExpress.XtraSpellChecker.Native.TextEditTextBoxFinder, which finds the text box part of a TextEdit.
// The program only names the class when it registers an editor class, so it holds nothing.
namespace DevExpress.XtraSpellChecker.Native
{
    public class TextEditTextBoxFinder
    {
    }
}
