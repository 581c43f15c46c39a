using System;
using System.Collections.Generic;
using Android.BillingClient.Api;

namespace InAppBilling.Lib
{
	/// <summary>
	/// Interface to billing information subscription.
	/// </summary>
	public interface IBillingPaymentListener
	{
		/// <summary>
		/// Start subscription when a transaction is successful.
		/// </summary>
		/// <param name="result">IList</param>
		void OnPaymentSuccess(IList<Purchase> result);

		/// <summary>
		/// Invalidate subscription when a transaction fails.
		/// </summary>
		/// <param name="error">String</param>
		void OnPaymentError(string error);
	}
}
