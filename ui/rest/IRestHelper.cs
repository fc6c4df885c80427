/*
 * Contract for sending a message to the server for an entity type and operation, with or without a
 * session, plus result checks and a raw JSON pass-through.
 */
using System.Runtime.InteropServices;
using Newtonsoft.Json.Linq;
using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.ui.rest
{
    public interface IRestHelper
    {
        /// <summary>
        /// Callers may omit the optional parameters and then pass null transactions, false for ssl
        /// and a null id.
        /// </summary>
        object GetWithSession<T>(object message, object entityType, coreOperation.AlgebraicSum operation, string url, [Optional] CoreTransaction transactionGroup, [Optional] CoreTransaction previousTransaction, [Optional] bool ssl, [Optional] long? id);
        object GetWithoutSession<T>(object message, object entityType, coreOperation.AlgebraicSum operation, string url, [Optional] bool ssl, [Optional] long? id);
        bool CheckRequest<T>(object request);
        bool CheckRequest(object request);
        JObject SendDirectly(JObject jObject);
    }
}
