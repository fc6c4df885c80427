/*
 * Holds an entity type and a payload as untyped objects; Json.NET leaves out either one when it is
 * null, so a partly filled instance serializes with fewer keys.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace pl.com.lanvilia.merp.@is.rest.domain.message {
    public class EsbRouteBasicMode {
        private Object _entityType;
        private Object _payload;

        /// <summary>
        /// Typed as Object, so any value is accepted, and Json.NET writes whatever runtime type is
        /// assigned.
        /// </summary>
        [DataMember(Name = "entityType")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Object entityType {
            get { return this._entityType; }
            set { this._entityType = value; }
        }

        [DataMember(Name = "payload")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Object payload {
            get { return this._payload; }
            set { this._payload = value; }
        }
    }
}
