/*
 * Holds one person's names, identity numbers, e-mail and addresses as a plain serializable data
 * object with no behavior. Each value sits in a private field behind a get/set property, and the
 * attributes on those properties decide what either serializer writes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
namespace pl.com.lanvilia.merp.domain.model.core {
    /// <summary>
    /// Because the class has DataContract, both the data contract serializer and Json.NET take only
    /// members marked DataMember, so a new property needs that attribute to be written or read.
    /// </summary>
    [DataContract]
    public class CorePerson {
      
        #region fields

        List<CoreAddress> _addresses=default(List<CoreAddress>);    string _firstName=default(string);         Nullable<Int64> _id=default(Nullable<Int64>);       string _idCard=default(string);
        string _lastName=default(string);             string _secondName=default(string);          string _socialNo=default(string);   string _email;
        #endregion fields

        /// <summary>
        /// NullValueHandling.Ignore drops a null list from Json.NET output, while an empty list is
        /// still written as [].
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "addresses")]
        public List<CoreAddress> addresses { get => _addresses; set => _addresses = value;}

        [DataMember(Name = "firstName")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string firstName { get => _firstName; set => _firstName = value; }

        [DataMember(Name = "id")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Nullable<Int64> id { get => _id; set => _id = value; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "idCard")]
        public string idCard { get => _idCard;set => _idCard = value; }

        [DataMember(Name = "lastName")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string lastName { get => _lastName; set => _lastName = value;  }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "secondName")]
        public string secondName { get => _secondName; set => _secondName = value; }

        [DataMember(Name = "socialNo")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string socialNo { get => _socialNo; set => _socialNo = value; }
        /// <summary>
        /// email carries no DataMember or JsonProperty attribute, so under the class's opt-in
        /// contract neither serializer writes or reads it.
        /// </summary>
        public string email { get => _email; set => _email = value; }
    }
}
