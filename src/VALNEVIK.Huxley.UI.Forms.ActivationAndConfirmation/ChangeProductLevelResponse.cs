namespace VALNEVIK.Huxley.UI.Forms.ActivationAndConfirmation
{
    /// <summary>
    /// How a change of product level ended.
    /// </summary>
    public enum ChangeProductLevelResponse
    {
        Cancelled,
        UpgradeComplete
    }
}
