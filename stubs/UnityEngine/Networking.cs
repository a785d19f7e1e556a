// Stand-in for Unity's UnityWebRequest, WWWForm and AsyncOperation, over HttpClient, which honours
// the http_proxy and https_proxy settings; SSL_CERT_FILE, as OpenSSL reads it, names the certificates trusted in
// place of the system's. A coroutine that yields the request goes on when the request is done.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal Task task;
        public bool isDone => task.IsCompleted;
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class DownloadHandler
    {
        /// <summary>
        /// A settable field here, whereas Unity's DownloadHandler.text is a read-only property
        /// decoded from the received bytes.
        /// </summary>
        public string text;
    }

    public class UnityWebRequest : IDisposable
    {
        readonly HttpRequestMessage request;
        public DownloadHandler downloadHandler = new DownloadHandler();
        public string error;
        public bool isNetworkError;
        public bool isHttpError;

        UnityWebRequest(HttpMethod method, string uri, HttpContent content)
        {
            request = new HttpRequestMessage(method, uri) { Content = content };
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(HttpMethod.Get, uri, null);

        public static UnityWebRequest Post(string uri, WWWForm formData) =>
            new UnityWebRequest(HttpMethod.Post, uri, new FormUrlEncodedContent(formData.fields));

        public UnityWebRequestAsyncOperation SendWebRequest() => new UnityWebRequestAsyncOperation { task = Send() };

        async Task Send()
        {
            try
            {
                var handler = new SocketsHttpHandler();
                string trusted = Environment.GetEnvironmentVariable("SSL_CERT_FILE");
                if (trusted != null)
                {
                    handler.SslOptions.CertificateChainPolicy = new X509ChainPolicy { TrustMode = X509ChainTrustMode.CustomRootTrust };
                    handler.SslOptions.CertificateChainPolicy.CustomTrustStore.ImportFromPemFile(trusted);
                }
                using var client = new HttpClient(handler);
                using HttpResponseMessage response = await client.SendAsync(request);
                downloadHandler.text = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode)
                {
                    isHttpError = true;
                    error = $"HTTP/1.1 {(int)response.StatusCode} {response.ReasonPhrase}";
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
                isNetworkError = true;
                error = e.Message;
            }
        }

        public void Dispose() => request.Dispose();
    }
}
