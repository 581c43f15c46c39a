/*
 * Sends payment requests for several gateways to the server and turns each reply into a code and a
 * payload. Each method builds a form body, posts it through the shared client from
 * HttpClientProvider, reads the reply as text, and parses it as MessageObject, falling back to
 * ErrorObject. Except for CashFreeGetStatusAsync, each body starts with the user id and access
 * token read from static session state when the call starts. Thirteen of the sixteen methods post
 * to QueryUrlString.Payment, so the server tells them apart only by their type, request or id
 * values. Failures are logged through SessionHelper and returned as data rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeTv.Helpers.Utils;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        /// <summary>
        /// Every method here returns a pair: 200 with the parsed MessageObject when the reply's
        /// Status is "success", 400 with the reply parsed as ErrorObject otherwise, and 404 with
        /// the exception message when anything throws. These codes are chosen by the client; the
        /// HTTP status of the response is never read.
        /// </summary>
        public static partial class Payment
        {
            /// <summary>
            /// this api required to Initialize Cash Free
            /// </summary>
            public static async Task<(int respondCode, object respond)> InitializeCashFreeAsync(string type, string currency, string cashfreeSecretKey, string cashfreeMode, Dictionary<string, string> dict)
            {
                // Reading the static session values, building the form and the network round trip
                // all sit inside this try. A failure at any of those steps comes back as a 404
                // tuple instead of a faulted task, so callers only need to branch on the returned
                // code.
                try
                {
                    // The fixed fields carry the app id, user id and access token that every call
                    // in this class sends first. The gateway-specific fields follow them.
                    var keyValues = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("app_id", Methods.AppDataInfo.AppId),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("type", type),
                        new KeyValuePair<string, string>("currency", currency),
                        new KeyValuePair<string, string>("SecretKey", cashfreeSecretKey),
                        new KeyValuePair<string, string>("CashfreeMode", cashfreeMode),
                    };

                    // The extra pairs are appended after the fixed fields. FormUrlEncodedContent
                    // keeps duplicates, so a dict key such as "type" is sent twice rather than
                    // replacing the fixed one. A null dict throws inside Select and ends as a 404.
                    keyValues.AddRange(dict.Select(a => new KeyValuePair<string, string>(a.Key, a.Value)));
                    // FormUrlEncodedContent applies form encoding to each key and value. A value
                    // such as "a b&c" goes out as a+b%26c, so it cannot break the field
                    // boundaries, and fields appear in the body in list order.
                    var formContent = new FormUrlEncodedContent(keyValues);
                    // This uses the shared client and ConfigureAwait(false), so the continuation
                    // may run off the UI thread. Callers must switch back before touching views.
                    var response = await HttpClientProvider.GetSharedClient().PostAsync(QueryUrlString.Payment, formContent).ConfigureAwait(false);
                    // The body is read whatever the HTTP status. An error page or an empty reply
                    // therefore still reaches the parser below rather than being rejected here.
                    var respond = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // A body that is not JSON, such as an HTML error page, makes DeserializeObject
                    // throw, so it ends in the 404 branch rather than 400. The Status check below
                    // is an exact, case-sensitive string comparison, so "Success" or "success "
                    // counts as a failure.
                    var respondObject = JsonConvert.DeserializeObject<MessageObject>(respond);
                    // The null-conditional is needed because JsonConvert returns null for an empty
                    // or whitespace body. In that case the call falls through to the 400 branch
                    // instead of throwing.
                    if (respondObject?.Status == "success")
                        return (200, respondObject);

                    // The same body is parsed a second time as ErrorObject, so a reply whose
                    // Status is anything other than "success" lands here. If the body does not fit
                    // that shape, the value may be null, and callers must expect a 400 with a null
                    // payload.
                    var data = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    // Callers receive the payload typed as object and must cast it: MessageObject
                    // with 200, ErrorObject or null with 400, and string with 404.
                    return (400, data);
                }
                catch (Exception e)
                {
                    // An HttpClient timeout surfaces as TaskCanceledException, which this catch
                    // also takes. A slow server therefore shows up as a 404 whose payload is the
                    // cancellation message, logged under this method's name.
                    SessionHelper.LogException(e, "InitializeCashFreeAsync", "RequestsAsync.cs", 3223);
                    // Concatenating with "" guarantees a string payload even when Message is null,
                    // so a 404 always carries a string rather than an object.
                    return (404, "" + e.Message);
                }
            }

            /// <summary>
            /// this api given a status of your  Cash Free payment
            /// </summary>
            public static async Task<(int respondCode, object respond)> CashFreeAsync(string request, Dictionary<string, string> dict)
            {
                // The guards below run in order, and the first one that fails decides the message.
                // An unlicensed state reports the license error even when the token is also empty,
                // and neither guard sends anything over the network.
                try
                {
                    // The billing state is checked before any network work. When it is not
                    // licensed, the exception is caught below and the caller gets 404 with
                    // "License is not valid".
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception("License is not valid");

                    // An empty access token read from the session aborts the call the same way,
                    // returning 404 with "Access token is empty".
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception("Access token is empty");

                    // Here app_id comes from GetUserKey on SessionInfo.Js, not from
                    // Methods.AppDataInfo.AppId as in the other methods. The token checked above
                    // is read through SessionInfo.Js, but the token posted is Current.AccessToken,
                    // so passing that check says nothing about the posted value.
                    var keyValues = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("app_id", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("request", request),
                    };

                    // Caller pairs follow the four fixed fields. A dict holding app_id, user_id or
                    // access_token adds a second field of that name after the fixed one. A null
                    // dict throws here, after both guards have passed, and ends as a 404.
                    keyValues.AddRange(dict.Select(a => new KeyValuePair<string, string>(a.Key, a.Value)));
                    var formContent = new FormUrlEncodedContent(keyValues);
                    // The POST is handed to RetryAsync with a count of 4.
                    // This is the only call in this class that goes through RetryAsync and that
                    // posts to an ApiEndpoints address instead of QueryUrlString.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.CashFreeRequestUrl, formContent), 4);
                    // This await and the POST above have no ConfigureAwait(false), unlike the rest
                    // of the class. The method resumes on the caller's synchronization context
                    // when one exists, and the second license check below runs there too.
                    var respond = await response.Content.ReadAsStringAsync();
                    // Parsing and the 400 fallback work the same as in the other methods. Only the
                    // success branch adds the recheck below.
                    var respondObject = JsonConvert.DeserializeObject<MessageObject>(respond);
                    if (respondObject?.Status == "success")
                    {
                        // The license is read again after the reply arrives. A "success" reply is
                        // reported as 404 rather than 200 if the state is not licensed at this
                        // point.
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception("License is not valid");

                        return (200, respondObject);
                    }

                    var data = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    // Here the 400 branch does not consult the license state, so an unlicensed
                    // session that gets a failing reply sees the server's ErrorObject rather than
                    // the license message.
                    return (400, data);
                }
                catch (Exception e)
                {
                    // License and token failures are logged here as exceptions too, so they appear
                    // in the log beside network errors under the CashFreeAsync tag.
                    SessionHelper.LogException(e, "CashFreeAsync", "RequestsAsync.cs", 318);
                    return (404, "" + e.Message);
                }
            }

            /// <summary>
            /// this API gets the status of a Cash Free order
            /// </summary>
            public static async Task<(int respondCode, object respond)> CashFreeGetStatusAsync(string appId, string secretKey, string orderId, string cashfreeMode)
            {
                // No session value is read, so this call does not depend on
                // InitializePlayTube.UserId, Current.AccessToken or Methods.AppDataInfo being set.
                // The caller supplies every field.
                try
                {
                    // This call sends none of the user credentials; it carries only the values
                    // passed in.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("app_id", appId),
                        new KeyValuePair<string, string>("secret_key", secretKey),
                        new KeyValuePair<string, string>("order_id", orderId),
                        new KeyValuePair<string, string>("mode", cashfreeMode),
                    });
                    // The secret key and app id travel in the form body to
                    // QueryUrlString.GetOrderStatus, not in headers or the URL.
                    var response = await HttpClientProvider.GetSharedClient().PostAsync(QueryUrlString.GetOrderStatus, formContent).ConfigureAwait(false);
                    var respond = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // Unlike the other calls, the raw body is returned unparsed with 200 whenever
                    // the request completes. Any gateway-side failure is inside the string, so
                    // callers must parse and judge it themselves.
                    return (200, respond);
                }
                catch (Exception e)
                {
                    // Only transport, timeout or content-reading errors reach here. A gateway
                    // refusal arrives inside the 200 payload instead, since the body is never
                    // parsed in this method.
                    SessionHelper.LogException(e, "CashFreeGetStatusAsync", "RequestsAsync.cs", 3885);
                    return (404, "" + e.Message);
                }
            }

            /// <summary>
            /// this api required to Initialize PaySera payment
            /// </summary>
            public static async Task<(int respondCode, object respond)> InitializePaySeraAsync(string type, Dictionary<string, string> dict)
            {
                try
                {
                    // Only one gateway field, type, is fixed. Anything else the gateway needs must
                    // come in dict, which is appended below exactly as in InitializeCashFreeAsync.
                    var keyValues = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("app_id", Methods.AppDataInfo.AppId),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("type", type),
                    };

                    // As in InitializeCashFreeAsync, dict pairs follow the fixed ones, duplicates
                    // are kept, and a null dict yields a 404.
                    keyValues.AddRange(dict.Select(a => new KeyValuePair<string, string>(a.Key, a.Value)));
                    var formContent = new FormUrlEncodedContent(keyValues);
                    var response = await HttpClientProvider.GetSharedClient().PostAsync(QueryUrlString.Payment, formContent).ConfigureAwait(false);
                    var respond = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var respondObject = JsonConvert.DeserializeObject<MessageObject>(respond);
                    if (respondObject?.Status == "success")
                        return (200, respondObject);

                    var data = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, data);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "InitializePaySeraAsync", "RequestsAsync.cs", 3570);
                    return (404, "" + e.Message);
                }
            }

            /// <summary> 
            /// this api given a new status your invoice PaySera
            /// </summary>
            public static async Task<(int respondCode, object respond)> PaySeraAsync(string type, Dictionary<string, string> dict)
            {
                try
                {
                    // The parameter named type is posted under the key PaySeraOrderId, and this
                    // body has no field called type. Callers pass the order reference in that
                    // argument.
                    var keyValues = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("app_id", Methods.AppDataInfo.AppId),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("PaySeraOrderId", type),
                    };

                    // Caller pairs are appended after the fixed ones, and duplicate keys are
                    // posted as separate fields.
                    keyValues.AddRange(dict.Select(a => new KeyValuePair<string, string>(a.Key, a.Value)));
                    // The reply is judged only by its Status field. Nothing here checks that it
                    // refers to the order id that was sent.
                    var formContent = new FormUrlEncodedContent(keyValues);
                    var response = await HttpClientProvider.GetSharedClient().PostAsync(QueryUrlString.Payment, formContent).ConfigureAwait(false);
                    var respond = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var respondObject = JsonConvert.DeserializeObject<MessageObject>(respond);
                    if (respondObject?.Status == "success")
                        return (200, respondObject);

                    var data = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, data);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "PaySeraAsync", "RequestsAsync.cs", 4044);
                    return (404, "" + e.Message);
                }
            }

            /// <summary>
            /// this API required to upload a picture of a receipt of payment
            /// </summary>
            public static async Task<(int respondCode, object respond)> UploadBankRecipeAsync(string price, string type, string pathImage, string id)
            {
                // The image goes as raw bytes in a multipart body rather than as Base64 text.
                // Decoding shrinks it to three quarters of the text length, so 4000 Base64
                // characters become 3000 bytes on the wire.
                try
                {
                    // pathImage must hold Base64 text, not a file path. Invalid Base64 throws
                    // FormatException, which becomes a 404.
                    var byteArray = Convert.FromBase64String(pathImage);
                    // The image part's file name is type followed directly by id, with no
                    // separator. For example, type "bank" and id "12" give "bank12".
                    var arrayContent = new ByteArrayContent(byteArray);
                    // StringContent throws on a null value. A null price, type or id, or an unset
                    // user id or access token, therefore ends the call with a 404 before anything
                    // is sent. The text parts carry only a field name, while the image part also
                    // carries the file name.
                    var formContent = new MultipartFormDataContent
                    {
                        {new StringContent(Methods.AppDataInfo.AppId), "app_id"},
                        {new StringContent(InitializePlayTube.UserId), "user_id"},
                        {new StringContent(Current.AccessToken), "access_token"},
                        {new StringContent(price), "price"},
                        {new StringContent(type), "type"},
                        {new StringContent(id), "id"},
                        {arrayContent, "image", type + id}
                    };

                    // This is the only method that posts to QueryUrlString.UploadBankRecipe. Its
                    // reply is judged by the same Status rule as the others.
                    var response = await HttpClientProvider.GetSharedClient().PostAsync(QueryUrlString.UploadBankRecipe, formContent).ConfigureAwait(false);
                    var respond = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var respondObject = JsonConvert.DeserializeObject<MessageObject>(respond);
                    if (respondObject?.Status == "success")
                        return (200, respondObject);

                    var data = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, data);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "UploadBankRecipeAsync", "RequestsAsync.cs", 4161);
                    return (404, "" + e.Message);
                }
            }

            /// <summary>
            /// this api required to payment by Stripe
            /// </summary>
            public static async Task<(int respondCode, object respond)> StripeAsync(string token, string type, string id, string amount = "")
            {
                try
                {
                    // When amount is left at its default, it is still posted as an empty field,
                    // "amount=", rather than omitted. The token is forwarded exactly as given.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("app_id", Methods.AppDataInfo.AppId),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("token", token),
                        new KeyValuePair<string, string>("type", type),
                        new KeyValuePair<string, string>("id", id),
                        new KeyValuePair<string, string>("amount", amount),
                    });

                    // Stripe shares the QueryUrlString.Payment endpoint with the other gateways.
                    // Only the type, id and token values set this request apart.
                    var response = await HttpClientProvider.GetSharedClient().PostAsync(QueryUrlString.Payment, formContent).ConfigureAwait(false);
                    var respond = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var respondObject = JsonConvert.DeserializeObject<MessageObject>(respond);
                    if (respondObject?.Status == "success")
                        return (200, respondObject);

                    var data = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, data);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "StripeAsync", "RequestsAsync.cs", 3360);
                    return (404, "" + e.Message);
                }
            }

            /// <summary>
            /// this API required to payment by razorPay
            /// </summary>
            public static async Task<(int respondCode, object respond)> PurchaseAsync(string type, string id = "")
            {
                try
                {
                    // With the default id, the body ends with "id=". It then carries no
                    // gateway-specific data beyond type.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("app_id", Methods.AppDataInfo.AppId),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("type", type),
                        new KeyValuePair<string, string>("id", id)
                    });

                    var response = await HttpClientProvider.GetSharedClient().PostAsync(QueryUrlString.Payment, formContent).ConfigureAwait(false);
                    var respond = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var respondObject = JsonConvert.DeserializeObject<MessageObject>(respond);
                    if (respondObject?.Status == "success")
                        return (200, respondObject);

                    var data = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, data);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "PurchaseAsync", "RequestsAsync.cs", 3441);
                    return (404, "" + e.Message);
                }
            }

            /// <summary>
            /// this api required to payment by TopWalletAuthorizeNetAsync
            /// </summary>
            public static async Task<(int respondCode, object respond)> TopWalletAuthorizeNetAsync(string cardNumber, string cardMonth, string cardYear, string cardCvc, string amount)
            {
                try
                {
                    // Here type and id are fixed literals, and the caller supplies only the card
                    // fields and the amount. Card values are posted as given, with no local check
                    // of format or length.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("app_id", Methods.AppDataInfo.AppId),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("type", "2checkout"),
                        new KeyValuePair<string, string>("id", "wallet"),

                        new KeyValuePair<string, string>("AuthorizeNetCardNumber", cardNumber),
                        new KeyValuePair<string, string>("AuthorizeNetCardMonth", cardMonth),
                        new KeyValuePair<string, string>("AuthorizeNetCardYear", cardYear),
                        new KeyValuePair<string, string>("AuthorizeNetCardCVC", cardCvc),
                        new KeyValuePair<string, string>("amount", amount),
                    });

                    var response = await HttpClientProvider.GetSharedClient().PostAsync(QueryUrlString.Payment, formContent).ConfigureAwait(false);
                    var respond = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var respondObject = JsonConvert.DeserializeObject<MessageObject>(respond);
                    if (respondObject?.Status == "success")
                        return (200, respondObject);

                    var data = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, data);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "TopWalletAuthorizeNetAsync", "RequestsAsync.cs", 3620);
                    return (404, "" + e.Message);
                }
            }

            /// <summary>
            /// this api required to payment by TopWalletPaypalAsync
            /// </summary>
            public static async Task<(int respondCode, object respond)> TopWalletPaypalAsync(string amount)
            {
                try
                {
                    // This PayPal wallet top-up differs from the card top-up above only in its
                    // type literal and in sending no card fields.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("app_id", Methods.AppDataInfo.AppId),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("type", "paypal"),
                        new KeyValuePair<string, string>("id", "wallet"),
                        new KeyValuePair<string, string>("amount", amount),
                    });

                    var response = await HttpClientProvider.GetSharedClient().PostAsync(QueryUrlString.Payment, formContent).ConfigureAwait(false);
                    var respond = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var respondObject = JsonConvert.DeserializeObject<MessageObject>(respond);
                    if (respondObject?.Status == "success")
                        return (200, respondObject);

                    var data = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, data);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "TopWalletPaypalAsync", "RequestsAsync.cs", 3703);
                    return (404, "" + e.Message);
                }
            }

            /// <summary>
            /// this API required to Initialize SecurionPay
            /// </summary>
            public static async Task<(int respondCode, object respond)> InitializeSecurionPayRequestAsync(string request, string price)
            {
                try
                {
                    // InitializeSecurionPayRequestAsync, InitializeYooMoneyAsync and
                    // InitializeIyzipayAsync build bodies with the same field names, request and
                    // price. Nothing in the body other than the request value sets them apart.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("app_id", Methods.AppDataInfo.AppId),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("request", request),
                        new KeyValuePair<string, string>("price", price),
                    });

                    var response = await HttpClientProvider.GetSharedClient().PostAsync(QueryUrlString.Payment, formContent).ConfigureAwait(false);
                    var respond = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var respondObject = JsonConvert.DeserializeObject<MessageObject>(respond);
                    if (respondObject?.Status == "success")
                        return (200, respondObject);

                    var data = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, data);
                }
                catch (Exception e)
                {
                    // The exception is logged under the tag InitializeSecurionPayAsync, not this
                    // method's full name. Searches of the log must use that tag.
                    SessionHelper.LogException(e, "InitializeSecurionPayAsync", "RequestsAsync.cs", 3477);
                    return (404, "" + e.Message);
                }
            }

            /// <summary>
            /// this API required to payment by SecurionPay
            /// </summary>
            public static async Task<(int respondCode, object respond)> SecurionPayAsync(string request, string charge)
            {
                try
                {
                    // Apart from the shared session fields, the body holds only request and
                    // charge, and charge is forwarded as given.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("app_id", Methods.AppDataInfo.AppId),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("request", request),
                        new KeyValuePair<string, string>("charge", charge),
                    });

                    var response = await HttpClientProvider.GetSharedClient().PostAsync(QueryUrlString.Payment, formContent).ConfigureAwait(false);
                    var respond = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var respondObject = JsonConvert.DeserializeObject<MessageObject>(respond);
                    if (respondObject?.Status == "success")
                        return (200, respondObject);

                    var data = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, data);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "SecurionPayAsync", "RequestsAsync.cs", 3534);
                    return (404, "" + e.Message);
                }
            }

            /// <summary>
            /// this API required to Initialize YooMoney Payment
            /// </summary>
            public static async Task<(int respondCode, object respond)> InitializeYooMoneyAsync(string request, string price)
            {
                try
                {
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("app_id", Methods.AppDataInfo.AppId),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("request", request),
                        new KeyValuePair<string, string>("price", price),
                    });

                    // Like the other initialize calls, this posts price as the caller's string.
                    // Nothing converts or formats the amount on the client.
                    var response = await HttpClientProvider.GetSharedClient().PostAsync(QueryUrlString.Payment, formContent).ConfigureAwait(false);
                    var respond = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var respondObject = JsonConvert.DeserializeObject<MessageObject>(respond);
                    if (respondObject?.Status == "success")
                        return (200, respondObject);

                    var data = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, data);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "InitializeYooMoneyAsync", "RequestsAsync.cs", 4263);
                    return (404, "" + e.Message);
                }
            }

            /// <summary>
            /// this API required to notify about your Yoo payment status
            /// </summary>
            public static async Task<(int respondCode, object respond)> YooMoneyAsync(string request, string price, string notificationType, string operationId, string currency, string datetime, string sender, string codepro,
                string label, string sha1Hash, string unaccepted)
            {
                try
                {
                    // All eleven values are posted as given, and none is checked locally. Empty
                    // strings are sent as empty fields.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("app_id", Methods.AppDataInfo.AppId),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("request", request),
                        new KeyValuePair<string, string>("price", price),

                        new KeyValuePair<string, string>("notification_type", notificationType),
                        new KeyValuePair<string, string>("operation_id", operationId),
                        new KeyValuePair<string, string>("currency", currency),
                        new KeyValuePair<string, string>("datetime", datetime),
                        new KeyValuePair<string, string>("sender", sender),
                        new KeyValuePair<string, string>("codepro", codepro),
                        new KeyValuePair<string, string>("label", label),
                        new KeyValuePair<string, string>("sha1_hash", sha1Hash),
                        new KeyValuePair<string, string>("unaccepted", unaccepted),
                    });

                    // The sha1_hash value is forwarded untouched. This client neither computes nor
                    // verifies any hash over the other fields.
                    var response = await HttpClientProvider.GetSharedClient().PostAsync(QueryUrlString.Payment, formContent).ConfigureAwait(false);
                    var respond = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var respondObject = JsonConvert.DeserializeObject<MessageObject>(respond);
                    if (respondObject?.Status == "success")
                        return (200, respondObject);

                    var data = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, data);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "YooMoneyAsync", "RequestsAsync.cs", 4355);
                    return (404, "" + e.Message);
                }
            }

            /// <summary>
            /// this API required to Initialize Iyzipay Payment
            /// </summary>
            public static async Task<(int respondCode, object respond)> InitializeIyzipayAsync(string request, string price)
            {
                try
                {
                    // The body matches InitializeYooMoneyAsync field for field. A reply for the
                    // wrong gateway is possible only if request is wrong, and this code checks
                    // nothing beyond Status.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("app_id", Methods.AppDataInfo.AppId),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("request", request),
                        new KeyValuePair<string, string>("price", price),
                    });

                    var response = await HttpClientProvider.GetSharedClient().PostAsync(QueryUrlString.Payment, formContent).ConfigureAwait(false);
                    var respond = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var respondObject = JsonConvert.DeserializeObject<MessageObject>(respond);
                    if (respondObject?.Status == "success")
                        return (200, respondObject);

                    var data = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, data);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "InitializeIyzipayAsync", "RequestsAsync.cs", 3679);
                    return (404, "" + e.Message);
                }
            }

            /// <summary>
            /// this API required to Iyz payment
            /// </summary>
            public static async Task<(int respondCode, object respond)> IyziPayAsync(string type, string token, string price)
            {
                try
                {
                    // Unlike InitializeIyzipayAsync, this body uses type instead of request and
                    // adds token. The two calls are not interchangeable even though they share an
                    // endpoint.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("app_id", Methods.AppDataInfo.AppId),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("type", type),
                        new KeyValuePair<string, string>("token", token),
                        new KeyValuePair<string, string>("price", price),
                    });

                    var response = await HttpClientProvider.GetSharedClient().PostAsync(QueryUrlString.Payment, formContent).ConfigureAwait(false);
                    var respond = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var respondObject = JsonConvert.DeserializeObject<MessageObject>(respond);
                    if (respondObject?.Status == "success")
                        return (200, respondObject);

                    var data = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, data);
                }
                catch (Exception e)
                {
                    // Logged as IyziPayAsync. As in every catch here, the exception is not
                    // rethrown, so the caller learns of it only through the 404 code and message.
                    SessionHelper.LogException(e, "IyziPayAsync", "RequestsAsync.cs", 3752);
                    return (404, "" + e.Message);
                }
            }
        }
    }
}
