/*
 * Describes a bank as a flat record of identifying strings and numbers plus two nested lists,
 * addresses and functionalPersons. Every property can be null and is left out of JSON when null.
 * The class has no validation or logic, so it accepts any mix of set and unset fields.
 */
namespace pl.com.lanvilia.merp.domain.model.core {
   using Newtonsoft.Json;
   using System;
   using System.Collections.Generic;
   using System.Runtime.Serialization;
   using pl.com.lanvilia.merp.ui.helper;

   [DataContract]
   public class CoreBank {
      /// <summary>
      /// A null list is omitted from JSON, while an empty list is written as [], so readers must
      /// treat both as meaning no addresses. When the JSON being read lacks this key, the property
      /// stays null after deserialization.
      /// </summary>
      private List<CoreAddress> addresses_;

      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      [DataMember(Name = "addresses")]
      public List<CoreAddress> addresses {
         get { return addresses_; }
         set { addresses_ = value; }
      }

      /// <summary>
      /// A nullable Int64, so a missing value and 0 are distinct: null is skipped on output and 0
      /// is written.
      /// </summary>
      private Nullable<Int64> billingNumber_;

      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      [DataMember(Name = "billingNumber")]
      public Nullable<Int64> billingNumber {
         get { return billingNumber_; }
         set { billingNumber_ = value; }
      }

      private String code_;

      [DataMember(Name = "code")]
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public String code {
         get { return code_; }
         set { code_ = value; }
      }

      private String comments_;

      [DataMember(Name = "comments")]
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public String comments {
         get { return comments_; }
         set { comments_ = value; }
      }

      /// <summary>
      /// The same null-versus-empty rule as for addresses applies to this list.
      /// </summary>
      private List<CoreFunctionalPerson> functionalPersons_;

      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      [DataMember(Name = "functionalPersons")]
      public List<CoreFunctionalPerson> functionalPersons {
         get { return functionalPersons_; }
         set { functionalPersons_ = value; }
      }

      /// <summary>
      /// Null for a bank that has not yet been given an id, and in that case it is left out of JSON
      /// entirely rather than written as null.
      /// </summary>
      private Nullable<Int64> id_;

      [DataMember(Name = "id")]
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public Nullable<Int64> id {
         get { return id_; }
         set { id_ = value; }
      }

      private String marketingName_;

      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      [DataMember(Name = "marketingName")]
      public String marketingName {
         get { return marketingName_; }
         set { marketingName_ = value; }
      }

      private String name_;

      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      [DataMember(Name = "name")]
      public String name {
         get { return name_; }
         set { name_ = value; }
      }

      private String orgUnitName_;

      [DataMember(Name = "orgUnitName")]
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public String orgUnitName {
         get { return orgUnitName_; }
         set { orgUnitName_ = value; }
      }

      private String orgUnitShortName_;

      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      [DataMember(Name = "orgUnitShortName")]
      public String orgUnitShortName {
         get { return orgUnitShortName_; }
         set { orgUnitShortName_ = value; }
      }

      /// <summary>
      /// Stored as one string; the class does not split or parse it.
      /// </summary>
      private String symbols_;

      [DataMember(Name = "symbols")]
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public String symbols {
         get { return symbols_; }
         set { symbols_ = value; }
      }
   }
}
