/*
 * Defines the four level types as shared instances: division, licenseOwner, position and unit.
 * Each has an id prefixed "coreOrgUnitLevelType.". They are collected in seq and indexed by id in
 * map, and these are the values that coreOrgUnitLevel.AlgebraicProduct.tpe holds.
 */
namespace pl.com.lanvilia.merp.domain.model.core
{
using System.Linq;
using System.Collections.Generic;
using pl.com.lanvilia.merp.ui.helper;

public class coreOrgUnitLevelType{
   public class AlgebraicSum : Helper.AlgebraicSum {}

   public static AlgebraicSum division = new AlgebraicSum{
      id = "coreOrgUnitLevelType.division"
   };
   public static AlgebraicSum licenseOwner = new AlgebraicSum{
      id = "coreOrgUnitLevelType.licenseOwner"
   };
   public static AlgebraicSum position = new AlgebraicSum{
      id = "coreOrgUnitLevelType.position"
   };
   public static AlgebraicSum unit = new AlgebraicSum{
      id = "coreOrgUnitLevelType.unit"
   };

   public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum>{
      division,
      licenseOwner,
      position,
      unit
   };

   /// <summary>
   /// Built once from seq when the type is initialized. Indexing with any id outside the four, such
   /// as a bare "unit", throws KeyNotFoundException.
   /// </summary>
   public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary(asum => asum.id, asum => asum);
}

}
