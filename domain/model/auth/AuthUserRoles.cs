/*
 * Holds an optional id, a list of roles and a user together; Newtonsoft JSON leaves out any of
 * these properties that is null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.domain.model.auth
{
    public class AuthUserRoles
    {
        /// <summary>
        /// The id is nullable, so an unset id is left out of the JSON instead of being written as
        /// zero.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "id")]
        public Int64? id { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "roles")]
        public List<AuthRole> roles { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "user")]
        public CoreUser user { get; set; }
    }
}
