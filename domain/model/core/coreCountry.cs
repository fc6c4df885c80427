/*
 * Defines a country as a product of a name, two alpha codes, a numeric code and an id. Equality
 * compares every field except code, the hash is taken from id alone, and the string form is the
 * name.
 */
namespace pl.com.lanvilia.merp.domain.model.core {
   using Newtonsoft.Json;
   using System;
   using System.Collections.Generic;
   using System.Runtime.Serialization;

   public class coreCountry {
      public class AlgebraicProduct {
         private String alpha2_;

         [DataMember(Name = "alpha2")]
         [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
         public String alpha2 {
            get { return alpha2_; }
            set { alpha2_ = value; }
         }

         private String alpha3_;

         [DataMember(Name = "alpha3")]
         [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
         public String alpha3 {
            get { return alpha3_; }
            set { alpha3_ = value; }
         }

         private Nullable<Int64> code_;

         [DataMember(Name = "code")]
         [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
         public Nullable<Int64> code {
            get { return code_; }
            set { code_ = value; }
         }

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

         /// <summary>
         /// code plays no part here: two countries that match in name, alpha2, alpha3 and id but
         /// have codes 1 and 2 are Equals-equal. The HasValue check tells a null id apart from an
         /// id of 0.
         /// </summary>
         public override Boolean Equals(Object obj) {
            var c = obj as AlgebraicProduct;
            return c != null &&
              this
              .name == c
              .name &&
              this
              .alpha2 == c
              .alpha2 &&
              this
              .alpha3 == c
              .alpha3 &&
              this
              .id
              .GetValueOrDefault() == c
              .id
              .GetValueOrDefault() &&
              this
              .id
              .HasValue == c
              .id
              .HasValue;
         }

         /// <summary>
         /// Uses only id, which every pair of equal instances shares, so the hash stays consistent
         /// with Equals. A null id hashes to 0, the same as an id of 0.
         /// </summary>
         public override Int32 GetHashCode() {
            return this
              .id
              .GetHashCode();
         }

         /// <summary>
         /// Returns name directly, so it returns null when name is unset.
         /// </summary>
         public override String ToString() {
            return name;
         }
      }
   }
}
