using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.UI.Framework.Utilities
{
    /// <summary>
    /// Applies the user's rights to menu entries: every listed entry is first allowed, then each
    /// entry under a right the user lacks is disabled or hidden.
    /// </summary>
    public static class UACImplementation
    {
        public static void ApplyDisableAndEnable(ICanForceDisabled[] items, Dictionary<SystemEntitlementId, ICanForceDisabled[]> entitlements, Func<SystemEntitlementId, bool> hasEntitlement)
        {
            foreach (var item in items)
            {
                item.ForceDisabled = false;
            }

            foreach (var entitlement in entitlements)
            {
                var denied = !hasEntitlement(entitlement.Key);
                foreach (var item in entitlement.Value)
                {
                    item.ForceDisabled |= denied;
                }
            }
        }

        public static void ApplyHiddenAndVisible(ICanForceHidden[] items, Dictionary<SystemEntitlementId, ICanForceHidden[]> entitlements, Func<SystemEntitlementId, bool> hasEntitlement)
        {
            foreach (var item in items)
            {
                item.ForceHidden = false;
            }

            foreach (var entitlement in entitlements)
            {
                var denied = !hasEntitlement(entitlement.Key);
                foreach (var item in entitlement.Value)
                {
                    item.ForceHidden |= denied;
                }
            }
        }
    }
}
