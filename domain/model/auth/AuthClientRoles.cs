/*
 * Serializable record that ties a client to a list of roles under an id. Each property only reads
 * and writes its own backing field, and every field starts null, so Newtonsoft JSON leaves any
 * unset member out of its output.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.domain.model.auth
{
  public class AuthClientRoles
  {
    CoreClient _client = null;
    /// <summary>
    /// Gets or Sets client
    /// </summary>
    [DataMember(Name="client")]
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public CoreClient client { get { return _client; } set { _client = value; } }

    long? _id = null;
    /// <summary>
    /// Gets or Sets id
    /// </summary>
    [DataMember(Name="id")]
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? id { get { return _id; } set { _id = value; } }

    /// <summary>
    /// The getter returns null until a list is assigned, so callers have to set one before they add
    /// roles.
    /// </summary>
    List<AuthRole> _roles = null;
    /// <summary>
    /// Gets or Sets roles
    /// </summary>
    [DataMember(Name="roles")]
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<AuthRole> roles { get { return _roles; } set { _roles = value; } }

  }
}
