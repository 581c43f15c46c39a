// Stand-in for Android.BillingClient.Api (Google Play Billing): no store is reachable here, so
// nothing is ever purchased; only the type the billing listener names exists.
namespace Android.BillingClient.Api
{
    public partial class Purchase : Java.Lang.Object { }
}
