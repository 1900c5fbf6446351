using GarsaTia.API.Model;

using System;

using UnityEngine;
using UnityEngine.Networking;

namespace GarsaTia.API
{
    internal static class RequestHelper
    {
        public static string GetDeviceUuid()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }

        public static void HandleResult(UnityWebRequest www, Action<bool, string> callback)
        {
            // Tested first, since a request that got no response has no status or body to read.
            if (www.isNetworkError)
            {
                callback(false, www.error);
            }
            else if (www.isHttpError)
            {
                ResultError resultError = null;
                try
                {
                    resultError = JsonUtility.FromJson<ResultError>(www.downloadHandler.text);
                }
                catch (Exception)
                {
                    // The body is not JSON, such as an HTML error page: www.error stands in for it.
                }
                var message = resultError == null || string.IsNullOrEmpty(resultError.__message) ? www.error : resultError.__message;
                callback(false, message);
            }
            else
            {
                callback(true, www.downloadHandler.text);
            }
        }
    }
}
