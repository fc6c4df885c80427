using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.domain.model.auth
{
  [DataContract]
  public class AuthSession
  {
    DateTime? _creationTime = null;
    /// <summary>
    /// Gets or Sets creationTime
    /// </summary>
    [DataMember(Name="creationTime")]
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public DateTime? creationTime { get { return _creationTime; } set { _creationTime = value; } }

    long? _id = null;
    /// <summary>
    /// Gets or Sets id
    /// </summary>
    [DataMember(Name="id")]
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? id { get { return _id; } set { _id = value; } }

    CoreUser _user = null;
    /// <summary>
    /// Gets or Sets user
    /// </summary>
    [DataMember(Name="user")]
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public CoreUser user { get { return _user; } set { _user = value; } }

    string _uuid = null;
    /// <summary>
    /// Gets or Sets uuid
    /// </summary>
    [DataMember(Name="uuid")]
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string uuid { get { return _uuid; } set { _uuid = value; } }
  }
}
