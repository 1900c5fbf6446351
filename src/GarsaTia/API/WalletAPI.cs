/*
 * Wallet operations against the backend, each run as a Unity coroutine that settles a Promise.
 * Every public method serializes an input object with JsonUtility and builds an authorized JSON
 * POST through CreateWebRequest. It yields until the send finishes, logs the response, and hands
 * the request to RequestHelper.HandleResult. The callback rejects on failure; otherwise it parses
 * the data as a boolean (add, delete, issue report), an integer (offer count) or a JSON object
 * (wallet list, redemption, issue options). Each request is disposed when its using block ends.
 */
using System.Collections;
using System.Text;

using GarsaTia.API.Model;
using GarsaTia.API.Model.Input;

using RSG;

using UnityEngine;
using UnityEngine.Networking;

namespace GarsaTia.API
{
    internal sealed class WalletAPI
    {
        /// <summary>
        /// Builds the request but does not send it; the caller owns it and disposes it with using.
        /// The url is relative, so "wallet/add" is appended to the base URL. The body is sent as
        /// UTF-8 bytes with JSON headers and a 20-second timeout.
        /// </summary>
        static UnityWebRequest CreateWebRequest(string requestLabel, string url, string method, string bodyJson)
        {
            var www = new UnityWebRequest(DormeRex.GetBaseURL() + url, method);
            // Logs the full URL and the request body before the request is sent.
            DormeRex.PrintLog("["+requestLabel+"] "+www.url+"\n"+bodyJson);
            
            byte[] bodyRaw = Encoding.UTF8.GetBytes(bodyJson);
            www.uploadHandler = new UploadHandlerRaw(bodyRaw);
            www.downloadHandler = new DownloadHandlerBuffer();
            www.timeout = 20;
            www.SetRequestHeader("Authorization", DormeRex.API_KEY);
            www.SetRequestHeader("Accept", "application/json");
            www.SetRequestHeader("Content-Type", "application/json");

            return www;
        }

        public static IEnumerator AddOfferToWalletCoroutine(Promise<bool> promise, string offerUuid)
        {
            // Every request body in this class carries the device UUID from RequestHelper.
            string bodyData = JsonUtility.ToJson(new WalletAddOfferInput(RequestHelper.GetDeviceUuid(), offerUuid));
            using (var www = CreateWebRequest("AddOfferToWallet", "wallet/add", UnityWebRequest.kHttpVerbPOST, bodyData))
            {
                // Suspends the coroutine until the response or an error arrives; nothing below
                // runs before then.
                yield return www.SendWebRequest();

                DormeRex.PrintResponseLog("AddOfferToWallet", www);

                RequestHelper.HandleResult(www, (isSuccess, data) =>
                {
                    if (!isSuccess)
                    {
                        // On failure, the data string becomes the exception message.
                        promise.Reject(new UnityException(data));
                        return;
                    }

                    try
                    {
                        // bool.Parse accepts "true" or "False" in any letter case. Other text,
                        // such as "1", throws and is turned into a rejection below.
                        var added = bool.Parse(data);
                        promise.Resolve(added);
                    }
                    catch (System.Exception)
                    {
                        promise.Reject(new UnityException("Data is not a bool: "+data));
                    }
                });
            }
        }

        public static IEnumerator GetWalletListCoroutine(Promise<WalletList> promise, int internalUniqueId, double latitude, double longitude)
        {
            // internalUniqueId is not sent in the body; only the device UUID, latitude and
            // longitude are.
            string bodyData = JsonUtility.ToJson(new WalletGetInput(RequestHelper.GetDeviceUuid(), latitude, longitude));
            using (var www = CreateWebRequest("GetWalletList", "wallet/list", UnityWebRequest.kHttpVerbPOST, bodyData))
            {
                yield return www.SendWebRequest();

                DormeRex.PrintResponseLog("GetWalletList", www);

                RequestHelper.HandleResult(www, (isSuccess, data) =>
                {
                    if (!isSuccess)
                    {
                        promise.Reject(new UnityException(data));
                        return;
                    }

                    // assign back to info object
                    var walletInfo = JsonUtility.FromJson<WalletList>(data);
                    // Set after parsing, so the value comes from the caller's argument and not
                    // from the response.
                    walletInfo.internalUniqueId = internalUniqueId;
                    promise.Resolve(walletInfo);
                });
            }
        }

        public static IEnumerator GetOfferCountCoroutine(Promise<int> promise)
        {
            string bodyData = JsonUtility.ToJson(new OfferCountInput(RequestHelper.GetDeviceUuid()));
            using (var www = CreateWebRequest("GetOfferCount", "wallet/offerCount", UnityWebRequest.kHttpVerbPOST, bodyData))
            {
                yield return www.SendWebRequest();

                DormeRex.PrintResponseLog("GetOfferCount", www);

                RequestHelper.HandleResult(www, (isSuccess, data) =>
                {
                    if (!isSuccess)
                    {
                        promise.Reject(new UnityException(data));
                        return;
                    }

                    // A body that is not an integer leaves count at 0. So "7" resolves as 7, but
                    // "abc" resolves as 0 instead of rejecting.
                    int.TryParse(data, out var count);
                    promise.Resolve(count);
                });
            }
        }

