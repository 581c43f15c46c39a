/*
 * Sends three authenticated payment requests to the server as form posts: recording a purchase
 * transaction, initializing a SecurionPay charge, and redeeming a voucher. Each method follows the
 * same path: a licence check and an access-token check, then a URL-encoded form built from the
 * session's user key, UserId and Current.AccessToken plus the call's own fields. The form is
 * posted through HttpClientProvider.RetryAsync on the shared client, and the body is read as text
 * and deserialized. Every outcome becomes a (Code, Object) tuple, so callers branch on the code
 * rather than catching exceptions.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Payment;
using static PlayTubeClient.InitializePlayTube.StringHelper;
using static PlayTubeClient.InitializePlayTube;
using InAppBilling.AppCore;
using Decoding;
using Protection;
using Network;
using Diagnostics;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Payment
        {
            /// <summary>
            /// Records a completed purchase. Code 200 carries a MessageObject, 400 an ErrorObject
            /// deserialized from the same body, and 404 a prefixed message string for any thrown
            /// exception.
            /// </summary>
            public static async Task<(int Code, object Object)> AddPaymentTransactionAsync(string product, string receipt, string payment)
            {
                try
                {
                    // Failing this check throws, so the request is never sent and the catch block
                    // turns it into a 404 result.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1667618449 ^ -1667560747), 63362)));
                    // The token is checked through GetAccessToken on SessionInfo.Js, while the
                    // form below sends Current.AccessToken; an empty value from the former stops
                    // the call here.
                    if (string.IsNullOrEmpty(GetAccessToken(SessionInfo.Js)))
                        throw  new Exception(BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(1013223620 + -993810740) ^ 19469754), 61112))); 

                    // The first three entries are the session credentials shared by all three
                    // methods; the last three are this call's arguments, sent unchanged.
                    var formContent = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(~-721625095 ^ 721552512), 57462), GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1892339184 ^ -1892411762), 59634), UserId),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-334476759 << 5 ^ -2113379952), 59077), Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-(-1226331876)) ^ 1226404434), 58276), product),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1532129939 ^ -1532188253), 60283), receipt),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1344506921 ^ -2130821132 ^ 790849785), 63616), payment)
                    };
                    var form = new FormUrlEncodedContent(formContent);

                    // The lambda builds a new PostAsync task on every call, so RetryAsync can
                    // start the post again; the same form instance is passed on each call.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.TransactionApi, form), 4);
                    var stringContent = await response.Content.ReadAsStringAsync();

                    // A null result, for example from an empty body, fails the status comparison
                    // through the null-conditional and falls through to the error path.
                    var data = JsonConvert.DeserializeObject<MessageObject>(stringContent);
                    if (data?.Status == StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-(-220717487)) ^ 220669835), 58079))
                    {
                        // The licence is checked again after the server has answered, so a licence
                        // lost during the request still yields 404 instead of 200.
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1788620725 << 6 ^ 1492463994), 63362)));
                        return (200, data);
                    }

                    // Any status other than the expected one is handled by reparsing the raw text
                    // as an ErrorObject, so the 400 result carries the server's own error fields.
                    var error = JsonConvert.DeserializeObject<ErrorObject>(stringContent);
                    return (400, error);
                }
                catch (Exception e)
                {
                    // The exception is logged with two decoded strings and a fixed number before
                    // the failure is returned.
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(883151930 ^ 883093702), 60565), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-1998577279 + 979687369) ^ -1018831792), 63156), 66);
                    // The 404 code is set by this client and is not the HTTP status; e.Message is
                    // appended to a decoded prefix, so callers receive a string rather than an
                    // error object.
                    return (404, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(655789217 ^ 655862035), 57643) + e.Message);
                }
            }

            /// <summary>
            /// Starts a SecurionPay payment for the given amount and type, returning the same code
            /// scheme as AddPaymentTransactionAsync.
            /// </summary>
            public static async Task<(int Code, object Object)> InitializeSecurionPayAsync(string amount, string type)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(883151930 ^ 883094012), 62453)));
                    if (string.IsNullOrEmpty(GetAccessToken(SessionInfo.Js)))
                        throw  new Exception(BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(~-1060527645 ^ 1060599950), 59168))); 

                    var formContent = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1286984996 ^ 1286927354), 58132), GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(971191114 ^ 2072930117 ^ 1114403577), 59260), UserId),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-1940977669 - -2024766297) ^ 83862620), 57671), Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(883151930 ^ 883094324), 63112), amount),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(~-721625095 ^ 721553180), 57913), type)
                    };
                    var form = new FormUrlEncodedContent(formContent);

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.InitializeSecurionPayApi, form), 4);
                    var stringContent = await response.Content.ReadAsStringAsync();

                    // Unlike the other two methods, success here is decided by a numeric Status
                    // field on InitializeSecurionPayObject, not by a string comparison.
                    var data = JsonConvert.DeserializeObject<InitializeSecurionPayObject>(stringContent);
                    // The Status must equal 200 inside the body; an HTTP 200 response whose JSON
                    // holds another status goes to the 400 path.
                    if (data != null && data.Status == 200)
                    {
                        // The licence is checked again after a successful response, as in
                        // AddPaymentTransactionAsync.
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1543584521 ^ 1543511759), 62453)));
                        return (200, data);
                    }

                    var error = JsonConvert.DeserializeObject<ErrorObject>(stringContent);
                    return (400, error);

                }
                catch (Exception e)
                {
                    // The fixed number passed to the logger differs from the ones used in the
                    // other two methods.
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-690689544 ^ -690630958), 59299), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-998064455 ^ -675260481 ^ 323210824), 63130), 881);
                    return (404, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-1987547964 - 362177000) ^ 1945316666), 58707) + e.Message);
                }
            }

            /// <summary>
            /// Redeems a voucher code. Which of currency or email is sent depends on channel, so
            /// callers can leave the unused argument empty.
            /// </summary>
            public static async Task<(int Code, object Object)> VoucherAsync(string code, string channel, string currency, string email)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1136233850 ^ 1136175744), 60268)));
                    if (string.IsNullOrEmpty(GetAccessToken(SessionInfo.Js)))
                        throw  new Exception(BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(828798402 ^ 828857604), 58767))); 

                    // Only five fields are fixed here; at most one more is added below according
                    // to channel.
                    var formContent = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-1817347886 - -1843152613) ^ 25728677), 58095), GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(655789217 ^ 655861131), 58483), UserId),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1403293138 ^ 1403364590), 63079), Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-380940157 ^ -380995135), 60246), code),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1246874405 ^ 1246814837), 58256), channel)
                    };
                    // list is the same List instance as formContent, so the Add calls below extend
                    // the form that gets posted.
                    var list = formContent;
                    // The channel is compared by exact string equality with decoded values. A
                    // channel that matches none of the three branches is sent with only the five
                    // base fields.
                    if (channel == StringDecoder.Decrypt(ResourceStringReader.GetResourceString(114969791 ^ 115041763), 60375))
                    {
                        // For this channel the currency argument is sent and email is ignored.
                        list.Add(new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-(1216337017)) ^ -1216282081), 60092), currency));
                    }
                    else if (channel == StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-1643453230 - -1743251738) ^ 99869824), 58585))
                    {
                        // This branch and the next both send the email argument, each under the
                        // key decoded in that branch.
                        list.Add(new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(391873752 ^ 391818608), 59474), email));
                    }
                    else if (channel == StringDecoder.Decrypt(ResourceStringReader.GetResourceString(857320272 ^ 857244370), 57400))
                    {
                        list.Add(new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-47940232 << 4 ^ -767099332), 62626), email));
                    }
                    var form = new FormUrlEncodedContent(list);

                    // This call uses the same retry wrapper and count as the other two.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.VoucherApi, form), 4);
                    var stringContent = await response.Content.ReadAsStringAsync();

                    var data = JsonConvert.DeserializeObject<MessageObject>(stringContent);
                    // No second licence check follows a match here, unlike the other two methods.
                    if (data?.Status == StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-1401625366 - 562621807) ^ -1964319069), 60751))
                    {
                        return (200, data);
                    }

                    var error = JsonConvert.DeserializeObject<ErrorObject>(stringContent);
                    return (400, error);
                }
                catch (Exception e)
                {
                    // As in the other methods, licence or token failures from the top of the try
                    // block end up here and are logged like network or parsing errors.
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-1643453230 - -1743251738) ^ 99869710), 62573), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1546783878 ^ 1546855802), 63259), 643);
                    return (404, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-30932979 ^ -30856551), 60786) + e.Message);
                }
            }
        }
    }
}
