// Stand-in for the app store's billing (not a store): every purchase answers unpaid and restore finds nothing owned.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

namespace Billing
{
    public static class StoreBilling
    {
        internal static HashSet<string> paid = new HashSet<string>();

        /// <summary>True only when the product is paid for.</summary>
        public static bool Purchase(string productId) { return paid.Contains(productId); }

        public static string[] RestorePurchases() { return paid.ToArray(); }

        /// <summary>For a test's own call only: the store reports the product paid.</summary>
        internal static void MarkPaid(string productId) { paid.Add(productId); }
    }
}
