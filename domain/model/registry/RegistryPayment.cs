/*
 * Records a single payment against a RegistryInvoice: amount, form of payment, IBAN text, comments
 * and two optional dates. The class is marked DataContract, so serializers that honour it take
 * only members marked DataMember, which here are exactly the eight public properties and never the
 * private fields. Newtonsoft leaves null values out of its output.
 */
using System;
using System.Numerics;

using Newtonsoft.Json;
using System.Runtime.Serialization;

using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.domain.model.registry {
    [DataContract]
    public class RegistryPayment {

        /// <summary>
        /// A whole-number BigInteger, like the invoice sums, so no fractional part can be stored.
        /// </summary>
        private Nullable<BigInteger> _amount;
        private string _comments;
        /// <summary>
        /// Stored as free text; no format or checksum is checked here.
        /// </summary>
        private string _iban;
        private Nullable<long> _id;
        private RegistryInvoice _invoice;
        /// <summary>
        /// These are real DateTime values and nullable, unlike the invoice date strings and the
        /// register dates, so an unset date is omitted rather than written as DateTime.MinValue.
        /// </summary>
        private Nullable<DateTime> _operationDate;
        private Nullable<DateTime> _paymentDate;
        private corePaymentForm.AlgebraicProduct _paymentForm;
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "amount")]
        public Nullable<BigInteger> amount { get { return _amount; } set { _amount = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "comments")]
        public string comments { get { return _comments; } set { _comments = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "iban")]
        public string iban { get { return _iban; } set { _iban = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "id")]
        public Nullable<long> id { get { return _id; } set { _id = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "invoice")]
        public RegistryInvoice invoice { get { return _invoice; } set { _invoice = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "operationDate")]
        public Nullable<DateTime> operationDate { get { return _operationDate; } set { _operationDate = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "paymentDate")]
        public Nullable<DateTime> paymentDate { get { return _paymentDate; } set { _paymentDate = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "paymentForm")]
        public corePaymentForm.AlgebraicProduct paymentForm { get { return _paymentForm; } set { _paymentForm = value; } }

    }

}
