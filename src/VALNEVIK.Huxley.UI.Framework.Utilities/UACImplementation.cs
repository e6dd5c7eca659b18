/*
 * Both public methods hand the generic Apply a setter for their flag, disabled or hidden. Apply
 * sets the flag on every item under an entitlement the user lacks and clears it on every other
 * item passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
            Apply(items, entitlements, hasEntitlement, (item, denied) => item.ForceDisabled = denied);
        }

        public static void ApplyHiddenAndVisible(ICanForceHidden[] items, Dictionary<SystemEntitlementId, ICanForceHidden[]> entitlements, Func<SystemEntitlementId, bool> hasEntitlement)
        {
            Apply(items, entitlements, hasEntitlement, (item, denied) => item.ForceHidden = denied);
        }

        private static void Apply<T>(T[] items, Dictionary<SystemEntitlementId, T[]> entitlements, Func<SystemEntitlementId, bool> hasEntitlement, Action<T, bool> force)
        {
            // An item listed under both a held and a missing entitlement counts as denied.
            var denied = new HashSet<T>(entitlements.Where(entitlement => !hasEntitlement(entitlement.Key)).SelectMany(entitlement => entitlement.Value));
            // Denied items missing from items are still forced, and Distinct sets each item once.
            foreach (var item in items.Concat(denied).Distinct())
            {
                force(item, denied.Contains(item));
            }
        }
    }
}
