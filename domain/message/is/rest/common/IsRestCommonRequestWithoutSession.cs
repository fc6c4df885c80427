/*
 * Wraps a request made without a session, shaped like IsRestCommonRequestWithSession except that
 * its headers hold only a client; Json.NET skips null members.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace pl.com.lanvilia.merp.domain.message.@is.rest.common
{
    [DataContract]
    public class IsRestCommonRequestWithoutSession
    {
        private object content_;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "content") ]
        public object content
        {
            get { return this.content_; }
            set { this.content_ = value; }
        }


        /// <summary>
        /// This type is the only difference from the session variant, so the JSON differs just by
        /// the missing session key.
        /// </summary>
        private IsRestCommonRequestHeadersWithoutSession headers_;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "headers") ]
        public IsRestCommonRequestHeadersWithoutSession headers
        {
            get { return this.headers_; }
            set { this.headers_ = value; }
        }
    }
}
