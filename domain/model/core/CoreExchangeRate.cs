namespace pl.com.lanvilia.merp.domain.model.core
{
  using System;
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;
  using System.Runtime.Serialization;
  using System.Runtime.Serialization.Json;
  using System.Numerics;
  using pl.com.lanvilia.merp.domain.model.core;

  /// <summary>
  /// CoreExchangeRate.
  /// </summary>
  public class CoreExchangeRate
  {
    /// <summary>
    /// Buy rate.
    /// </summary>
    [DataMember( Name = "buyRate" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
    public Nullable<decimal> buyRate { get; set; }
    /// <summary>
    /// currency.
    /// </summary>
    [DataMember( Name = "currency" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
    public coreCurrency.AlgebraicProduct currency { get; set; }
    /// <summary>
    /// dateFrom.
    /// </summary>
    [DataMember( Name = "dateFrom" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
    public DateTime dateFrom { get; set; }
    /// <summary>
    /// dateTo.
    /// </summary>
    [DataMember( Name = "dateTo" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
    public DateTime dateTo { get; set; }
    /// <summary>
    /// id.
    /// </summary>
    [DataMember( Name = "id" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
    public Nullable<long> id { get; set; }
    /// <summary>
    /// Rate.
    /// </summary>
    [DataMember( Name = "rate" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
    public decimal rate { get; set; }
    /// <summary>
    /// Sale rate.
    /// </summary>
    [DataMember( Name = "saleRate" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
    public decimal saleRate { get; set; }

  }
}
