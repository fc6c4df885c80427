/*
 * Defines two named AlgebraicSum values, a set holding both and a map from each id string to its
 * value, so "coreBootstrapParameterName.actorSystem" gives actorSystem.
 */
namespace pl.com.lanvilia.merp.domain.model.core {
   using Newtonsoft.Json;
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using pl.com.lanvilia.merp.ui.helper;

   public class coreBootstrapParameterName {
      public class AlgebraicSum : Helper.AlgebraicSum { }
      public static AlgebraicSum actorSystem = new AlgebraicSum {
         id = "coreBootstrapParameterName.actorSystem" ,
      };
      public static AlgebraicSum hazelcastInstance = new AlgebraicSum {
         id = "coreBootstrapParameterName.hazelcastInstance" ,
      };
      /// <summary>
      /// Must come after the values it lists, because static fields are initialized in textual
      /// order.
      /// </summary>
      public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum> {
         actorSystem ,
         hazelcastInstance ,
      };
      public static Dictionary<String , AlgebraicSum> map = seq.ToDictionary(asum => asum.id , asum => asum);
   }
}
