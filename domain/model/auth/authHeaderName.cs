/*
 * Holds a single header-name value, session, with the same seq and map pair as the other value
 * sets. map therefore has one key, "authHeaderName.session".
 */
using System.Collections.Generic;
using System.Linq;
using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.domain.model.auth {
  public class authHeaderName {
    public class AlgebraicSum : coreOperation.AlgebraicSum {}
    static System.Func<AlgebraicSum, string> keySelector =
      asum => asum.id;
    static System.Func<AlgebraicSum, AlgebraicSum> elementSelector =
      asum => asum;
    public static AlgebraicSum session =
      new AlgebraicSum { id = "authHeaderName.session" };
    public static HashSet<AlgebraicSum> seq =
      new HashSet<AlgebraicSum>
        {session};
    public static Dictionary<string, AlgebraicSum> map =
      seq.ToDictionary(keySelector, elementSelector);
  }
}
