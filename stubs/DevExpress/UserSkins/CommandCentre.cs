// Stand-in for the custom skin assembly DevExpress.UserSkins.VALNEVIK: the program registers this
// assembly with the skin manager through this type.
namespace DevExpress.UserSkins.VALNEVIK
{
    public class CommandCentre
    {
    }
}
