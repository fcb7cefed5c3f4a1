// Stand-in for the Unity engine's networking and device info: WWW (posts its WWWForm with
// HttpClient; `yield return www` waits for the answer), WWWForm, SystemInfo.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    /// <summary>A POST of a form; data is the answer's body, error is null on a 2xx answer.</summary>
    public class WWW : CustomYieldInstruction
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly Task<string[]> answer;

        public WWW(string url, WWWForm form) { answer = Post(url, form); }

        private static async Task<string[]> Post(string url, WWWForm form)
        {
            try
            {
                HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                string body = await response.Content.ReadAsStringAsync();
                return new[] { body, response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase };
            }
            catch (Exception e)
            {
                return new[] { string.Empty, e.Message };
            }
        }

        public override bool keepWaiting { get { return !answer.IsCompleted; } }
        public bool isDone { get { return answer.IsCompleted; } }
        public string data { get { return isDone ? answer.Result[0] : string.Empty; } }
        public string error { get { return isDone ? answer.Result[1] : null; } }
    }

    public static class SystemInfo
    {
        /// <summary>The same 32 hex digits on every run on this machine.</summary>
        public static string deviceUniqueIdentifier
        {
            get { return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant(); }
        }
    }
}
