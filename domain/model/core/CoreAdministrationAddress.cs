/*
 * Holds the parts of a postal address as nullable strings, plus a country and a voivodeship given
 * as product objects and a kind, tpe, taken from coreAdministrationAddressType. Each property is
 * omitted from JSON when null, so a partial address writes only the fields that were set. The
 * companion class exposes five values, a set of them and a map keyed by id, all built in
 * declaration order.
 */
namespace pl.com.lanvilia.merp.domain.model.core {
   using Newtonsoft.Json;
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Runtime.Serialization;
   using pl.com.lanvilia.merp.ui.helper;

   public class CoreAdministrationAddress {
      private String city_;

      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      [DataMember(Name = "city")]
      public String city {
         get { return city_; }
         set { city_ = value; }
      }

      /// <summary>
      /// coreCountry.AlgebraicProduct overrides Equals but not ==, so compare countries with
      /// Equals. Two separately deserialized copies with the same id, name and alpha codes are
      /// Equals-equal, yet == returns false for them.
      /// </summary>
      private coreCountry.AlgebraicProduct country_;

      [DataMember(Name = "country")]
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public coreCountry.AlgebraicProduct country {
         get { return country_; }
         set { country_ = value; }
      }

      /// <summary>
      /// Kept as a string, so values such as "12A" or "3/5" survive unchanged; the same holds for
      /// houseNo.
      /// </summary>
      private String flatNo_;

      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      [DataMember(Name = "flatNo")]
      public String flatNo {
         get { return flatNo_; }
         set { flatNo_ = value; }
      }

      private String houseNo_;

      [DataMember(Name = "houseNo")]
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public String houseNo {
         get { return houseNo_; }
         set { houseNo_ = value; }
      }

      private Nullable<Int64> id_;

      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      [DataMember(Name = "id")]
      public Nullable<Int64> id {
         get { return id_; }
         set { id_ = value; }
      }

      /// <summary>
      /// A string rather than a number, so a leading zero, as in "05-077", is kept.
      /// </summary>
      private String postCode_;

      [DataMember(Name = "postCode")]
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public String postCode {
         get { return postCode_; }
         set { postCode_ = value; }
      }

      private String street_;

      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      [DataMember(Name = "street")]
      public String street {
         get { return street_; }
         set { street_ = value; }
      }

      /// <summary>
      /// The expected values are the five static instances below, but the setter accepts any
      /// AlgebraicSum instance, including a new one with an id that is not listed.
      /// </summary>
      private coreAdministrationAddressType.AlgebraicSum tpe_;

      [DataMember(Name = "tpe")]
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public coreAdministrationAddressType.AlgebraicSum tpe {
         get { return tpe_; }
         set { tpe_ = value; }
      }

      private coreVoivodeship.AlgebraicProduct voivodeship_;

      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      [DataMember(Name = "voivodeship")]
      public coreVoivodeship.AlgebraicProduct voivodeship {
         get { return voivodeship_; }
         set { voivodeship_ = value; }
      }
   }

   public class coreAdministrationAddressType {
      public class AlgebraicSum : Helper.AlgebraicSum { }
      public static AlgebraicSum correspondence = new AlgebraicSum {
         id = "coreAdministrationAddressType.correspondence" ,
      };
      public static AlgebraicSum delivery = new AlgebraicSum {
         id = "coreAdministrationAddressType.delivery" ,
      };
      public static AlgebraicSum legal = new AlgebraicSum {
         id = "coreAdministrationAddressType.legal" ,
      };
      public static AlgebraicSum registration = new AlgebraicSum {
         id = "coreAdministrationAddressType.registration" ,
      };
      public static AlgebraicSum residence = new AlgebraicSum {
         id = "coreAdministrationAddressType.residence" ,
      };
      public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum> {
         correspondence ,
         delivery ,
         legal ,
         registration ,
         residence ,
      };
      /// <summary>
      /// Maps each id string to its value, so "coreAdministrationAddressType.legal" gives legal.
      /// The indexer throws KeyNotFoundException for an unknown id, so use TryGetValue when the
      /// input may not match.
      /// </summary>
      public static Dictionary<String , AlgebraicSum> map = seq.ToDictionary(asum => asum.id , asum => asum);
   }
}
