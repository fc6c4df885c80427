/*
 * Defines a price kind as a nested data type holding a code, name, id, base price code and base
 * price margin; the outer class only scopes it. Equality compares all five values while hashing
 * uses id alone. CorePrice.ReturnPrice matches on that equality, and ToString returns name, which
 * is also what CorePrice.PriceName shows.
 */
using System;
using System.Numerics;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using pl.com.lanvilia.merp.ui.helper;
namespace pl.com.lanvilia.merp.domain.model.core {
	public class corePriceKind
	{
	
		#region types

		public class AlgebraicProduct {
			#region field
      string _basePriceCode= default(string);        Nullable<BigInteger> _basePriceMargin= default(Nullable<BigInteger>);     string _code= default(string);        
			Nullable<Int64> _id= default(Nullable<Int64>);string _name= default(string);						
									#endregion field

		#region scalar fields
                [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
                [DataMember(Name = "basePriceCode")]
                 public string basePriceCode { get { return (this._basePriceCode); } set { _basePriceCode = value; } }

                /// <summary>
                /// CorePrice.PriceBrutto only checks whether this is null and returns an empty
                /// string when it is.
                /// </summary>
                [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
                [DataMember(Name = "basePriceMargin")]
                 public Nullable<BigInteger> basePriceMargin { get { return (this._basePriceMargin); } set { _basePriceMargin = value; } }


                [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
                [DataMember(Name = "code")]
                 public string code { get { return (this._code); } set { _code = value; } }

                [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
                [DataMember(Name = "id")]
                 public Nullable<Int64> id { get { return (this._id); } set { _id = value; } }

                [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
                [DataMember(Name = "name")]
                 public string name { get { return (this._name); } set { _name = value; } } 
                #endregion scalar fields

		#region common methods
			 /// <summary>
			 /// Lifted == treats two nulls as equal and a null against a value as unequal, and
			 /// strings compare ordinally, case included.
			 /// </summary>
			 public override bool Equals(object obj) {

			AlgebraicProduct p = obj as AlgebraicProduct;
            return (p != null)
            && basePriceCode==p.basePriceCode
			&& basePriceMargin==p.basePriceMargin
			&& code==p.code
			&& id==p.id
			&& name==p.name
			;
        }

		 /// <summary>
		 /// Hashing by id stays consistent with Equals because equal objects share an id; kinds
		 /// with no id all hash alike.
		 /// </summary>
		 public override int GetHashCode() {
            return id.GetHashCode();
		}

		 public override string ToString() {

            return name;
        }
		#endregion common_methods

	}
		#endregion types_product_admin
	}
}
