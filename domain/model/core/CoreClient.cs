/*
 * Carries a client's nullable id and name for data-contract and Json.NET serialization, and omits
 * each property from JSON when it is null.
 */
namespace pl.com.lanvilia.merp.domain.model.core {
   using Newtonsoft.Json;
   using System;
   using System.Runtime.Serialization;

   [DataContract]
   public class CoreClient {
      /// <summary>
      /// An id of 0 is written; only null is skipped.
      /// </summary>
      private Nullable<Int64> id_;

      [DataMember(Name = "id")]
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public Nullable<Int64> id {
         get { return id_; }
         set { id_ = value; }
      }

      private String name_;

      [DataMember(Name = "name")]
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public String name {
         get { return name_; }
         set { name_ = value; }
      }
   }
}
