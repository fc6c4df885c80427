namespace pl.com.lanvilia.merp.domain.model.core
{
  using System;
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;
  using System.Runtime.Serialization;
  using System.Runtime.Serialization.Json;

  /// <summary>
  /// Electronic address.
  /// </summary>
  public class CoreElectronicAddress
  {
    /// <summary>
    /// ID
    /// </summary>
    [DataMember( Name = "id" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
    public Nullable<long> id { get; set; }
    /// <summary>
    /// Number
    /// </summary>
    [DataMember( Name = "number" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
    public string number { get; set; }
    /// <summary>
    /// Address type.
    /// </summary>
    [DataMember( Name = "tpe" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
    public coreElectronicAddressType.AlgebraicSum tpe { get; set; }

  }

}