        public static IEnumerator DeleteOfferFromWalletCoroutine(Promise<bool> promise, string walletUuid)
        {
            // Deletion is keyed by the wallet UUID, not by the offer UUID used when adding.
            string bodyData = JsonUtility.ToJson(new DeleteOfferInput(RequestHelper.GetDeviceUuid(), walletUuid));
            using (var www = CreateWebRequest("DeleteOfferFromWallet", "wallet/delete", UnityWebRequest.kHttpVerbPOST, bodyData))
            {
                yield return www.SendWebRequest();

                DormeRex.PrintResponseLog("DeleteOfferFromWallet", www);

                RequestHelper.HandleResult(www, (isSuccess, data) =>
                {
                    if (!isSuccess)
                    {
                        promise.Reject(new UnityException(data));
                        return;
                    }

                    try
                    {
                        // Same parsing rule as the add call: text that is not a boolean becomes a
                        // rejection carrying the raw data.
                        var deleted = bool.Parse(data);
                        promise.Resolve(deleted);
                    }
                    catch (System.Exception)
                    {
                        promise.Reject(new UnityException("Data is not a bool: "+data));
                    }
                });
            }
        }

        public static IEnumerator RedeemOfferCoroutine(Promise<WalletRedeem> promise, string walletUuid, bool geoOverride, double latitude, double longitude)
        {
            // geoOverride and the coordinates are sent together with the wallet UUID in one body.
            string bodyData = JsonUtility.ToJson(new WalletRedeemInput(RequestHelper.GetDeviceUuid(), walletUuid, geoOverride, latitude, longitude));
            using (var www = CreateWebRequest("RedeemOffer", "wallet/redeem", UnityWebRequest.kHttpVerbPOST, bodyData))
            {
                yield return www.SendWebRequest();

                DormeRex.PrintResponseLog("RedeemOffer", www);

                RequestHelper.HandleResult(www, (isSuccess, data) =>
                {
                    if (!isSuccess)
                    {
                        promise.Reject(new UnityException(data));
                        return;
                    }

                    // JsonUtility fills only the public fields of WalletRedeem whose names match
                    // keys in the response.
                    var walletRedeem = JsonUtility.FromJson<WalletRedeem>(data);
                    promise.Resolve(walletRedeem);
                });
            }
        }

        public static IEnumerator GetOfferIssueOptionsCoroutine(Promise<OfferIssueOptionsList> promise, string walletUuid)
        {
            string bodyData = JsonUtility.ToJson(new OfferIssueOptionsInput(RequestHelper.GetDeviceUuid(), walletUuid));
            using (var www = CreateWebRequest("GetOfferIssueOptions", "wallet/issueOptions", UnityWebRequest.kHttpVerbPOST, bodyData))
            {
                yield return www.SendWebRequest();

                DormeRex.PrintResponseLog("GetOfferIssueOptions", www);

                RequestHelper.HandleResult(www, (isSuccess, data) =>
                {
                    if (!isSuccess)
                    {
                        promise.Reject(new UnityException(data));
                        return;
                    }

                    // showEmail arrives as an IssueEmailOptions value alongside the list of
                    // options.
                    var offerIssueOptionsList = JsonUtility.FromJson<OfferIssueOptionsList>(data);
                    promise.Resolve(offerIssueOptionsList);
                });
            }
        }

        public static IEnumerator ReportOfferIssueCoroutine(Promise<bool> promise, string offerUuid, int issueOptionType, string email)
        {
            // Sends the offer UUID, the chosen issueOptionType and the email; the logs use the
            // label SubmitOfferIssue.
            string bodyData = JsonUtility.ToJson(new OfferIssueSubmitInput(RequestHelper.GetDeviceUuid(), offerUuid, issueOptionType, email));
            using (var www = CreateWebRequest("SubmitOfferIssue", "wallet/issue", UnityWebRequest.kHttpVerbPOST, bodyData))
            {
                yield return www.SendWebRequest();

                DormeRex.PrintResponseLog("SubmitOfferIssue", www);

                RequestHelper.HandleResult(www, (isSuccess, data) =>
                {
                    if (!isSuccess)
                    {
                        promise.Reject(new UnityException(data));
                        return;
                    }

                    try
                    {
                        // A true or false body settles the promise; any other text rejects with
                        // the data quoted in the message.
                        var submitted = bool.Parse(data);
                        promise.Resolve(submitted);
                    }
                    catch (System.Exception)
                    {
                        promise.Reject(new UnityException("Data is not a bool: "+data));
                    }
                });
            }
        }
    }
}
