/*
 * Reads typed results out of server responses and rejects failed or empty request results.
 */
using Newtonsoft.Json.Linq;
using pl.com.lanvilia.merp.@is.rest.domain.message;
using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.ui.rest
{
    public partial class NewRestHelper
    {
        // treść odpowiedzi: payload, jeżeli go ma, inaczej całe body
        public T ReturnMessage<T>(IsRestRoute response)
        {
            var body = response.body as JToken;
            if (body == null || body.Type == JTokenType.Null)
                return default(T);
            var payload = body.Type == JTokenType.Object ? ((JObject)body).Property("payload") : null;
            // A body holding payload with a list and T a list type yields that list. A body
            // without payload is converted whole, and a null payload yields default(T).
            var message = payload != null ? payload.Value : body;
            return message.Type == JTokenType.Null ? default(T) : message.ToObject<T>();
        }

        public bool CheckRequest(object request)
        {
            // A CoreFailure, null or a bare object instance count as failed; any other result
            // passes.
            if (request is CoreFailure)
                return false;
            return request != null && request.GetType() != typeof(object);
        }
    }
}
