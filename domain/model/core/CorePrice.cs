/*
 * Represents one price entry with an amount, currency, kind and type, and turns it into display
 * strings. PriceNetto shows the stored BigInteger as is. PriceBrutto narrows that amount to long
 * and adds VAT from PriceVat, falling back to 23 percent. The two ReturnPrice overloads filter a
 * caller's list by type or by kind through those types' Equals.
 */
using pl.com.lanvilia.merp.ui.helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using System.Numerics;

namespace pl.com.lanvilia.merp.domain.model.core {
    public class CorePrice {
        #region fields
        /// <summary>
        /// This field has no serialization attributes, and a null value here makes PriceBrutto use
        /// 23 percent.
        /// </summary>
        double? priceVat;
        coreCurrency.AlgebraicProduct _currency= default(coreCurrency.AlgebraicProduct);
        Nullable<Int64> _id= default(Nullable<Int64>);
        Nullable<BigInteger> _price =default(Nullable<BigInteger>);
        corePriceKind.AlgebraicProduct _priceKind = default(corePriceKind.AlgebraicProduct);
        corePriceType.AlgebraicSum _priceType = default(corePriceType.AlgebraicSum); 
        
        #endregion fields

        #region scalar fields
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name="currency")]
        public coreCurrency.AlgebraicProduct currency
        {
            get
            {
                return (this._currency);
            }
            set
            {
                _currency = value;
            }
        }


        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "id")]
        public Nullable<Int64> id
        {
            get
            {
                return (this._id);
            }
            set
            {
                _id = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "price")]
        public Nullable<BigInteger> price
        {
            get
            {
                return (this._price);
            }
            set
            {
                _price = value;
            }
        }

        [DataMember(Name = "priceKind")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public corePriceKind.AlgebraicProduct priceKind
        {
            get
            {
                return (this._priceKind);
            }
            set
            {
                _priceKind = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "priceType")]
        public corePriceType.AlgebraicSum priceType
        {
            get
            {
                return (this._priceType);
            }
            set
            {
                _priceType = value;
            }
        }
        #endregion scalar fields

        #region common methods

	/// <summary>
	/// Returns a new list of the entries whose priceType equals type. Object.Equals treats two
	/// nulls as equal, so a null type picks untyped entries. A null prices yields an empty list,
	/// but every element must be non-null.
	/// </summary>
	public List<CorePrice> ReturnPrice(List<CorePrice> prices, corePriceType.AlgebraicSum type){
	if(prices==null)return new List<CorePrice>();
var part = prices.Where(p=>Object.Equals(p.priceType,type))
			.Select(p=>p).ToList();
	if(part==null)return new List<CorePrice>(); return part;}

		/// <summary>
		/// A match here uses corePriceKind.AlgebraicProduct.Equals, so all five kind fields must
		/// agree, not just id.
		/// </summary>
		public List<CorePrice> ReturnPrice(List<CorePrice> prices, corePriceKind.AlgebraicProduct kind){
	if(prices==null)return new List<CorePrice>();
var part = prices.Where(p=>Object.Equals(p.priceKind,kind))
			.Select(p=>p).ToList();
	if(part==null)return new List<CorePrice>(); return part;}

	public string PriceName {get{return priceKind?.name;}}
	/// <summary>
	/// A null price gives an empty string, since Nullable.ToString returns "" when there is no
	/// value.
	/// </summary>
	public string PriceNetto {	get{return price.ToString();}}
		
		public string PriceBrutto {
			get{
				// The explicit cast to long throws OverflowException for amounts outside the long
				// range.
				var pn = (Nullable<long>)price;
				// Only whether the margin is null matters here: with no kind or no margin the
				// result is an empty string.
				var bpc = ((Nullable<long>)(priceKind?.basePriceMargin));

				// Dividing by 100 turns the percent into a fraction: priceVat 50 gives 0.5, so
				// price 100 yields 100 + 50 = 150. The sum is a double formatted with the current
				// culture.
				var vat =	  (this.priceVat==null? 23:this.priceVat)/100;
				return bpc==null?string.Empty: (pn+(pn*vat)).ToString();}}
        public double? PriceVat { get => priceVat; set => priceVat = value; }

        #endregion common_methods

		public override string ToString(){ return PriceNetto;}
}	}
