/*
 * Describes a currency as a nested AlgebraicProduct, serialized under the same property names by
 * DataContract and Json.NET, with Json.NET leaving out null properties. Equality compares all six
 * properties, while hashing uses only the id. CoreExchangeRate and CoreExchangeRateTable hold it
 * as currency and baseCurrency.
 */
namespace pl.com.lanvilia.merp.domain.model.core
{
  using System;
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;
  using System.Runtime.Serialization;
  using System.Runtime.Serialization.Json;
  using core = pl.com.lanvilia.merp.domain.model.core;
  using Helper = pl.com.lanvilia.merp.ui.helper;
  /// <summary>
  /// Currency.
  /// </summary>
  public class coreCurrency
  {
    /// <summary>
    /// Algebraic product for currency.
    /// </summary>
    public class AlgebraicProduct
    {
      /// <summary>
      /// Currency.
      /// </summary>
      [DataMember( Name = "currency" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
      public string currency { get; set; }
      /// <summary>
      /// ID
      /// </summary>
      [DataMember( Name = "id" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
      public Nullable<long> id { get; set; }
      /// <summary>
      /// Name
      /// </summary>
      [DataMember( Name = "name" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
      public string name { get; set; }
      /// <summary>
      /// Number
      /// </summary>
      [DataMember( Name = "number" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
      public string number { get; set; }
      /// <summary>
      /// Precision
      /// </summary>
      [DataMember( Name = "precision" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
      public Nullable<long> precision { get; set; }
      /// <summary>
      /// Symbol
      /// </summary>
      [DataMember( Name = "symbol" ), JsonProperty( NullValueHandling = NullValueHandling.Ignore )]
      public string symbol { get; set; }
      /// <summary>
      /// Returns false for null or any other type. Nullable fields compare with lifted ==, so two
      /// nulls match but null never matches a value; strings compare by content.
      /// </summary>
      public override bool Equals( object obj )
      {
        AlgebraicProduct p = obj as AlgebraicProduct;
        return ( p != null
                 && id == p.id
                 && name == p.name
                 && currency == p.currency
                 && number == p.number
                 && precision == p.precision
                 && symbol == p.symbol );
      }

      /// <summary>
      /// Only id is hashed, which keeps equal objects on equal hashes because Equals also requires
      /// equal ids. Every instance with a null id hashes to 0, and changing id while the object is
      /// in a hash set strands it under its old hash.
      /// </summary>
      public override int GetHashCode()
      {
        return id.GetHashCode();
      }

      /// <summary>
      /// Returns name, which is null when no name was set.
      /// </summary>
      public override string ToString()
      {
        return name;
      }
    }
  }

}
