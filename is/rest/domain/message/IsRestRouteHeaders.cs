/*
 * Collects the context that travels with a route message: client, operation, auth session and
 * three transaction references. Each property is a plain get/set over a private field with no
 * checks, so any subset may be filled. Json.NET drops the null ones, so the written header carries
 * only the keys that were set. IsRestRoute and IsRestRouteTransaction both use this class as their
 * headers.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;
using static pl.com.lanvilia.merp.domain.model.core.coreOperation;
using pl.com.lanvilia.merp.domain.model.auth;
using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.@is.rest.domain.message {
    public class IsRestRouteHeaders {
        private CoreClient _client;
        private AlgebraicSum _operation;
        private AuthSession _session;
        private CoreTransaction _transaction;
        private CoreTransaction _transactionGroup;
        private CoreTransaction _previousTransaction;

        [DataMember(Name = "client")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public CoreClient client {
            get { return this._client; }
            set { this._client = value; }
        }

        /// <summary>
        /// AlgebraicSum is a type nested in coreOperation, brought into scope by the using static
        /// import above rather than by a namespace import.
        /// </summary>
        [DataMember(Name = "operation")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AlgebraicSum operation {
            get { return this._operation; }
            set { this._operation = value; }
        }

        [DataMember(Name = "session")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AuthSession session {
            get { return this._session; }
            set { this._session = value; }
        }

        /// <summary>
        /// transaction, transactionGroup and previousTransaction share the CoreTransaction type;
        /// nothing here links or compares them, so their roles are set only by whoever fills them.
        /// </summary>
        [DataMember(Name = "transaction")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public CoreTransaction transaction {
            get { return this._transaction; }
            set { this._transaction = value; }
        }

        [DataMember(Name = "transactionGroup")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public CoreTransaction transactionGroup {
            get { return this._transactionGroup; }
            set { this._transactionGroup = value; }
        }

        [DataMember(Name = "previousTransaction")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public CoreTransaction previousTransaction {
            get { return this._previousTransaction; }
            set { this._previousTransaction = value; }
        }
    }
}
