/*
 * Names the message header fields as shared AlgebraicSum instances, collected in seq and indexed
 * by id in map, just as the other enumerations in this namespace are. The ids carry a coreModule.
 * prefix rather than the class name, so a lookup in map must use that prefix, for example
 * coreModule.messageId for messageId.
 */
namespace pl.com.lanvilia.merp.domain.model.core
{
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;
  using System.Runtime.Serialization.Json;
  using System.Collections.Generic;
  using System.Linq;
  using Helper = pl.com.lanvilia.merp.ui.helper;

  /// <summary>
  /// Header names.
  /// </summary>
  public class coreHeaderName
  {
    /// <summary>
    /// Element of algebraic sum.
    /// </summary>
    public class AlgebraicSum : Helper.Helper.AlgebraicSum
    {
    }
    /// <summary>
    /// These are declared above seq, so they are already set when seq's initializer runs. A
    /// duplicate id would make ToDictionary throw and fail static initialization.
    /// </summary>
    public static AlgebraicSum client = new AlgebraicSum() { id = "coreModule.client" };
    public static AlgebraicSum dateOfDb = new AlgebraicSum() { id = "coreModule.dateOfDb" };
    public static AlgebraicSum messageId = new AlgebraicSum() { id = "coreModule.messageId" };
    public static AlgebraicSum moduleFrom = new AlgebraicSum() { id = "coreModule.moduleFrom" };
    public static AlgebraicSum moduleTo = new AlgebraicSum() { id = "coreModule.moduleTo" };
    public static AlgebraicSum operation = new AlgebraicSum() { id = "coreModule.operation" };
    public static AlgebraicSum parentMessageId = new AlgebraicSum() { id = "coreModule.parentMessageId" };
    public static AlgebraicSum previousTransaction = new AlgebraicSum() { id = "coreModule.previousTransaction" };
    public static AlgebraicSum routeMode = new AlgebraicSum() { id = "coreModule.routeMode" };
    public static AlgebraicSum timestamp = new AlgebraicSum() { id = "coreModule.timestamp" };
    public static AlgebraicSum transaction = new AlgebraicSum() { id = "coreModule.transaction" };
    /// <summary>
    /// A header added after transactionGroup must also be listed in seq, or map will not find it.
    /// </summary>
    public static AlgebraicSum transactionGroup = new AlgebraicSum() { id = "coreModule.transactionGroup" };

    /// <summary>
    /// Sequence of algebraic sum.
    /// </summary>
    public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum>() { client, dateOfDb, messageId, moduleFrom, moduleTo, operation, parentMessageId, previousTransaction, routeMode, timestamp, transaction, transactionGroup };
    /// <summary>
    /// Algebraic sum mapping.
    /// </summary>
    public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary( asum => asum.id, asum => asum );
  }
}
