using System.Runtime.Serialization;
using System.Numerics;
using pl.com.lanvilia.merp.domain.model.core;
using Newtonsoft.Json;

namespace pl.com.lanvilia.merp.domain.model.warehouse
{
	/*
	------- WarehouseWarehouse
	address		{address}	coreAddress_beak
	code		{code}	string
	description		{description}	string
	id		{id}	long
	isMain		{isMain}	boolean
	name		{name}	string
	warehouseType		{warehouseType}	warehouseWarehouseType_ENUM
	*/
	
	public class WarehouseWarehouse
	{
		/// <summary>
		/// Adres
		///
		/// Adres tego podmiotu
		/// </summary>
		[DataMember(Name = "address")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public CoreAddress address{ get; set; }
		
		/// <summary>
		/// Kod
		///
		/// Kod pochodzący z udokumentowanych źródeł jednoznacznie identyfikujący podmiot
		/// </summary>
		[DataMember(Name = "code")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string code{ get; set; }
		
		/// <summary>
		/// Opis
		///
		/// Opis obiektu. Opis może zawierać znaczniki HTML
		/// </summary>
		[DataMember(Name = "description")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string description{ get; set; }
		
		/// <summary>
		/// Unikatowy identyfikator obiektu
		/// </summary>
		[DataMember(Name = "id")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? id{ get; set; }
		
		[DataMember(Name = "isMain")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? isMain{ get; set; }
		
		/// <summary>
		/// Nazwa
		///
		/// Pełna nazwa obiektu
		/// </summary>
		[DataMember(Name = "name")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string name{ get; set; }
		
		[DataMember(Name = "warehouseType")]
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public warehouseWarehouseType.AlgebraicProduct warehouseType{ get; set; }

		[JsonIgnore]
		public long? Id { get { return this.id; } set { this.id = value; } }
		[JsonIgnore]
		public long? Lp { get; set; }
		[JsonIgnore]
		public string Name { get { return this.name; } set { this.name = value; } }
		[JsonIgnore]
		public string Symbol { get { return this.code; } set { this.code = value; } }
		[JsonIgnore]
		public string Address { get; set; }
		[JsonIgnore]
		public string Phone { get; set; }
		[JsonIgnore]
		public string Email { get; set; }
		[JsonIgnore]
		public string Region { get; set; }

		public override string ToString()
		{
			return name;
		}

	}
}
