using System.Runtime.Serialization;
using System.Numerics;
using pl.com.lanvilia.merp.domain.model.core;
using Newtonsoft.Json;

namespace pl.com.lanvilia.merp.domain.model.warehouse
{
	/*
	------- WarehouseTransfers
	accountingMonth		{accountingMonth}	long
	accountingYear		{accountingYear}	long
	expenditureAmount		{expenditureAmount}	long
	expenditureValue		{expenditureValue}	long
	goods		{goods}	warehouseGoods_beak
	id		{id}	long
	openingBalanceAmount		{openingBalanceAmount}	long
	openingBalanceValue		{openingBalanceValue}	long
	revenueAmount		{revenueAmount}	long
	revenueValue		{revenueValue}	long
	warehouse		{warehouse}	warehouseWarehouse_beak	
	*/
	
	public class WarehouseTransfers
	{
		[DataMember(Name = "accountingMonth")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? accountingMonth{ get; set; }
		
		[DataMember(Name = "accountingYear")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? accountingYear{ get; set; }
		
		[DataMember(Name = "expenditureAmount")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public BigInteger? expenditureAmount{ get; set; }
		
		[DataMember(Name = "expenditureValue")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public BigInteger? expenditureValue{ get; set; }
		
		/// <summary>
		/// Informacje słownikowe - artykuł
		/// </summary>
		[DataMember(Name = "goods")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public WarehouseGoods goods{ get; set; }
		
		/// <summary>
		/// Unikatowy identyfikator obiektu
		/// </summary>
		[DataMember(Name = "id")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? id{ get; set; }
		
		[DataMember(Name = "openingBalanceAmount")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public BigInteger? openingBalanceAmount{ get; set; }
		
		[DataMember(Name = "openingBalanceValue")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public BigInteger? openingBalanceValue{ get; set; }
		
		[DataMember(Name = "revenueAmount")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public BigInteger? revenueAmount{ get; set; }
		
		[DataMember(Name = "revenueValue")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public BigInteger? revenueValue{ get; set; }
		
		/// <summary>
		/// Informacje słownikowe - magazyn
		/// </summary>
		[DataMember(Name = "warehouse")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public WarehouseWarehouse warehouse{ get; set; }
	}
}
