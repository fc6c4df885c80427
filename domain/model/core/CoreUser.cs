/*
 * Carries a user record as plain properties: an avatar string, a nullable numeric id, login and
 * password strings, and a linked CorePerson. It has no logic of its own, and when serialized with
 * Json.NET any property that is null is left out of the JSON instead of being written as null.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace pl.com.lanvilia.merp.domain.model.core
{
    public class CoreUser
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "avatar")]
        public string avatar
        {
            get;
            set;
        }

        [DataMember(Name = "id")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<long> id
        {
            get;
            set;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "login")]
        public string login
        {
            get;
            set;
        }

        [DataMember(Name = "password")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string password
        {
            get;
            set;
        }

        /// <summary>
        /// The linked person is serialized as a whole object nested inside the user's JSON.
        /// </summary>
        [DataMember(Name = "person")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public CorePerson person
        {
            get;
            set;
        }


    }
}
