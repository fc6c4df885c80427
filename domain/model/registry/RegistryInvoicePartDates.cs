/*
 * Holds the five dates of an invoice as plain strings for JSON exchange; each property just reads
 * or writes its backing field, and Newtonsoft drops any property left null from its output.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace pl.com.lanvilia.merp.domain.model.registry {
    public class RegistryInvoicePartDates {

        /// <summary>
        /// Dates are kept as strings with no parsing or checks, so whatever text the caller sets is
        /// sent back unchanged; RegistryPayment, by contrast, uses Nullable&lt;DateTime&gt;.
        /// </summary>
        private string _dateOfInvoice;
        private string _dateOfReceipt;
        private string _dateOfRegistration;
        private string _dateOfSale;
        private string _dateOfService;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "dateOfInvoice")]
        public string dateOfInvoice { get { return _dateOfInvoice; } set { _dateOfInvoice = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "dateOfReceipt")]
        public string dateOfReceipt { get { return _dateOfReceipt; } set { _dateOfReceipt = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "dateOfRegistration")]
        public string dateOfRegistration { get { return _dateOfRegistration; } set { _dateOfRegistration = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "dateOfSale")]
        public string dateOfSale { get { return _dateOfSale; } set { _dateOfSale = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "dateOfService")]
        public string dateOfService { get { return _dateOfService; } set { _dateOfService = value; } }

    }

}
