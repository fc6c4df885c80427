/*
 * Catalogue of privilege resource values, each an instance carrying a string id, declared as
 * change, create, giveMe and remove entries inside the nested action class. action declares the
 * values, collects them in its own seq and builds a lookup by id. The outer class copies
 * action.seq into its own set and map, typed as the outer AlgebraicSum. Reading action.seq runs
 * action's static initializer first, so the outer collections hold what action.seq holds. A new
 * entry has to be declared and also added to action.seq to appear in either map.
 */
using System.Collections.Generic;
using System.Linq;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.domain.model.auth {
  public static class authPrivilegeResource {
    /// <summary>
    /// Base type for every resource value. action.AlgebraicSum derives from it, so action's values
    /// can fill the outer set and map without casts.
    /// </summary>
    public class AlgebraicSum : Helper.AlgebraicSum {}
    /// <summary>
    /// ToDictionary uses this as the key function, which is the value's id, while elementSelector
    /// keeps the instance itself. Both are declared above seq and map because static fields
    /// initialize in text order. If they were moved below, they would still be null when map is
    /// built.
    /// </summary>
    static System.Func<AlgebraicSum, string> keySelector =
      asum => asum.id;
    static System.Func<AlgebraicSum, AlgebraicSum> elementSelector =
      asum => asum;
    /// <summary>
    /// Copies action.seq by relying on IEnumerable covariance from action.AlgebraicSum to this
    /// AlgebraicSum. The copy is a new HashSet, so adding to it does not change action.seq.
    /// </summary>
    public static HashSet<AlgebraicSum> seq =
      new HashSet<AlgebraicSum>(action.seq
      );
    /// <summary>
    /// Has the same keys as action.map: "authPrivilegeResource.createUser" maps to
    /// action.createUser. A repeated id makes ToDictionary throw while the type initializer runs,
    /// and after that every access to the class throws TypeInitializationException.
    /// </summary>
    public static Dictionary<string, AlgebraicSum> map =
      seq.ToDictionary(keySelector, elementSelector);
    /// <summary>
    /// Holds the actual resource values. Its statics initialize on their own, on first access, and
    /// the outer seq is what triggers that access.
    /// </summary>
    public static class action {
      /// <summary>
      /// Narrower value type for the entries below, so action.seq and action.map hold only values
      /// declared in action.
      /// </summary>
      public class AlgebraicSum : authPrivilegeResource.AlgebraicSum { }
      static System.Func<AlgebraicSum, string> keySelector =
        asum => asum.id;
      static System.Func<AlgebraicSum, AlgebraicSum> elementSelector =
        asum => asum;
      /// <summary>
      /// Entries whose names begin with change. Each id is "authPrivilegeResource." plus the field
      /// name, with no "action" in it: changeBank has "authPrivilegeResource.changeBank".
      /// </summary>
      public static AlgebraicSum changeBank =
        new AlgebraicSum { id = "authPrivilegeResource.changeBank" };
      public static AlgebraicSum changeClient =
        new AlgebraicSum { id = "authPrivilegeResource.changeClient" };
      public static AlgebraicSum changeContractor =
        new AlgebraicSum { id = "authPrivilegeResource.changeContractor" };
      public static AlgebraicSum changeInvoice =
        new AlgebraicSum { id = "authPrivilegeResource.changeInvoice" };
      public static AlgebraicSum changeOrgUnit =
        new AlgebraicSum { id = "authPrivilegeResource.changeOrgUnit" };
      public static AlgebraicSum changePayment =
        new AlgebraicSum { id = "authPrivilegeResource.changePayment" };
      public static AlgebraicSum changeRole =
        new AlgebraicSum { id = "authPrivilegeResource.changeRole" };
      public static AlgebraicSum changeSession =
        new AlgebraicSum { id = "authPrivilegeResource.changeSession" };
      public static AlgebraicSum changeUser =
        new AlgebraicSum { id = "authPrivilegeResource.changeUser" };
      /// <summary>
      /// The create entries follow with the same id rule. A compound name keeps its full form, so
      /// createBankAccount has the id "authPrivilegeResource.createBankAccount".
      /// </summary>
      public static AlgebraicSum createBank =
        new AlgebraicSum { id = "authPrivilegeResource.createBank" };
      public static AlgebraicSum createBankAccount =
        new AlgebraicSum { id = "authPrivilegeResource.createBankAccount" };
      public static AlgebraicSum createClient =
        new AlgebraicSum { id = "authPrivilegeResource.createClient" };
      public static AlgebraicSum createContractor =
        new AlgebraicSum { id = "authPrivilegeResource.createContractor" };
      public static AlgebraicSum createInvoice =
        new AlgebraicSum { id = "authPrivilegeResource.createInvoice" };
      public static AlgebraicSum createLog =
        new AlgebraicSum { id = "authPrivilegeResource.createLog" };
      public static AlgebraicSum createOrgUnit =
        new AlgebraicSum { id = "authPrivilegeResource.createOrgUnit" };
      public static AlgebraicSum createPayment =
        new AlgebraicSum { id = "authPrivilegeResource.createPayment" };
      public static AlgebraicSum createPerson =
        new AlgebraicSum { id = "authPrivilegeResource.createPerson" };
      public static AlgebraicSum createRebate =
        new AlgebraicSum { id = "authPrivilegeResource.createRebate" };
      public static AlgebraicSum createRole =
        new AlgebraicSum { id = "authPrivilegeResource.createRole" };
      public static AlgebraicSum createSession =
        new AlgebraicSum { id = "authPrivilegeResource.createSession" };
      public static AlgebraicSum createUser =
        new AlgebraicSum { id = "authPrivilegeResource.createUser" };
      /// <summary>
      /// The giveMe entries follow. Singular and plural names are separate values, so giveMeBank
      /// and giveMeBanks have distinct ids and are distinct keys in map.
      /// </summary>
      public static AlgebraicSum giveMeBank =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeBank" };
      public static AlgebraicSum giveMeBanks =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeBanks" };
      public static AlgebraicSum giveMeBudgetUnitTypes =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeBudgetUnitTypes" };
      public static AlgebraicSum giveMeClient =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeClient" };
      public static AlgebraicSum giveMeClients =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeClients" };
      public static AlgebraicSum giveMeContractor =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeContractor" };
      public static AlgebraicSum giveMeContractorGroups =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeContractorGroups" };
      public static AlgebraicSum giveMeContractors =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeContractors" };
      public static AlgebraicSum giveMeCountries =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeCountries" };
      public static AlgebraicSum giveMeFunctionalPersonRoles =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeFunctionalPersonRoles" };
      public static AlgebraicSum giveMeInvoice =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeInvoice" };
      public static AlgebraicSum giveMeInvoices =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeInvoices" };
      public static AlgebraicSum giveMeLogs =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeLogs" };
      public static AlgebraicSum giveMeOrgUnit =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeOrgUnit" };
      public static AlgebraicSum giveMeOrgUnitLevels =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeOrgUnitLevels" };
      public static AlgebraicSum giveMeOrgUnits =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeOrgUnits" };
      public static AlgebraicSum giveMePayment =
        new AlgebraicSum { id = "authPrivilegeResource.giveMePayment" };
      public static AlgebraicSum giveMePaymentTypes =
        new AlgebraicSum { id = "authPrivilegeResource.giveMePaymentTypes" };
      public static AlgebraicSum giveMePayments =
        new AlgebraicSum { id = "authPrivilegeResource.giveMePayments" };
      public static AlgebraicSum giveMeRole =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeRole" };
      public static AlgebraicSum giveMeRoles =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeRoles" };
      public static AlgebraicSum giveMeSession =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeSession" };
      public static AlgebraicSum giveMeSessions =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeSessions" };
      public static AlgebraicSum giveMeTerritorialCodes =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeTerritorialCodes" };
      public static AlgebraicSum giveMeUser =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeUser" };
      public static AlgebraicSum giveMeUsers =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeUsers" };
      public static AlgebraicSum giveMeVoivodeships =
        new AlgebraicSum { id = "authPrivilegeResource.giveMeVoivodeships" };
      /// <summary>
      /// The remove entries are the last group. With them the four groups come to sixty values, and
      /// seq lists all of them in declaration order.
      /// </summary>
      public static AlgebraicSum removeBank =
        new AlgebraicSum { id = "authPrivilegeResource.removeBank" };
      public static AlgebraicSum removeBankAccount =
        new AlgebraicSum { id = "authPrivilegeResource.removeBankAccount" };
      public static AlgebraicSum removeClient =
        new AlgebraicSum { id = "authPrivilegeResource.removeClient" };
      public static AlgebraicSum removeContractor =
        new AlgebraicSum { id = "authPrivilegeResource.removeContractor" };
      public static AlgebraicSum removeInvoice =
        new AlgebraicSum { id = "authPrivilegeResource.removeInvoice" };
      public static AlgebraicSum removeOrgUnit =
        new AlgebraicSum { id = "authPrivilegeResource.removeOrgUnit" };
      public static AlgebraicSum removePayment =
        new AlgebraicSum { id = "authPrivilegeResource.removePayment" };
      public static AlgebraicSum removeRebate =
        new AlgebraicSum { id = "authPrivilegeResource.removeRebate" };
      public static AlgebraicSum removeRole =
        new AlgebraicSum { id = "authPrivilegeResource.removeRole" };
      public static AlgebraicSum removeSession =
        new AlgebraicSum { id = "authPrivilegeResource.removeSession" };
      public static AlgebraicSum removeUser =
        new AlgebraicSum { id = "authPrivilegeResource.removeUser" };
      /// <summary>
      /// Built after every field above has its value, because static initializers run in text
      /// order. A field listed here but declared below this line would enter the set as null. A
      /// value left out of this list is missing from action.map and also from the outer seq and
      /// map.
      /// </summary>
      public static HashSet<AlgebraicSum> seq =
        new HashSet<AlgebraicSum>
          {changeBank, changeClient, changeContractor, changeInvoice, changeOrgUnit, changePayment, changeRole, changeSession, changeUser, createBank, createBankAccount, createClient, createContractor, createInvoice, createLog, createOrgUnit, createPayment, createPerson, createRebate, createRole, createSession, createUser, giveMeBank, giveMeBanks, giveMeBudgetUnitTypes, giveMeClient, giveMeClients, giveMeContractor, giveMeContractorGroups, giveMeContractors, giveMeCountries, giveMeFunctionalPersonRoles, giveMeInvoice, giveMeInvoices, giveMeLogs, giveMeOrgUnit, giveMeOrgUnitLevels, giveMeOrgUnits, giveMePayment, giveMePaymentTypes, giveMePayments, giveMeRole, giveMeRoles, giveMeSession, giveMeSessions, giveMeTerritorialCodes, giveMeUser, giveMeUsers, giveMeVoivodeships, removeBank, removeBankAccount, removeClient, removeContractor, removeInvoice, removeOrgUnit, removePayment, removeRebate, removeRole, removeSession, removeUser};
      /// <summary>
      /// Lookup by id: map["authPrivilegeResource.removeRole"] returns removeRole. An id from
      /// another value set, such as "authOperation.logIn", is not a key, so the indexer throws
      /// KeyNotFoundException.
      /// </summary>
      public static Dictionary<string, AlgebraicSum> map =
        seq.ToDictionary(keySelector, elementSelector);
    }
  }
}
