/*
 * Describes a register of invoices: identifying text, a start and end DateTime, an optional id and
 * a list of RegistryInvoiceRegisterPosition entries. The properties only pass values to and from
 * their backing fields. Nothing here checks that startDate comes before endDate or that the
 * positions are in order.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace pl.com.lanvilia.merp.domain.model.registry {
    public class RegistryInvoiceRegister {

        private string _code;
        private string _description;
        /// <summary>
        /// DateTime is a value type, so the Ignore setting never applies to endDate or startDate;
        /// an unset date is still written, as DateTime.MinValue.
        /// </summary>
        private DateTime _endDate;
        private Nullable<long> _id;
        /// <summary>
        /// A null list is left out of the JSON, while an empty list is written as [].
        /// </summary>
        private List<RegistryInvoiceRegisterPosition> _invoiceRegisterPositions;
        private string _name;
        private DateTime _startDate;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "code")]
        public string code { get { return _code; } set { _code = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "description")]
        public string description { get { return _description; } set { _description = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "endDate")]
        public DateTime endDate { get { return _endDate; } set { _endDate = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "id")]
        public Nullable<long> id { get { return _id; } set { _id = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "invoiceRegisterPositions")]
        public List<RegistryInvoiceRegisterPosition> invoiceRegisterPositions { get { return _invoiceRegisterPositions; } set { _invoiceRegisterPositions = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "name")]
        public string name { get { return _name; } set { _name = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "startDate")]
        public DateTime startDate { get { return _startDate; } set { _startDate = value; } }

    }

}
