/*
 * Describes one line of an invoice: a name, the sww string, an amount, a unit of measure, prices
 * and rebate, plus the warehouse document lines it relates to. The properties only hold values.
 * Nothing here derives grossValue from netPrice, amount or rebate, so callers must keep those
 * values consistent. Newtonsoft leaves out any property that is null.
 */
using System;
using System.Collections.Generic;
using System.Numerics;

using Newtonsoft.Json;
using System.Runtime.Serialization;

using pl.com.lanvilia.merp.domain.model.core;

using pl.com.lanvilia.merp.domain.model.warehouse;

namespace pl.com.lanvilia.merp.domain.model.registry {
    public class RegistryInvoiceSpecification {

        /// <summary>
        /// amount is a double, so it can hold fractions such as 2.5, while the price, value and
        /// rebate fields below are BigInteger and hold whole numbers only.
        /// </summary>
        private Nullable<double> _amount;
        /// <summary>
        /// BigInteger has no upper bound, so these values cannot overflow the way a long would;
        /// Newtonsoft writes them as bare JSON integers.
        /// </summary>
        private Nullable<BigInteger> _grossValue;
        private Nullable<long> _id;
        private string _name;
        private Nullable<BigInteger> _netPrice;
        private Nullable<long> _ordinal;
        private Nullable<BigInteger> _rebate;
        /// <summary>
        /// rebatePercent is also a whole number, so a value such as 7.5 cannot be stored here as
        /// given.
        /// </summary>
        private Nullable<BigInteger> _rebatePercent;
        private string _sww;
        /// <summary>
        /// Reuses the unit of measure type from the core model namespace; its fields are defined
        /// there.
        /// </summary>
        private coreUnitOfMeasure.AlgebraicProduct _unitOfMeasure;
        /// <summary>
        /// A null list is dropped from the JSON; an empty list is written as [].
        /// </summary>
        private List<WarehouseWarehouseDocumentSpecification> _warehouseDocumentSpecifications;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "amount")]
        public Nullable<double> amount { get { return _amount; } set { _amount = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "grossValue")]
        public Nullable<BigInteger> grossValue { get { return _grossValue; } set { _grossValue = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "id")]
        public Nullable<long> id { get { return _id; } set { _id = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "name")]
        public string name { get { return _name; } set { _name = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "netPrice")]
        public Nullable<BigInteger> netPrice { get { return _netPrice; } set { _netPrice = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "ordinal")]
        public Nullable<long> ordinal { get { return _ordinal; } set { _ordinal = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "rebate")]
        public Nullable<BigInteger> rebate { get { return _rebate; } set { _rebate = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "rebatePercent")]
        public Nullable<BigInteger> rebatePercent { get { return _rebatePercent; } set { _rebatePercent = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "sww")]
        public string sww { get { return _sww; } set { _sww = value; } }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "unitOfMeasure")]
        public coreUnitOfMeasure.AlgebraicProduct unitOfMeasure { get { return _unitOfMeasure; } set { _unitOfMeasure = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "warehouseDocumentSpecifications")]
        public List<WarehouseWarehouseDocumentSpecification> warehouseDocumentSpecifications { get { return _warehouseDocumentSpecifications; } set { _warehouseDocumentSpecifications = value; } }

    }

}
