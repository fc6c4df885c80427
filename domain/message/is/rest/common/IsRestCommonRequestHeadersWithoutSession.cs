/*
 * Holds the headers of a request sent without a session, carrying only a client, which Json.NET
 * omits when null; it is the headers type of IsRestCommonRequestWithoutSession.
 */
using Newtonsoft.Json;
using pl.com.lanvilia.merp.domain.model.core;
using System.Runtime.Serialization;

namespace pl.com.lanvilia.merp.domain.message.@is.rest.common
{
    [DataContract]
    public class IsRestCommonRequestHeadersWithoutSession
    {
        private CoreClient client_;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "client") ]
        public CoreClient client
        {
            get { return this.client_; }
            set { this.client_ = value; }
        }
    }
}
