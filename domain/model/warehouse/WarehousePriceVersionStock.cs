/*
 * Carries one price-version stock record as a plain data contract with no behaviour of its own.
 */
using System.Runtime.Serialization;
using System.Web;
using System.Xml.Serialization;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.helper;
using System.Numerics;

namespace pl.com.lanvilia.merp.domain.model.warehouse
{
    public class WarehousePriceVersionStock
    {
        #region Props
        /// <summary>
        /// BigInteger is a value type, so NullValueHandling.Ignore never drops buyNetPrice or
        /// state. An unset value serializes as 0, while a null id or order is left out.
        /// </summary>
        [DataMember(Name="buyNetPrice")]
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Numerics.BigInteger buyNetPrice { get; set; }

        [DataMember(Name="id")]
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? id { get; set; }

        [DataMember(Name="order")]
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? order { get; set; }

        [DataMember(Name="state")]
        [Newtonsoft.Json.JsonProperty(NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Numerics.BigInteger state { get; set; }
        #endregion
    }
}
