namespace pl.com.lanvilia.merp.domain.model.core
{
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;
  using pl.com.lanvilia.merp.domain.model.core;
  using System.Runtime.Serialization;
  using System.Runtime.Serialization.Json;
  /// <summary>
  /// Failure.
  /// </summary>
  [DataContract]
  public class CoreFailure
  {
    /// <summary>
    /// Failure code.
    /// </summary>
    [DataMember( Name = "code" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
    public coreFailureCode.AlgebraicSum code { get; set; }
    /// <summary>
    /// Failure message.
    /// </summary>
    [DataMember( Name = "message" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
    public string message { get; set; }

  }
}
