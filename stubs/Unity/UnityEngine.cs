// Stand-in for the Unity engine's UnityEngine namespace: only the members that GarsaTia.API calls.
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;

using Newtonsoft.Json;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        // The stand-in's requests complete at once, so running the coroutine to its end is all the engine does.
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            // Properties are written here too; Unity's JsonUtility writes only serializable
            // fields.
            return JsonConvert.SerializeObject(obj);
        }

        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }

    public static class SystemInfo
    {
        // Stable for the machine, as a device's identifier is.
        public static string deviceUniqueIdentifier
        {
            get
            {
                using (var md5 = MD5.Create())
                {
                    return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName))).ToString();
                }
            }
        }
    }
}
