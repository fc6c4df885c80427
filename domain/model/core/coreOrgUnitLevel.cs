/*
 * Describes one level of the organisational hierarchy: code, numeric level, short name, level
 * type, id and name, held as plain auto-properties with no serialization attributes.
 */
namespace pl.com.lanvilia.merp.domain.model.core
{
using System;

public class coreOrgUnitLevel{
   public class AlgebraicProduct{
      public String code{get;set;}
      public Nullable<Int64> level{get;set;}
      public String shortName{get;set;}
      public coreOrgUnitLevelType.AlgebraicSum tpe{get;set;}
      
      public Nullable<Int64> id{get;set;}
      public String name{get;set;}
      
      /// <summary>
      /// Equality covers id, name, code, level and shortName but ignores tpe, so two levels that
      /// differ only in type are equal. The hash uses id alone, which agrees with Equals because
      /// equal levels share an id; a null id hashes to 0.
      /// </summary>
      public override bool Equals(object obj) {
         var p = obj as AlgebraicProduct;

         return       p != null
                   && id == p.id
                   && name == p.name
                   && code == p.code
                   && level == p.level
                   && shortName == p.shortName
         ;
      }
      public override int GetHashCode(){ return id.GetHashCode();}
   }
}

}
