using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Huxley.API.Enums;

namespace VALNEVIK.Huxley.UI.Model.Facades.Users
{
    /// <summary>
    /// A user logged in to a company file, with the rights that the file's document names for them.
    /// </summary>
    public class UIUser : IUser
    {
        private readonly HashSet<SystemEntitlementId> _entitlements = new HashSet<SystemEntitlementId>();

        /// <param name="entitlements">SystemEntitlementId names; a name the client does not know gives no right.</param>
        public UIUser(string userName, IEnumerable<string> entitlements, string role)
        {
            UserName = userName;
            HasRestrictedRole = string.Equals(role, "Restricted", StringComparison.OrdinalIgnoreCase);
            foreach (var name in entitlements ?? Enumerable.Empty<string>())
            {
                if (Enum.TryParse(name, true, out SystemEntitlementId entitlement))
                {
                    _entitlements.Add(entitlement);
                }
            }
        }

        public string UserName { get; }

        public bool HasRestrictedRole { get; }

        public int HasEntitlement(SystemEntitlementId entitlement)
        {
            return _entitlements.Contains(entitlement) ? 1 : 0;
        }

        public bool HasAnyEntitlement(params SystemEntitlementId[] entitlements)
        {
            return entitlements.Any(_entitlements.Contains);
        }
    }
}
