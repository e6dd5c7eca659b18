namespace VALNEVIK.Huxley.UI.API.Base
{
    /// <summary>
    /// A menu entry that product, region or rights policies can hide whatever else says about it.
    /// </summary>
    public interface ICanForceHidden
    {
        bool ForceHidden { get; set; }
    }
}
