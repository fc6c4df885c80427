/*
 * Links one RegistryInvoice into a register, with an accounting month and year and an ordinal;
 * every value is nullable, and any left null is omitted from the JSON.
 */
using System;

using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace pl.com.lanvilia.merp.domain.model.registry {
    public class RegistryInvoiceRegisterPosition {

        /// <summary>
        /// Month and year are plain longs with no range check, so a value such as 13 or 0 is stored
        /// and sent as given.
        /// </summary>
        private Nullable<long> _accountingMonth;
        private Nullable<long> _accountingYear;
        private Nullable<long> _id;
        private RegistryInvoice _invoice;
        private Nullable<long> _ordinal;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "accountingMonth")]
        public Nullable<long> accountingMonth { get { return _accountingMonth; } set { _accountingMonth = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "accountingYear")]
        public Nullable<long> accountingYear { get { return _accountingYear; } set { _accountingYear = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "id")]
        public Nullable<long> id { get { return _id; } set { _id = value; } }

        /// <summary>
        /// The whole RegistryInvoice object is nested here, not just its id.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "invoice")]
        public RegistryInvoice invoice { get { return _invoice; } set { _invoice = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "ordinal")]
        public Nullable<long> ordinal { get { return _ordinal; } set { _ordinal = value; } }

    }

}
