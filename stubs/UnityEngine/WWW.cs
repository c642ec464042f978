// Stand-in for the Unity engine (not Unity's code): WWW, a real HTTP GET through .NET's HttpClient,
// so HttpClient.DefaultProxy (and the standard proxy variables) apply.
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        readonly CancellationTokenSource abort = new CancellationTokenSource();
        readonly Task<string> request;

        public WWW(string url)
        {
            request = UnityWebRequest.Get(url, abort.Token);
        }

        /// <summary>
        /// Null on success, else what failed. Reading it waits for the answer, so a coroutine that
        /// yields the request resumes on the next frame with it done.
        /// </summary>
        public string error => request.Result;

        /// <summary>
        /// Aborts the request if it is still running.
        /// </summary>
        public void Dispose() => abort.Cancel();
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        internal static async Task<string> Get(string url, CancellationToken abort)
        {
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
                using (HttpResponseMessage response = await client.GetAsync(url, abort))
                    return response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
    }
}
