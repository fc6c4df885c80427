/*
 * Configures an invoice type by pairing an invoice kind and a transaction kind with a number
 * definition, plus an optional id; the properties store and return values without any checks.
 */
using System;

using Newtonsoft.Json;
using System.Runtime.Serialization;

using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.domain.model.registry {
    public class RegistryInvoiceType {

        private Nullable<long> _id;
        /// <summary>
        /// registryInvoiceKind declares its values as static instances collected in seq and map;
        /// this setter accepts any instance, whether it is listed there or not.
        /// </summary>
        private registryInvoiceKind.AlgebraicSum _invoiceKind;
        private coreNumberDefinition.AlgebraicProduct _numberDefinition;
        /// <summary>
        /// Null is allowed and is left out of the JSON, as for every property here.
        /// </summary>
        private registryTransactionKind.AlgebraicSum _transactionKind;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "id")]
        public Nullable<long> id { get { return _id; } set { _id = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "invoiceKind")]
        public registryInvoiceKind.AlgebraicSum invoiceKind { get { return _invoiceKind; } set { _invoiceKind = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "numberDefinition")]
        public coreNumberDefinition.AlgebraicProduct numberDefinition { get { return _numberDefinition; } set { _numberDefinition = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "transactionKind")]
        public registryTransactionKind.AlgebraicSum transactionKind { get { return _transactionKind; } set { _transactionKind = value; } }

    }

}
