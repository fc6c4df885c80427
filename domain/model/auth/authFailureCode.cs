/*
 * Fixed set of failure-code values, built on the core operation value type, with a lookup from id
 * to value.
 */
using System.Collections.Generic;
using System.Linq;
using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.domain.model.auth {
  public class authFailureCode {
    public class AlgebraicSum : coreOperation.AlgebraicSum {}
    static System.Func<AlgebraicSum, string> keySelector =
      asum => asum.id;
    static System.Func<AlgebraicSum, AlgebraicSum> elementSelector =
      asum => asum;
    public static AlgebraicSum loginFailed =
      new AlgebraicSum { id = "authFailureCode.loginFailed" };
    public static AlgebraicSum notAuthorized =
      new AlgebraicSum { id = "authFailureCode.notAuthorized" };
    public static AlgebraicSum sessionNotExists =
      new AlgebraicSum { id = "authFailureCode.sessionNotExists" };
    public static HashSet<AlgebraicSum> seq =
      new HashSet<AlgebraicSum>
        {loginFailed, notAuthorized, sessionNotExists};
    /// <summary>
    /// A repeated id makes ToDictionary throw inside the type initializer, and any use of the class
    /// then fails with TypeInitializationException. map["authFailureCode.loginFailed"] returns
    /// loginFailed.
    /// </summary>
    public static Dictionary<string, AlgebraicSum> map =
      seq.ToDictionary(keySelector, elementSelector);
  }
}
