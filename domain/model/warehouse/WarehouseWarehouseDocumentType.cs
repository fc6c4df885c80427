/*
 * Describes a kind of warehouse document, with a code, a description, two optional flags, a
 * multiplier, a number definition and a document kind. Every member is nullable and is left out of
 * the JSON when it is null.
 */
#pragma warning disable 1591

namespace pl.com.lanvilia.merp.domain.model.warehouse
{
	using System.Runtime.Serialization;
	using Newtonsoft.Json;
	using System.Numerics;
	using pl.com.lanvilia.merp.domain.model.core;
	[DataContract(Name="WarehouseWarehouseDocumentType", Namespace="warehouse")]
	public class WarehouseWarehouseDocumentType {
		[DataMember(Name="code")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public string code { get; set; }
		
		[DataMember(Name="description")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public string description { get; set; }
		
		[DataMember(Name="id")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public long? id { get; set; }
		
		[DataMember(Name="isInvoice")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public bool? isInvoice { get; set; }
		
		[DataMember(Name="isMinus")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public bool? isMinus { get; set; }
		
		[DataMember(Name="multiplier")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public BigInteger? multiplier { get; set; }
		
		[DataMember(Name="numberDefinition")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public coreNumberDefinition.AlgebraicProduct numberDefinition { get; set; }
		
		/// <summary>
		/// This is typed as the AlgebraicSum nested in warehouseWarehouseDocumentKind, whose static
		/// map turns an id string into one of that class's five predefined values.
		/// </summary>
		[DataMember(Name="warehouseDocumentKind")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public warehouseWarehouseDocumentKind.AlgebraicSum warehouseDocumentKind { get; set; }
	}
}

#pragma warning restore 1591
