using Newtonsoft.Json;

namespace PlayTubeClient.Classes.Payment
{
    /// <summary>A CashFree order: what the payment form needs, and the link the site made of it.</summary>
    public class CashFreeObject
    {
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public int Status { get; set; }

        [JsonProperty("app_id", NullValueHandling = NullValueHandling.Ignore)]
        public string AppId { get; set; }

        [JsonProperty("order_id", NullValueHandling = NullValueHandling.Ignore)]
        public string OrderId { get; set; }

        [JsonProperty("order_amount", NullValueHandling = NullValueHandling.Ignore)]
        public string OrderAmount { get; set; }

        [JsonProperty("customer_name", NullValueHandling = NullValueHandling.Ignore)]
        public string CustomerName { get; set; }

        [JsonProperty("customer_email", NullValueHandling = NullValueHandling.Ignore)]
        public string CustomerEmail { get; set; }

        [JsonProperty("customer_phone", NullValueHandling = NullValueHandling.Ignore)]
        public string CustomerPhone { get; set; }

        [JsonProperty("return_url", NullValueHandling = NullValueHandling.Ignore)]
        public string ReturnUrl { get; set; }

        [JsonProperty("notify_url", NullValueHandling = NullValueHandling.Ignore)]
        public string NotifyUrl { get; set; }

        [JsonProperty("signature", NullValueHandling = NullValueHandling.Ignore)]
        public string Signature { get; set; }

        [JsonProperty("json_form", NullValueHandling = NullValueHandling.Ignore)]
        public string JsonForm { get; set; }
    }

    public class CashFreePaymentLinkObject
    {
        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        [JsonProperty("paymentLink", NullValueHandling = NullValueHandling.Ignore)]
        public string PaymentLink { get; set; }

        [JsonProperty("reason", NullValueHandling = NullValueHandling.Ignore)]
        public string Reason { get; set; }
    }
}
