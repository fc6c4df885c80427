/*
 * Holds the headers of a request sent with a session: a client and a session, each serialized
 * under a lowercase name and dropped from Json.NET output when null.
 */
using Newtonsoft.Json;
using pl.com.lanvilia.merp.domain.model.auth;

namespace pl.com.lanvilia.merp.domain.message.@is.rest.common
{
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;

    [DataContract]
    public class IsRestCommonRequestHeadersWithSession
    {
        private model.core.CoreClient client_;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "client") ]
        public model.core.CoreClient client
        {
            get { return this.client_; }
            set { this.client_ = value; }
        }

        /// <summary>
        /// Nothing ties session to client here; either may be null, and Json.NET then simply leaves
        /// that key out.
        /// </summary>
        private pl.com.lanvilia.merp.domain.model.auth.AuthSession session_;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "session") ]
        public pl.com.lanvilia.merp.domain.model.auth.AuthSession session
        {
            get { return this.session_; }
            set { this.session_ = value; }
        }
    }
}
