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
            if (www.isNetworkError)
            {
                callback(false, www.error);
            }
            else if (www.isHttpError)
            {
                var resultError = JsonUtility.FromJson<ResultError>(www.downloadHandler.text);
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
