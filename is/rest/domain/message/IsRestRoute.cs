/*
 * Pairs a single untyped body with an IsRestRouteHeaders block, the same headers type
 * IsRestRouteTransaction carries beside a list body; a null headers or body is omitted from
 * Json.NET output rather than written as null.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace pl.com.lanvilia.merp.@is.rest.domain.message {
    public class IsRestRoute {
        private IsRestRouteHeaders _headers;
        private Object _body;

        [DataMember(Name = "body")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Object body {
            get { return this._body; }
            set { this._body = value; }
        }

        [DataMember(Name = "headers")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public IsRestRouteHeaders headers {
            get { return this._headers; }
            set { this._headers = value; }
        }
    }
}
