/*
 * Fixed set of auth operation values, each holding a string id. seq lists them and map finds one
 * by id. A nested class keeps a second set that is separate from the first.
 */
using System.Collections.Generic;
using System.Linq;
using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.domain.model.auth {
  public class authOperation {
    public class AlgebraicSum : coreOperation.AlgebraicSum {}
    static System.Func<AlgebraicSum, string> keySelector =
      asum => asum.id;
    static System.Func<AlgebraicSum, AlgebraicSum> elementSelector =
      asum => asum;
    public static AlgebraicSum authorize =
      new AlgebraicSum { id = "authOperation.authorize" };
    public static AlgebraicSum loadPrivilegesAndRoles =
      new AlgebraicSum { id = "authOperation.loadPrivilegesAndRoles" };
    public static AlgebraicSum logIn =
      new AlgebraicSum { id = "authOperation.logIn" };
    public static AlgebraicSum logOut =
      new AlgebraicSum { id = "authOperation.logOut" };
    public static HashSet<AlgebraicSum> seq =
      new HashSet<AlgebraicSum>
        {authorize, loadPrivilegesAndRoles, logIn, logOut};
    public static Dictionary<string, AlgebraicSum> map =
      seq.ToDictionary(keySelector, elementSelector);
    /// <summary>
    /// Has its own AlgebraicSum type, selectors, seq and map, and these initialize when the nested
    /// class is first used. authOperation.seq and authOperation.map do not contain
    /// createAdminAccount.
    /// </summary>
    public class complex {
      public class AlgebraicSum : coreOperation.AlgebraicSum {}
      static System.Func<AlgebraicSum, string> keySelector =
        asum => asum.id;
      static System.Func<AlgebraicSum, AlgebraicSum> elementSelector =
        asum => asum;
      /// <summary>
      /// Its id starts with "complex." rather than "authOperation.", so it is found only as
      /// complex.map["complex.createAdminAccount"].
      /// </summary>
      public static AlgebraicSum createAdminAccount =
        new AlgebraicSum { id = "complex.createAdminAccount" };
      public static HashSet<AlgebraicSum> seq =
        new HashSet<AlgebraicSum>
          {createAdminAccount};
      public static Dictionary<string, AlgebraicSum> map =
        seq.ToDictionary(keySelector, elementSelector);
    }
  }
}
