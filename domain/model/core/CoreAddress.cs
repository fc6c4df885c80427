/*
 * Models an address whose details live in an untyped extensionContent, tagged by one of two
 * predefined extensionType values and keyed by a nullable id. Null properties are left out of
 * JSON. coreAddressExtensionType builds its set and its id lookup from its static values in
 * declaration order.
 */
namespace pl.com.lanvilia.merp.domain.model.core {
   using Newtonsoft.Json;
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Runtime.Serialization;
   using pl.com.lanvilia.merp.ui.helper;

   [DataContract]
   public class CoreAddress {
      /// <summary>
      /// Typed as Object, so Json.NET yields a JObject here unless type names are carried in the
      /// JSON. Nothing in the class checks this value against extensionType.
      /// </summary>
      private Object extensionContent_;

      [DataMember(Name = "extensionContent")]
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public Object extensionContent {
         get { return extensionContent_; }
         set { extensionContent_ = value; }
      }

      private coreAddressExtensionType.AlgebraicSum extensionType_;

      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      [DataMember(Name = "extensionType")]
      public coreAddressExtensionType.AlgebraicSum extensionType {
         get { return extensionType_; }
         set { extensionType_ = value; }
      }

      private Nullable<Int64> id_;

      [DataMember(Name = "id")]
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public Nullable<Int64> id {
         get { return id_; }
         set { id_ = value; }
      }
   }

   public static class coreAddressExtensionType {
      public class AlgebraicSum : Helper.AlgebraicSum { }
      public static AlgebraicSum administration = new AlgebraicSum {
         id = "coreAddressExtensionType.administration" ,
      };
      public static AlgebraicSum electronic = new AlgebraicSum {
         id = "coreAddressExtensionType.electronic" ,
      };
      public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum> {
         administration ,
         electronic ,
      };
      /// <summary>
      /// Static initializers run in textual order, so seq and map must stay below the values they
      /// use. ToDictionary throws if two values share an id.
      /// </summary>
      public static Dictionary<String , AlgebraicSum> map = seq.ToDictionary(asum => asum.id , asum => asum);
   }
}
