namespace pl.com.lanvilia.merp.domain.model.core
{
  using System;
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;
  using pl.com.lanvilia.merp.domain.model.core;
  using System.Runtime.Serialization;
  using System.Runtime.Serialization.Json;

  /// <summary>
  /// Functional person.
  /// </summary>
  [DataContract]
  public class CoreFunctionalPerson
  {
    /// <summary>
    /// Personal data.
    /// </summary>
    [DataMember( Name = "data" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
    public CorePerson data { get; set; }
    /// <summary>
    /// Functional start.
    /// </summary>
    [DataMember( Name = "dateFrom" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
    public Nullable<DateTime> dateFrom { get; set; }
    /// <summary>
    /// functional end.
    /// </summary>
    [DataMember( Name = "dateTo" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
    public Nullable<DateTime> dateTo { get; set; }
    /// <summary>
    /// ID
    /// </summary>
    [DataMember( Name = "id" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
    public Nullable<long> id { get; set; }
    /// <summary>
    /// Functional person role.
    /// </summary>
    [DataMember( Name = "role" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
    public coreFunctionalPersonRole.AlgebraicProduct role { get; set; }

  }
}
