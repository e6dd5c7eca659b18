namespace VALNEVIK.Huxley.UI.Framework.Utilities.XMessageBox
{
    /// <summary>
    /// One paragraph of a message box's text.
    /// </summary>
    public class BodyItem
    {
        public string Paragraph { get; set; }
    }
}
