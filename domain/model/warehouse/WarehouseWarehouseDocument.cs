/*
 * Describes one warehouse document and its links to a contractor, a source and destination
 * warehouse, a document type and a list of specifications, and is serialized by both the
 * DataContract serializer and Newtonsoft JSON, which leaves null members out. SetOnlyId cuts the
 * linked contractor and warehouses down to id-only stubs. SumPrice totals one buy price from each
 * specification.
 */
#pragma warning disable 1591

namespace pl.com.lanvilia.merp.domain.model.warehouse
{
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using System.Numerics;
	using Newtonsoft.Json;
	using pl.com.lanvilia.merp.domain.model.crm;
	[DataContract(Name="WarehouseWarehouseDocument", Namespace="warehouse")]
	public class WarehouseWarehouseDocument {
		[DataMember(Name="accountingMonth")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public long? accountingMonth { get; set; }
		
		[DataMember(Name="accountingYear")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public long? accountingYear { get; set; }
		
		[DataMember(Name="adjustedId")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public long? adjustedId { get; set; }
		
		[DataMember(Name="contractor")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public CrmContractor contractor { get; set; }
		
		[DataMember(Name="counterValue")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public long? counterValue { get; set; }
		
		[DataMember(Name="date")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public string date { get; set; }
		
		[DataMember(Name="id")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public long? id { get; set; }
		
		[DataMember(Name="number")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public string number { get; set; }
		
		[DataMember(Name="sourceWarehouse")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public WarehouseWarehouse sourceWarehouse { get; set; }
		
		[DataMember(Name="destinationWarehouse")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public WarehouseWarehouse destinationWarehouse { get; set; }
		
		[DataMember(Name="warehouseDocumentSpecifications")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public List<WarehouseWarehouseDocumentSpecification> warehouseDocumentSpecifications { get; set; }
		
		[DataMember(Name="warehouseDocumentType")]
		[JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
		public WarehouseWarehouseDocumentType warehouseDocumentType { get; set; }

		/// <summary>
		/// Swaps each linked object for a new instance that carries only its id, so the original
		/// instance is not changed; warehouseDocumentType and the specifications are left as they
		/// are.
		/// </summary>
		public void SetOnlyId() {
			if(contractor!=null) this.contractor = new CrmContractor { id = contractor.id } ;
			if(this.sourceWarehouse != null) {
				this.sourceWarehouse = new WarehouseWarehouse { id = this.sourceWarehouse.id };
			}
			if(this.destinationWarehouse != null) {
				this.destinationWarehouse = new WarehouseWarehouse { id = this.destinationWarehouse.id };
			}
		}

		/// <summary>
		/// For each specification with at least one position, takes the position with the largest
		/// id and adds its buyPrice. For example, ids 3, 7, 5 with buy prices 10, 20, 30 add 20. A
		/// null list or an empty list adds nothing, so the result is 0.
		/// </summary>
		public BigInteger? SumPrice {
			get {
				BigInteger? sum = 0;
				BigInteger? maxOrdinal = 0;
				int maxOrdinalIndex = 0;
				if(this.warehouseDocumentSpecifications != null) {
					foreach(WarehouseWarehouseDocumentSpecification item in this.warehouseDocumentSpecifications) {
						if(item.warehouseDocumentPositions != null && item.warehouseDocumentPositions.Count > 0) {
							maxOrdinal = 0;
							maxOrdinalIndex = 0;
							for(int i=0; i < item.warehouseDocumentPositions.Count; ++i) {
								// A null id compares false and maxOrdinal starts at 0, so
								// positions whose ids are null or not positive are never chosen.
								// In that case index 0 is used, and on equal ids the first one
								// wins.
								if(item.warehouseDocumentPositions[i].id > maxOrdinal) {
									maxOrdinal=item.warehouseDocumentPositions[i].id;
									maxOrdinalIndex=i;
								}
							}
							// A null buyPrice makes the lifted sum null, and it stays null through
							// the rest of the loop.
							sum+=item.warehouseDocumentPositions[maxOrdinalIndex].buyPrice;
						}
					}
				}
				return sum;
			}
		}

	}
}

#pragma warning restore 1591
