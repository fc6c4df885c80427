/*
 * Contract for posting to the server: serialized objects, ready JSON, or a raw invoice request.
 */
using Newtonsoft.Json.Linq;

namespace pl.com.lanvilia.merp.ui.rest
{
    public interface IRestService
    {
        JObject PostJObject(string action, object message);
        JObject PostDirectlyJObject(string action, JObject message);
        object PostSslGetInvoice(string action, long? id);
    }
}
