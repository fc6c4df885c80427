/*
 * Closed set of entity-type values, each an instance holding a string id. seq gathers them, and
 * map finds one by its id, so map["authEntityType.role"] returns role. Static fields initialize
 * from top to bottom, so the selectors and values must be declared before seq and map use them.
 */
using System.Collections.Generic;
using System.Linq;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.domain.model.auth {
  public class authEntityType {
    public class AlgebraicSum : Helper.AlgebraicSum {}
    static System.Func<AlgebraicSum, string> keySelector =
      asum => asum.id;
    static System.Func<AlgebraicSum, AlgebraicSum> elementSelector =
      asum => asum;
    public static AlgebraicSum clientRoles =
      new AlgebraicSum { id = "authEntityType.clientRoles" };
    public static AlgebraicSum privilege =
      new AlgebraicSum { id = "authEntityType.privilege" };
    public static AlgebraicSum role =
      new AlgebraicSum { id = "authEntityType.role" };
    public static AlgebraicSum session =
      new AlgebraicSum { id = "authEntityType.session" };
    public static AlgebraicSum userRoles =
      new AlgebraicSum { id = "authEntityType.userRoles" };
    public static HashSet<AlgebraicSum> seq =
      new HashSet<AlgebraicSum>
        {clientRoles, privilege, role, session, userRoles};
    public static Dictionary<string, AlgebraicSum> map =
      seq.ToDictionary(keySelector, elementSelector);
  }
}
