using System.Runtime.Serialization;
using Newtonsoft.Json;
using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.domain.model.auth
{
  [DataContract]
  public class AuthPrivilege
  {
    long? _id = null;
    /// <summary>
    /// Gets or Sets id
    /// </summary>
    [DataMember(Name="id")]
    public long? id { get { return _id; } set { _id = value; } }

    coreEntityType.AlgebraicSum _entityType = null;
    /// <summary>
    /// Gets or Sets entityType
    /// </summary>
    [DataMember(Name="entityType")]
    public coreEntityType.AlgebraicSum entityType { get { return _entityType; } set { _entityType = value; } }

    coreOperation.AlgebraicSum _operation = null;
    /// <summary>
    /// Gets or Sets operation
    /// </summary>
    [DataMember(Name="operation")]
    public coreOperation.AlgebraicSum operation { get { return _operation; } set { _operation = value; } }
  }
}
