/*
 * Holds one line of a warehouse document: the goods, the amount, the unit of measure and its
 * positions. A price type is kept in a private field and passed on to the goods, and NetValue
 * reads it from there. Under DataContract, only members marked with DataMember are serialized, so
 * NetValue, PriceType and Amount are not.
 */
#pragma warning disable 1591

namespace pl.com.lanvilia.merp.domain.model.warehouse
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using Newtonsoft.Json;
	using System.Numerics;
	using pl.com.lanvilia.merp.domain.model.core;
	[DataContract(Name="WarehouseWarehouseDocumentSpecification", Namespace="warehouse")]
	public class WarehouseWarehouseDocumentSpecification {
		[DataMember(Name="amount")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public BigInteger? amount { get; set; }
		
		[DataMember(Name="goods")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public WarehouseGoods goods { get; set; }
		
		[DataMember(Name="id")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public long? id { get; set; }
		
		[DataMember(Name="ordinal")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public long? ordinal { get; set; }
		
		[DataMember(Name="unitOfMeasure")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public coreUnitOfMeasure.AlgebraicProduct unitOfMeasure { get; set; }
		
		[DataMember(Name="warehouseDocumentPositions")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public List<WarehouseWarehouseDocumentPosition> warehouseDocumentPositions { get; set; }

		private corePriceType.AlgebraicSum priceType;
		public BigInteger? NetValue {
			get {
				// When no price type is set, NetValue is 0. When it is set, goods must be
				// non-null, and a null amount or a null price gives null.
				if (priceType != null)
					return amount * goods.CorePrice?.price;
				else
					return 0;
			}
		}
		public corePriceType.AlgebraicSum PriceType {
			get {
				return (priceType);
			}
			set {
				this.priceType = value;
				// The value is stored before it is passed on, so if goods is null the exception is
				// printed and swallowed, and priceType stays set.
				try {
					goods.PriceType = priceType;
				}
				catch (Exception e) {
					Console.WriteLine(e);
				}
			}
		}
		public string Amount {
			get {
				// A null amount becomes an empty string.
				return amount.ToString();
			}
			set {
				// A null string gives 0. Text that is not a number throws FormatException, and a
				// value beyond the long range throws OverflowException; for example, "42" stores
				// 42.
				this.amount = System.Convert.ToInt64(value);
			}
		}
	}
}

#pragma warning restore 1591
