using VALNEVIK.Huxley.API.Enums;

namespace VALNEVIK.Huxley.UI.Model.Facades.Users
{
    /// <summary>
    /// A user of a company file, with the rights the file gives them.
    /// </summary>
    public interface IUser
    {
        string UserName { get; }

        /// <summary>Nonzero when the user has the right.</summary>
        int HasEntitlement(SystemEntitlementId entitlement);

        bool HasAnyEntitlement(params SystemEntitlementId[] entitlements);

        /// <summary>True when the user's role may not use the file in this client.</summary>
        bool HasRestrictedRole { get; }
    }
}
