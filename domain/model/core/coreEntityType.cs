/*
 * Enumerates twenty-five entity types as shared AlgebraicSum instances whose ids join the class
 * name and the field name. seq gathers them and map indexes them by id, so callers can turn an id
 * string back into the shared instance. The nested AlgebraicSum adds nothing to its base.
 */
namespace pl.com.lanvilia.merp.domain.model.core
{
  using System;
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;
  using System.Runtime.Serialization.Json;
  using System.Collections.Generic;
  using System.Linq;
  using Helper = pl.com.lanvilia.merp.ui.helper;

  /// <summary>
  /// Type of entity.
  /// </summary>
  public class coreEntityType
  {
    /// <summary>
    /// Element of algebraic sum.
    /// </summary>
    public class AlgebraicSum : Helper.Helper.AlgebraicSum
    {
    }
    /// <summary>
    /// These fields must stay above seq, because static initializers run in textual order. A field
    /// declared below seq would still be null when seq is built, and map's asum.id would then throw
    /// a NullReferenceException. The fields are not readonly, and assigning a new instance later
    /// changes neither seq nor map, which keep the old references.
    /// </summary>
    public static AlgebraicSum address = new AlgebraicSum() { id = "coreEntityType.address" };
    public static AlgebraicSum bank = new AlgebraicSum() { id = "coreEntityType.bank" };
    public static AlgebraicSum budgetUnitType = new AlgebraicSum() { id = "coreEntityType.budgetUnitType" };
    public static AlgebraicSum client = new AlgebraicSum() { id = "coreEntityType.client" };
    public static AlgebraicSum counter = new AlgebraicSum() { id = "coreEntityType.counter" };
    public static AlgebraicSum country = new AlgebraicSum() { id = "coreEntityType.country" };
    public static AlgebraicSum currency = new AlgebraicSum() { id = "coreEntityType.currency" };
    public static AlgebraicSum exchangeRate = new AlgebraicSum() { id = "coreEntityType.exchangeRate" };
    public static AlgebraicSum exchangeRateTable = new AlgebraicSum() { id = "coreEntityType.exchangeRateTable" };
    public static AlgebraicSum functionalPerson = new AlgebraicSum() { id = "coreEntityType.functionalPerson" };
    public static AlgebraicSum functionalPersonRole = new AlgebraicSum() { id = "coreEntityType.functionalPersonRole" };
    public static AlgebraicSum location = new AlgebraicSum() { id = "coreEntityType.location" };
    public static AlgebraicSum numberDefinition = new AlgebraicSum() { id = "coreEntityType.numberDefinition" };
    public static AlgebraicSum orgUnit = new AlgebraicSum() { id = "coreEntityType.orgUnit" };
    public static AlgebraicSum orgUnitLevel = new AlgebraicSum() { id = "coreEntityType.orgUnitLevel" };
    public static AlgebraicSum person = new AlgebraicSum() { id = "coreEntityType.person" };
    public static AlgebraicSum publicFinanceSectorUnit = new AlgebraicSum() { id = "coreEntityType.publicFinanceSectorUnit" };
    public static AlgebraicSum territorialCode = new AlgebraicSum() { id = "coreEntityType.territorialCode" };
    public static AlgebraicSum unitOfMeasure = new AlgebraicSum() { id = "coreEntityType.unitOfMeasure" };
    public static AlgebraicSum user = new AlgebraicSum() { id = "coreEntityType.user" };
    public static AlgebraicSum vatRate = new AlgebraicSum() { id = "coreEntityType.vatRate" };
    public static AlgebraicSum voivodeship = new AlgebraicSum() { id = "coreEntityType.voivodeship" };
    /// <summary>
    /// price, priceKind and paymentForm come after voivodeship rather than in alphabetical order,
    /// and seq lists them in the same place. A new type added here also needs an entry in seq
    /// before map will contain it.
    /// </summary>
    public static AlgebraicSum price = new AlgebraicSum() { id = "coreEntityType.price" };
    public static AlgebraicSum priceKind = new AlgebraicSum() { id = "coreEntityType.priceKind" };
    /// <summary>
    /// Setting id on any of these shared instances after startup leaves map keyed by the old id.
    /// </summary>
    public static AlgebraicSum paymentForm = new AlgebraicSum() { id = "coreEntityType.paymentForm" };
    /// <summary>
    /// Sequence of algebraic sum.
    /// </summary>
    public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum>() { address, bank, budgetUnitType, client, counter, country, currency, exchangeRate, exchangeRateTable, functionalPerson, functionalPersonRole, location, numberDefinition, orgUnit, orgUnitLevel, person, publicFinanceSectorUnit, territorialCode, unitOfMeasure, user, vatRate, voivodeship, price, priceKind, paymentForm };

    /// <summary>
    /// Algebraic sum mapping.
    /// </summary>
    public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary( asum => asum.id, asum => asum );
  }
}
