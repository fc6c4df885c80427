/*
 * Holds a code together with an id and nullable year, month and number fields. All are plain
 * get/set properties and are omitted from JSON when null.
 */
namespace pl.com.lanvilia.merp.domain.model.core {
   using Newtonsoft.Json;
   using System;
   using System.Runtime.Serialization;

   public class CoreCounter {
      private String code_;

      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      [DataMember(Name = "code")]
      public String code {
         get { return code_; }
         set { code_ = value; }
      }

      private Nullable<Int64> id_;

      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      [DataMember(Name = "id")]
      public Nullable<Int64> id {
         get { return id_; }
         set { id_ = value; }
      }

      /// <summary>
      /// An Int64 with no range check, so values such as 0, 13 or a negative month are stored as
      /// given. Null means unset and is not serialized.
      /// </summary>
      private Nullable<Int64> month_;

      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      [DataMember(Name = "month")]
      public Nullable<Int64> month {
         get { return month_; }
         set { month_ = value; }
      }

      /// <summary>
      /// The class has no method that changes number; it changes only through the setter.
      /// </summary>
      private Nullable<Int64> number_;

      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      [DataMember(Name = "number")]
      public Nullable<Int64> number {
         get { return number_; }
         set { number_ = value; }
      }

      private Nullable<Int64> year_;

      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      [DataMember(Name = "year")]
      public Nullable<Int64> year {
         get { return year_; }
         set { year_ = value; }
      }
   }
}
