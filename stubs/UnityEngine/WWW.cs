// A plain stand-in for the Unity engine: WWW as an HTTP GET through the framework's HttpClient,
// which honours the standard proxy setting.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        private Task<string> request;

        public WWW(string url)
        {
            request = new HttpClient().GetStringAsync(url);
        }

        public string text
        {
            get { Wait(); return request.IsCompletedSuccessfully ? request.Result : ""; }
        }

        // Null on success, the failure's message otherwise.
        public string error
        {
            get { Wait(); return request.IsCompletedSuccessfully ? null : request.Exception.GetBaseException().Message; }
        }

        public static string EscapeURL(string s)
        {
            return Uri.EscapeDataString(s);
        }

        internal void Wait()
        {
            ((IAsyncResult)request).AsyncWaitHandle.WaitOne();
        }
    }
}
