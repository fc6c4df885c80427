namespace pl.com.lanvilia.merp.domain.model.core
{
  using System;
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;
  using System.Runtime.Serialization;
  using System.Runtime.Serialization.Json;
  using System.Collections.Generic;
  using pl.com.lanvilia.merp.domain.model.core;

  /// <summary>
  /// CoreExchangeRateTable.
  /// </summary>
  public class CoreExchangeRateTable
  {
    /// <summary>
    /// baseCurrency.
    /// </summary>
    [DataMember( Name = "baseCurrency" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
    public coreCurrency.AlgebraicProduct baseCurrency { get; set; }
    /// <summary>
    /// code.
    /// </summary>
    [DataMember( Name = "code" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
    public string code { get; set; }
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
    /// Description.
    /// </summary>
    [DataMember( Name = "description" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
    public string description { get; set; }
    /// <summary>
    /// Exchange rates.
    /// </summary>
    [DataMember( Name = "exchangeRates" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
    public List<CoreExchangeRate> exchangeRates { get; set; }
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
