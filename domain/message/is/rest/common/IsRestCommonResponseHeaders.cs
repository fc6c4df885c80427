/*
 * Holds the header block of IsRestCommonResponse: a single status value of type
 * coreStatus.AlgebraicSum, written under the name status.
 */
using Newtonsoft.Json;
using static pl.com.lanvilia.merp.domain.model.core.coreStatus;
using System.Runtime.Serialization;

namespace pl.com.lanvilia.merp.domain.message.@is.rest.common
{
    [DataContract]
    public class IsRestCommonResponseHeaders
    {
        /// <summary>
        /// Serialized under the name status; Json.NET skips it only when the value is null.
        /// </summary>
        private model.core.coreStatus.AlgebraicSum status_;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "status") ]
        public model.core.coreStatus.AlgebraicSum status
        {
            get { return this.status_; }
            set { this.status_ = value; }
        }
    }
}
