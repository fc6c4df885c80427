/*
 * Holds one position of a specification: its amount, its buy price and its id. For each
 * specification, SumPrice picks the position with the largest id and adds that position's buy
 * price.
 */
#pragma warning disable 1591

namespace pl.com.lanvilia.merp.domain.model.warehouse
{
	using System.Runtime.Serialization;
	using Newtonsoft.Json;
	using System.Numerics;
	[DataContract(Name="WarehouseWarehouseDocumentPosition", Namespace="warehouse")]
	public class WarehouseWarehouseDocumentPosition {
		[DataMember(Name="amount")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public BigInteger? amount { get; set; }
		
		[DataMember(Name="buyPrice")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public BigInteger? buyPrice { get; set; }
		
		[DataMember(Name="id")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public long? id { get; set; }
	}
}

#pragma warning restore 1591
