/*
 * Holds only a uuid string, stored unchecked, which Json.NET leaves out of its output whenever the
 * value is null.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
namespace pl.com.lanvilia.merp.domain.model.core {
    public class CoreTransactionGroup {
       
           
        #region fields

        string _uuid=default(string);
        #endregion fields

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [DataMember(Name = "uuid")]
        public string uuid { get => _uuid; set => _uuid = value; }
    }
}
