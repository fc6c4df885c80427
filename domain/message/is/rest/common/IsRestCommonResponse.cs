/*
 * Wraps a response: an untyped content body and IsRestCommonResponseHeaders, in the same content
 * and headers layout as the request wrappers, with null members dropped by Json.NET.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace pl.com.lanvilia.merp.domain.message.@is.rest.common
{
    [DataContract]
    public class IsRestCommonResponse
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
        /// If headers is left null, the JSON has no headers key, so a reader cannot count on a
        /// status being present.
        /// </summary>
        private IsRestCommonResponseHeaders headers_;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "headers") ]
        public IsRestCommonResponseHeaders headers
        {
            get { return this.headers_; }
            set { this.headers_ = value; }
        }
    }
}
