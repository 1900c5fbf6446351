/*
 * Asks the backend whether the current country is supported and settles a Promise<bool> with the
 * answer. The coroutine sends an authorized GET to the base URL plus country/supported and waits
 * for it to finish. It then logs the response and lets RequestHelper.HandleResult report success
 * or failure. On failure the promise is rejected; on success the body is parsed as a bare boolean.
 */
using System.Collections;

using RSG;

using UnityEngine;
using UnityEngine.Networking;

namespace GarsaTia.API
{
    internal sealed class SupportedCountryAPI
    {
        public static IEnumerator IsCountrySupportedCoroutine(Promise<bool> promise)
        {
            var url = string.Concat(DormeRex.GetBaseURL(), "country/supported");
            using (var www = new UnityWebRequest(url, UnityWebRequest.kHttpVerbGET))
            {
                DormeRex.PrintLog(string.Concat("[IsCountrySupported] ", www.url));
                // Buffers the response body so that it can be read back as text.
                www.downloadHandler = new DownloadHandlerBuffer();
                // The timeout is in seconds, so a stalled request gives up after 20.
                www.timeout = 20;
                www.SetRequestHeader("Authorization", DormeRex.API_KEY);
                yield return www.SendWebRequest();

                DormeRex.PrintResponseLog("IsCountrySupported", www);

                RequestHelper.HandleResult(www, (isSuccess, data) =>
                {
                    if (!isSuccess)
                    {
                        promise.Reject(new UnityException(data));
                        return;
                    }

                    // "isCountrySupported", has no wrapping object
                    var isSupported = System.Convert.ToBoolean(www.downloadHandler.text);
                    promise.Resolve(isSupported);
                });
            }
        }
    }
}
