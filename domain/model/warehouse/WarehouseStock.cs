/*
 * Holds the stock of one goods item in one warehouse, serialized to JSON with null fields left
 * out. The JsonIgnore string properties are for display only and are read from the nested goods
 * and priceVersionStocks, falling back to "0" or an empty string when the source is missing. Price
 * and PriceBrutto depend on the PriceKind field, which has to be set before they are read.
 * SetOnlyId cuts the nested warehouse and goods down to their ids.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Numerics;
using pl.com.lanvilia.merp.domain.model.core;
using Newtonsoft.Json;

namespace pl.com.lanvilia.merp.domain.model.warehouse
{
	/*
	------- WarehouseStock
	expenditures		{expenditures}	long
	goods		{goods}	warehouseGoods_beak
	id		{id}	long
	incoming		{incoming}	long
	lock		{lock}	long
	priceVersionStocks		{priceVersionStocks}	warehousePriceVersionStock...n
	revenues		{revenues}	long
	warehouse		{warehouse}	warehouseWarehouse_beak	
	*/
	
	public class WarehouseStock
	{
		/// <summary>
		/// Not serialized; when set, Price and PriceBrutto look the price up for this kind instead
		/// of using the goods' own price strings.
		/// </summary>
		[JsonIgnore]
		public corePriceKind.AlgebraicProduct PriceKind = null;
		/// <summary>
		/// Stan wydany [j.m. podstawowa]
		/// </summary>
		[DataMember(Name = "expenditures")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public BigInteger? expenditures{ get; set; }
		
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
		
		/// <summary>
		/// Stan zarezerwowany [j.m. podstawowa]
		/// </summary>
		[DataMember(Name = "incoming")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public BigInteger? incoming{ get; set; }
		
		/// <summary>
		/// stan zarezerwowany przez zamówienia klientów
		/// </summary>
		[DataMember(Name = "lock")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public BigInteger? @lock{ get; set; }
		
		[DataMember(Name = "priceVersionStocks")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<WarehousePriceVersionStock> priceVersionStocks{ get; set; }

		/// <summary>
		/// Stan przyjęty [j.m. podstawowa]
		/// </summary>
		[DataMember(Name = "revenues")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public BigInteger? revenues{ get; set; }
		
		/// <summary>
		/// Informacje słownikowe - magazyn
		/// </summary>
		[DataMember(Name = "warehouse")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public WarehouseWarehouse warehouse{ get; set; }

		[JsonIgnore]
		public string Package
		{
			get
			{
				// Goods without a quantityInPackage value show "0", not an empty string.
				if (this.goods != null && this.goods.quantityInPackage.HasValue)
				{
					return this.goods.quantityInPackage.ToString();
				}
				return "0";
			}
		}

		[JsonIgnore]
		public string Amount
		{
			get
			{
				if (this.priceVersionStocks != null)
				{
					// Seeds the sum with 0 and adds each entry's state cast to long; for example,
					// states 3 and 5 give "8", and an empty list gives "0".
					return this.priceVersionStocks.Aggregate((long?) 0, (current, priceVersionStock) => (long) priceVersionStock.state + current).ToString();
				}
				return "0";
			}
		}

		[JsonIgnore]
		public string AssortmentGroup
		{
			// Shows the assortment group through its ToString, or an empty string when goods or
			// the group is null.
			get { return this.goods != null && this.goods.assortmentGroup != null ? this.goods.assortmentGroup.ToString() : string.Empty; }
		}

		[JsonIgnore]
		public string Symbol
		{
			get { return this.goods != null ? this.goods.symbol : string.Empty; }
		}

		[JsonIgnore]
		public string Name
		{
			get { return this.goods != null ? this.goods.name : string.Empty; }
		}

		[JsonIgnore]
		public string UnitOfMeasure
		{
			// Shows the unit of measure through its ToString, or an empty string when goods or the
			// unit is null.
			get { return this.goods != null && this.goods.unitOfMeasure != null ? this.goods.unitOfMeasure.ToString() : string.Empty; }
		}
        
		[JsonIgnore]
		public string Price
		{
            get {
                // With a PriceKind, only the first entry returned by ReturnPrice for the goods'
                // prices is used.
                if (this.PriceKind == null)
                    return this.goods != null ? this.goods.Price : string.Empty;
                else
                    return this.goods != null ? new CorePrice().ReturnPrice(this.goods.prices, this.PriceKind)[0].PriceNetto : string.Empty;
            }
		}

		[JsonIgnore]
		public string PriceBrutto
		{
			get
            {
                // Same choice as Price, but reads the gross value.
                if (this.PriceKind == null)
                    return this.goods != null ? this.goods.PriceBrutto : string.Empty;
                else
                    return this.goods != null ? new CorePrice().ReturnPrice(this.goods.prices, this.PriceKind)[0].PriceBrutto : string.Empty;
            }
		}

		/// <summary>
		/// Replaces warehouse and goods with new objects holding only their id, so the other nested
		/// fields are null and serialization leaves them out. Each object is replaced only when it
		/// is present and has an id, and is otherwise left as it was.
		/// </summary>
		public void SetOnlyId()
		{
			if (this.warehouse != null && this.warehouse.id.HasValue)
				this.warehouse = new WarehouseWarehouse
				{
					id = this.warehouse.id,
				};
			if (goods != null && goods.id.HasValue)
				goods = new WarehouseGoods
				{
					id = goods.id
				};
		}
		
	}
}
