namespace pl.com.lanvilia.merp.domain.model.core
{
  using System;
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;
  using System.Runtime.Serialization;
  using System.Runtime.Serialization.Json;

  /// <summary>
  /// Functional person role.
  /// </summary>
  public class coreFunctionalPersonRole
  {
    /// <summary>
    /// Algebraic product.
    /// </summary>
    public class AlgebraicProduct
    {
      /// <summary>
      /// ID
      /// </summary>
      [DataMember( Name = "id" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
      public Nullable<long> id { get; set; }
      /// <summary>
      /// Name.
      /// </summary>
      [DataMember( Name = "name" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
      public string name { get; set; }

    }
  }
}
