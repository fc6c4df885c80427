/*
 * Serializable role with an id, a name and its privileges. Each field starts null and is left out
 * of Newtonsoft JSON output while it is null. The selection flag below is kept only in memory.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace pl.com.lanvilia.merp.domain.model.auth
{
  [DataContract]
  public class AuthRole
  {
    long? _id = null;
    /// <summary>
    /// Gets or Sets id
    /// </summary>
    [DataMember(Name="id")]
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? id { get { return _id; } set { _id = value; } }

    string _name = null;
    /// <summary>
    /// Gets or Sets name
    /// </summary>
    [DataMember(Name="name")]
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string name { get { return _name; } set { _name = value; } }

    List<AuthPrivilege> _privileges = null;
    /// <summary>
    /// Gets or Sets privileges
    /// </summary>
    [DataMember(Name="privileges")]
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<AuthPrivilege> privileges { get { return _privileges; } set { _privileges = value; } }

    /// <summary>
    /// The class is a DataContract and this property has no DataMember, so both
    /// DataContractSerializer and Newtonsoft JSON skip it. It starts as false.
    /// </summary>
    public bool IsChecked { get; set; }
  }
}
