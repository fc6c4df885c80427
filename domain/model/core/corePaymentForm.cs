/*
 * Holds a payment form's code, id and name in a nested AlgebraicProduct. Each is serialized under
 * its own name, and Json.NET omits the ones that are null. It compares by value and displays as
 * its name.
 */
namespace pl.com.lanvilia.merp.domain.model.core
{
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

public class corePaymentForm{
   public class AlgebraicProduct{
	private String code_;
	
	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="code")]
	public String code
	 {
		get{return code_;}
		set{ code_ = value; }
	}
	private Nullable<Int64> id_;
	
	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="id")]
	public Nullable<Int64> id
	 {
		get{return id_;}
		set{ id_ = value; }
	}
	private String name_;
	
	[JsonProperty(NullValueHandling=NullValueHandling.Ignore) , DataMember(Name="name")]
	public String name
	 {
		get{return name_;}
		set{ name_ = value; }
	}


      /// <summary>
      /// Equal only when obj is an AlgebraicProduct whose id, name and code all match. Two null ids
      /// count as matching, and a null obj gives false.
      /// </summary>
      public override bool Equals(Object obj) {
         var p = obj as AlgebraicProduct;

         return       p != null
                   && id == p.id
                   && name == p.name
                   && code == p.code
         ;
      }

      /// <summary>
      /// Returns the name alone, so a form with no name shows as null wherever ToString is used.
      /// </summary>
      public override String ToString(){ return name;}
   }
}
}
