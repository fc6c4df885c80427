/*
 * Describes an organizational unit with its addresses, functional persons, code, names, level and
 * id, ready for JSON and data-contract serialization. Json.NET leaves out any property that is
 * null. The unit points to its parent only through the numeric parentId, not through an object
 * reference. Its level is a full coreOrgUnitLevel product rather than an id.
 */
namespace pl.com.lanvilia.merp.domain.model.core
{
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

   public class CoreOrgUnit 
  {
	/// <summary>
	/// Neither list is created by the class. A new unit has null addresses and functionalPersons,
	/// so callers must assign a list before adding to it. While a list is null it is left out of
	/// the JSON.
	/// </summary>
	private List<CoreAddress> addresses_;
	
	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="addresses")]
	public List<CoreAddress> addresses
	 {
		get{return addresses_;}
		set{ addresses_ = value; }
	}
	
	private String code_;
	
	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="code")]
	public String code
	 {
		get{return code_;}
		set{ code_ = value; }
	}
	
	private List<CoreFunctionalPerson> functionalPersons_;
	
	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="functionalPersons")]
	public List<CoreFunctionalPerson> functionalPersons
	 {
		get{return functionalPersons_;}
		set{ functionalPersons_ = value; }
	}
	
	private Nullable<Int64> id_;
	
	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="id")]
	public Nullable<Int64> id
	 {
		get{return id_;}
		set{ id_ = value; }
	}
	
	/// <summary>
	/// The embedded level uses coreOrgUnitLevel.AlgebraicProduct equality. That comparison checks
	/// id, name, code, level and shortName but ignores the level's tpe.
	/// </summary>
	private coreOrgUnitLevel.AlgebraicProduct level_;
	
	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="level")]
	public coreOrgUnitLevel.AlgebraicProduct level
	 {
		get{return level_;}
		set{ level_ = value; }
	}
	
	private String name_;
	
	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="name")]
	public String name
	 {
		get{return name_;}
		set{ name_ = value; }
	}
	
	private Nullable<Int64> parentId_;
	
	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="parentId")]
	public Nullable<Int64> parentId
	 {
		get{return parentId_;}
		set{ parentId_ = value; }
	}
	
	private String shortName_;
	
	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="shortName")]
	public String shortName
	 {
		get{return shortName_;}
		set{ shortName_ = value; }
	}

   }
}
