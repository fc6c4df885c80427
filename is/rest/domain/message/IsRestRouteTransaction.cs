/*
 * Carries the same IsRestRouteHeaders as IsRestRoute but with a list body, so one header block can
 * go with several untyped items; an empty list is still written as an empty array, while a null
 * list is left out.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace pl.com.lanvilia.merp.@is.rest.domain.message {
    public class IsRestRouteTransaction {
        private IsRestRouteHeaders _headers;
        private List<object> _body;

        [DataMember(Name = "body")]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<object> body {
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
