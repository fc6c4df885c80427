namespace pl.com.lanvilia.merp.domain.model.core
{
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;
  using System.Runtime.Serialization.Json;
  using System.Collections.Generic;
  using System.Linq;
  using Helper = pl.com.lanvilia.merp.ui.helper;

  /// <summary>
  /// Failure code.
  /// </summary>
  public static class coreFailureCode
  {
    /// <summary>
    /// Element of algebraic sum.
    /// </summary>
    public class AlgebraicSum : Helper.Helper.AlgebraicSum
    {
    }
    /// <summary>
    /// Internal error.
    /// </summary>
    public static AlgebraicSum @internal = new AlgebraicSum() { id = "coreFailureCode.internal" };

    /// <summary>
    /// Sequence of algebraic sum.
    /// </summary>
    public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum>() { @internal };

    /// <summary>
    /// Algebraic sum mapping.
    /// </summary>
    public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary( asum => asum.id, asum => asum );
  }
}
