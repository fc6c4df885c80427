/*
 * Defines a closed set of module identifiers as shared instances of a nested AlgebraicSum, each
 * with an id string prefixed "coreModule.". The instances are gathered in seq and indexed by id in
 * map, so an id string received from elsewhere can be turned back into the shared instance. Static
 * field initializers run in the order they are written. If seq were placed before the instances it
 * would collect nulls, and building map would then throw.
 */
namespace pl.com.lanvilia.merp.domain.model.core
{
using System.Collections.Generic;
using System.Linq;
using pl.com.lanvilia.merp.ui.helper;

public static class coreModule{
   public class AlgebraicSum : Helper.AlgebraicSum{}

   public static AlgebraicSum merpBlAudit = new AlgebraicSum{
      id = "coreModule.merpBlAudit"
   };
   public static AlgebraicSum merpBlAuth = new AlgebraicSum{
      id = "coreModule.merpBlAuth"
   };
   public static AlgebraicSum merpBlCore = new AlgebraicSum{
      id = "coreModule.merpBlCore"
   };
   public static AlgebraicSum merpBlCrm = new AlgebraicSum{
      id = "coreModule.merpBlCrm"
   };
   public static AlgebraicSum merpBlRegistry = new AlgebraicSum{
      id = "coreModule.merpBlRegistry"
   };
   public static AlgebraicSum merpBlSale = new AlgebraicSum{
      id = "coreModule.merpBlSale"
   };
   public static AlgebraicSum merpBlValidation = new AlgebraicSum{
      id = "coreModule.merpBlValidation"
   };
   public static AlgebraicSum merpBlWarehouse = new AlgebraicSum{
      id = "coreModule.merpBlWarehouse"
   };
   public static AlgebraicSum merpEsb = new AlgebraicSum{
      id = "coreModule.merpEsb"
   };
   public static AlgebraicSum merpGlobal = new AlgebraicSum{
      id = "coreModule.merpGlobal"
   };
   public static AlgebraicSum merpIs = new AlgebraicSum{
      id = "coreModule.merpIs"
   };
   public static AlgebraicSum merpStorage = new AlgebraicSum{
      id = "coreModule.merpStorage"
   };

   public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum>{
      merpBlAudit,
      merpBlAuth,
      merpBlCore,
      merpBlCrm,
      merpBlRegistry,
      merpBlSale,
      merpBlValidation,
      merpBlWarehouse,
      merpEsb,
      merpGlobal,
      merpIs,
      merpStorage
   };

   /// <summary>
   /// ToDictionary throws ArgumentException if two entries share an id, so every added instance
   /// needs its own id string. Indexing map with an unknown id throws KeyNotFoundException, so use
   /// TryGetValue for input that has not been checked.
   /// </summary>
   public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary(asum => asum.id, asum => asum);
}
}
