// Stand-in for Unity's UnityEngine.Networking: sends the request with HttpClient, completing at once.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";

        private readonly string method;
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>();

        public string url { get; private set; }
        public int timeout { get; set; }
        public UploadHandlerRaw uploadHandler { get; set; }
        public DownloadHandlerBuffer downloadHandler { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public void SetRequestHeader(string name, string value)
        {
            headers[name] = value;
        }

        /// <summary>
        /// Returns null where Unity returns a UnityWebRequestAsyncOperation, so a coroutine
        /// yielding it gets no operation to wait on.
        /// </summary>
        public object SendWebRequest()
        {
            using (var client = new HttpClient())
            using (var request = new HttpRequestMessage(new HttpMethod(method), url))
            {
                // A timeout of 0 keeps HttpClient's 100-second default, while Unity's 0 means no
                // timeout.
                if (timeout > 0)
                {
                    client.Timeout = TimeSpan.FromSeconds(timeout);
                }
                if (uploadHandler != null)
                {
                    request.Content = new ByteArrayContent(uploadHandler.data);
                }
                foreach (var header in headers)
                {
                    if (header.Key == "Content-Type")
                    {
                        request.Content?.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                    else
                    {
                        request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }
                try
                {
                    using (var response = client.SendAsync(request).GetAwaiter().GetResult())
                    {
                        responseCode = (long)response.StatusCode;
                        isHttpError = responseCode >= 400;
                        if (isHttpError)
                        {
                            error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
                        }
                        if (downloadHandler != null)
                        {
                            downloadHandler.text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        }
                    }
                }
                catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException)
                {
                    isNetworkError = true;
                    error = e.Message;
                }
            }
            return null;
        }

        /// <summary>
        /// Does nothing, whereas Unity's Dispose releases the request's native resources and its
        /// handlers.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class UploadHandlerRaw
    {
        internal readonly byte[] data;

        public UploadHandlerRaw(byte[] data)
        {
            this.data = data;
        }
    }

    public class DownloadHandlerBuffer
    {
        public string text { get; internal set; }
    }
}
