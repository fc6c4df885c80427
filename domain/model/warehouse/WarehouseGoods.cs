/*
 * Holds one warehouse goods record as a serializable data contract and adds JSON-ignored string
 * views over it for display and binding. The price views pick entries from the prices list through
 * CorePrice.ReturnPrice. Price always asks for the registration type, while CorePrice, PriceNetto
 * and PriceBrutto follow PriceType, which starts as registration. Equality rests on id alone.
 */
using pl.com.lanvilia.merp.domain.model.crm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Web;
using System.Xml.Serialization;
using Newtonsoft.Json;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.warehouse;

namespace pl.com.lanvilia.merp.domain.model.warehouse
{
    public class WarehouseGoods
    {
        #region Props
        /// <summary>
        /// Each stored property below is left out of JSON when it is null, rather than being
        /// written as null.
        /// </summary>
        [DataMember(Name="assortmentGroup")]
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public warehouseAssortmentGroup.AlgebraicProduct assortmentGroup { get; set; }

        [DataMember(Name="buyVatRate")]
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public coreVatRate.AlgebraicProduct buyVatRate { get; set; }

        [DataMember(Name="description")]
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string description { get; set; }

        [DataMember(Name="eanCode")]
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string eanCode { get; set; }

        [DataMember(Name="eanForeignCode")]
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string eanForeignCode { get; set; }

        [DataMember(Name="id")]
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? id { get; set; }

        [DataMember(Name="name")]
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string name { get; set; }

        [DataMember(Name="prices")]
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public System.Collections.Generic.List<CorePrice> prices { get; set; }

        [DataMember(Name="producer")]
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public CrmContractor producer { get; set; }

        [DataMember(Name="producerSymbol")]
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string producerSymbol { get; set; }

        [DataMember(Name="qrCode")]
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string qrCode { get; set; }

        [DataMember(Name="qrForeignCode")]
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string qrForeignCode { get; set; }

        [DataMember(Name="saleVatRate")]
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public coreVatRate.AlgebraicProduct saleVatRate { get; set; }

        [DataMember(Name="supplier")]
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public CrmContractor supplier { get; set; }

        [DataMember(Name="symbol")]
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string symbol { get; set; }

        [DataMember(Name="unitOfMeasure")]
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public coreUnitOfMeasure.AlgebraicProduct unitOfMeasure { get; set; }

        [DataMember(Name="quantityInPackage")]
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public Double? quantityInPackage { get; set; }

        [DataMember(Name="areGoods")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Boolean? areGoods { get; set; }

        #endregion
        #region JSON addtional getters/setters
        [JsonIgnore]
        public Boolean? IsService
        {
            // The lifted ! on bool? keeps null as null, so IsService and areGoods are either both
            // null or opposite, and setting one to null clears the other.
            get { return !areGoods; }
            set { areGoods = !value; }
        }
        [JsonIgnore]
        public String Quantity
        {
            get
            {
                // An empty quantityInPackage gives an empty string, and a value is formatted in
                // the current culture.
                return quantityInPackage.ToString();
            }
            set
            {
                try
                {
                    // Parsing follows the current culture: a null string gives 0, and text that
                    // cannot be parsed, such as "abc", throws into the catch below.
                    quantityInPackage = Convert.ToDouble(value);
                }
                catch (Exception ex)
                {
                    // Any failure stores 0 rather than keeping the old value, so bad input reads
                    // back as "0".
                    quantityInPackage = 0;
                }
            }
        }
        [JsonIgnore]
        public String Price
        {
            get
            {
                List<CorePrice> prc = new CorePrice().ReturnPrice(prices, corePriceType.registration);

                // Uses the first registration-type price whatever PriceType is; with none found it
                // returns "0", whereas PriceNetto and PriceBrutto return an empty string.
                return prc.Any() ? prc[0].price.ToString() : "0";
            }
        }
        [JsonIgnore]
        public String PriceNetto
        {
            get
            {
                // Follows the price that CorePrice selects for PriceType, and is empty when there
                // is no prices list or no price of that type.
                return CorePrice != null ? CorePrice.PriceNetto : String.Empty;
            }
        }
        [JsonIgnore]
        public String PriceBrutto
        {
            get
            {
                return CorePrice != null ? CorePrice.PriceBrutto : String.Empty;
            }
        }
        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            if (obj is WarehouseGoods)
            {
                // Only the ids are compared, so two goods with null ids count as equal.
                return this.id == ((WarehouseGoods)obj).id;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Starts at registration so that CorePrice has a filter before any caller sets PriceType.
        /// </summary>
        [JsonIgnore]
        private corePriceType.AlgebraicSum priceType = corePriceType.registration;
        [JsonIgnore]
        public corePriceType.AlgebraicSum PriceType
        {
            get
            {
                return this.priceType;
            }
            set
            {
                this.priceType = value;
            }
        }

        [JsonIgnore]
        public CorePrice CorePrice
        {
            get
            {
                if (prices == null) return null;
                // Returns the first price of PriceType, or of registration when PriceType was set
                // to null, and null when no price matches.
                return new CorePrice().ReturnPrice(prices, this.PriceType ?? corePriceType.registration).FirstOrDefault();
            }
        }
        #endregion
    }
}
