// Stand-in for the game engine's web requests (UnityEngine.Networking), not the engine itself:
// real HTTP, done when SendWebRequest returns, so a coroutine waiting on it resumes at the next frame.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        static readonly HttpClient _http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        string _url;
        HttpContent _body;
        public DownloadHandler downloadHandler;
        public bool isNetworkError, isHttpError;
        public string error;

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            return new UnityWebRequest { _url = uri, _body = new FormUrlEncodedContent(formData.fields), downloadHandler = new DownloadHandler() };
        }

        internal static UnityWebRequest get(string uri, DownloadHandler handler)
        {
            return new UnityWebRequest { _url = uri, downloadHandler = handler };
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            try {
                if (Application.internetReachability == NetworkReachability.NotReachable) throw new HttpRequestException("No internet connection");
                var request = new HttpRequestMessage(_body == null ? HttpMethod.Get : HttpMethod.Post, _url) { Content = _body };
                using var response = _http.Send(request);
                var data = new MemoryStream();
                response.Content.ReadAsStream().CopyTo(data);
                downloadHandler.receive(data.ToArray());
                if ((int)response.StatusCode >= 400) {
                    isHttpError = true;
                    error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            } catch (Exception e) when (e is HttpRequestException || e is InvalidOperationException || e is TaskCanceledException || e is UriFormatException) {
                isNetworkError = true;
                error = e.Message;
            }
            return new UnityWebRequestAsyncOperation { isDone = true };
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class DownloadHandler
    {
        public byte[] data { get; private set; } = new byte[0];
        public string text { get { return Encoding.UTF8.GetString(data); } }
        internal virtual void receive(byte[] bytes) { data = bytes; }
    }

    public class DownloadHandlerTexture : DownloadHandler
    {
        readonly string _url;
        public Texture2D texture { get; private set; }
        public DownloadHandlerTexture(string url) { _url = url; }

        internal override void receive(byte[] bytes)
        {
            base.receive(bytes);
            // A PNG keeps its width and height at bytes 16 to 23, big-endian.
            bool png = bytes.Length > 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
            texture = new Texture2D(png ? be(bytes, 16) : 0, png ? be(bytes, 20) : 0) { name = _url };
        }

        static int be(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) { return UnityWebRequest.get(uri, new DownloadHandlerTexture(uri)); }
    }
}
