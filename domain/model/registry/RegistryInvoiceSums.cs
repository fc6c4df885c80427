/*
 * Carries one group of invoice totals: net, VAT and gross as whole-number BigInteger values,
 * together with the VAT rate they belong to. Nothing here computes gross as net plus vat, so the
 * three values are only as consistent as whoever sets them.
 */
using System;
using System.Numerics;

using Newtonsoft.Json;
using System.Runtime.Serialization;

using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.domain.model.registry {
    public class RegistryInvoiceSums {

        private Nullable<BigInteger> _gross;
        private Nullable<long> _id;
        private Nullable<BigInteger> _net;
        private Nullable<BigInteger> _vat;
        /// <summary>
        /// Reuses the VAT rate type from the core model namespace; a null rate is omitted from the
        /// JSON like the other fields.
        /// </summary>
        private coreVatRate.AlgebraicProduct _vatRate;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "gross")]
        public Nullable<BigInteger> gross { get { return _gross; } set { _gross = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "id")]
        public Nullable<long> id { get { return _id; } set { _id = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "net")]
        public Nullable<BigInteger> net { get { return _net; } set { _net = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "vat")]
        public Nullable<BigInteger> vat { get { return _vat; } set { _vat = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "vatRate")]
        public coreVatRate.AlgebraicProduct vatRate { get { return _vatRate; } set { _vatRate = value; } }

    }

}
