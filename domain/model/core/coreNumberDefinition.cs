/*
 * Carries the settings of a numbering definition in a nested AlgebraicProduct: id, code, prefix,
 * two separators, postfix and number format. Each setting is serialized under its own name, and
 * Json.NET omits the ones that are null. Equality compares the values of all seven fields.
 */
namespace pl.com.lanvilia.merp.domain.model.core
{
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

/// <summary>
/// The outer class has no members of its own; it only gives AlgebraicProduct its qualified name.
/// </summary>
public class coreNumberDefinition{
   public class AlgebraicProduct{
     private Nullable<Int64> id_;
     private String code_;
     private String prefix_;
     private String firstSeparator_;
     private String secondSeparator_;
     private String postfix_;
     private String numberFormat_;

	 [JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="id")]
	public Nullable<Int64> id
	 {
		get{return id_;}
		set{ id_ = value; }
	}
	
	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="code")]
	public String code
	 {
		get{return code_;}
		set{ code_ = value; }
	}
	
	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="prefix")]
	public String prefix
	 {
		get{return prefix_;}
		set{ prefix_ = value; }
	}
	
	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="firstSeparator")]
	public String firstSeparator
	 {
		get{return firstSeparator_;}
		set{ firstSeparator_ = value; }
	}
	
	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="secondSeparator")]
	public String secondSeparator
	 {
		get{return secondSeparator_;}
		set{ secondSeparator_ = value; }
	}
	
	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="postfix")]
	public String postfix
	 {
		get{return postfix_;}
		set{ postfix_ = value; }
	}

	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="numberFormat")]
	public String numberFormat
	 {
		get{return numberFormat_;}
		set{ numberFormat_ = value; }
	}

      /// <summary>
      /// Equal only when obj is an AlgebraicProduct and all seven fields match. The strings are
      /// compared with ==, which is an ordinal, case-sensitive value comparison. The nullable ids
      /// are equal when both are null or both hold the same number. Example: two definitions with
      /// null ids and identical strings are equal, but an id of 5 against a null id is not. A null
      /// obj or any other type gives false.
      /// </summary>
      public override bool Equals(Object obj) {
         var p = obj as AlgebraicProduct;

         return       p != null
                   && id == p.id
                   && code == p.code
                   && prefix == p.prefix
                   && firstSeparator == p.firstSeparator
                   && secondSeparator == p.secondSeparator
                   && postfix == p.postfix
                   && numberFormat == p.numberFormat
         ;
      }
   }
}
}
