namespace VALNEVIK.Huxley.UI.API.Enums
{
    /// <summary>
    /// Features switched on or off by the feature manager.
    /// </summary>
    public enum Features
    {
        SkinManager,
        ShuffleLayerRelease,
        ShuffleLayerEnforceRelease
    }
}
