/*
 * Posts JSON to the configured server over one shared HttpClient and blocks until the reply text
 * is read. The JSON variants parse that text as an object, while the invoice variant returns it
 * raw with a session uuid taken from the cache.
 */
using System;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using pl.com.lanvilia.merp.domain.model.auth;
using pl.com.lanvilia.merp.ui.cache;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.ui.rest
{
    public class RestService : IRestService
    {
        private static readonly HttpClient client = new HttpClient();

        public JObject PostJObject(string action, object message)
        {
            // JObject.Parse throws if the reply is not a JSON object, for example an array.
            return JObject.Parse(Post(action, JsonConvert.SerializeObject(message)));
        }

        public JObject PostDirectlyJObject(string action, JObject message)
        {
            return JObject.Parse(Post(action, message.ToString(Formatting.None)));
        }

        // faktura jako tekst XML
        public object PostSslGetInvoice(string action, long? id)
        {
            object session;
            Cache.SessionCache.TryGetValue("session", out session);
            var message = new JObject
            {
                ["session"] = new JObject { ["uuid"] = session is AuthSession ? ((AuthSession)session).uuid : null },
                ["id"] = id
            };
            return Post(action + "/invoice", message.ToString(Formatting.None));
        }

        private string Post(string action, string json)
        {
            var content = new StringContent(json, Encoding.UTF8, "application/json");
            // The action is resolved against the server URL. With a trailing slash on the base it
            // is appended, without one it replaces the last segment, and a leading slash replaces
            // the whole path.
            var response = client.PostAsync(new Uri(new Uri(Helper.Server.Url), action), content).GetAwaiter().GetResult();
            // A non-success status throws HttpRequestException, so callers never get an error
            // body.
            response.EnsureSuccessStatusCode();
            return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
        }
    }
}
