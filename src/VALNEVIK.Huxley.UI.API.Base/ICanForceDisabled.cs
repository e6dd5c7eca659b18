namespace VALNEVIK.Huxley.UI.API.Base
{
    /// <summary>
    /// A menu entry that the user-rights policy can disable whatever else says about it.
    /// </summary>
    public interface ICanForceDisabled
    {
        bool ForceDisabled { get; set; }
    }
}
