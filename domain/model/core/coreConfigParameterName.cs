/*
 * Lists fifteen configuration parameter names as AlgebraicSum values, each with an id made of the
 * class name plus the field name. All fifteen are gathered in seq and indexed by id in map. Both
 * are static fields initialized after the values, in textual order, so a new entry must be
 * declared above seq and added to its initializer. map picks up new entries from seq.
 */
namespace pl.com.lanvilia.merp.domain.model.core {
   using Newtonsoft.Json;
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using pl.com.lanvilia.merp.ui.helper;

   public class coreConfigParameterName {
      public class AlgebraicSum : Helper.AlgebraicSum { }
      public static AlgebraicSum datomicDevMode = new AlgebraicSum {
         id = "coreConfigParameterName.datomicDevMode" ,
      };
      public static AlgebraicSum datomicUrlPrefix = new AlgebraicSum {
         id = "coreConfigParameterName.datomicUrlPrefix" ,
      };
      public static AlgebraicSum dumpToCacheActorName = new AlgebraicSum {
         id = "coreConfigParameterName.dumpToCacheActorName" ,
      };
      public static AlgebraicSum lockEntitiesActorName = new AlgebraicSum {
         id = "coreConfigParameterName.lockEntitiesActorName" ,
      };
      public static AlgebraicSum logActorName = new AlgebraicSum {
         id = "coreConfigParameterName.logActorName" ,
      };
      public static AlgebraicSum modulesConsumers = new AlgebraicSum {
         id = "coreConfigParameterName.modulesConsumers" ,
      };
      public static AlgebraicSum modulesToRun = new AlgebraicSum {
         id = "coreConfigParameterName.modulesToRun" ,
      };
      public static AlgebraicSum observableCompletionActorName = new AlgebraicSum {
         id = "coreConfigParameterName.observableCompletionActorName" ,
      };
      public static AlgebraicSum systemClient = new AlgebraicSum {
         id = "coreConfigParameterName.systemClient" ,
      };
      /// <summary>
      /// Only the name of the parameter lives here; this class holds no password value.
      /// </summary>
      public static AlgebraicSum webdavPassword = new AlgebraicSum {
         id = "coreConfigParameterName.webdavPassword" ,
      };
      public static AlgebraicSum webdavUrl = new AlgebraicSum {
         id = "coreConfigParameterName.webdavUrl" ,
      };
      public static AlgebraicSum webdavUser = new AlgebraicSum {
         id = "coreConfigParameterName.webdavUser" ,
      };
      public static AlgebraicSum xmppDomain = new AlgebraicSum {
         id = "coreConfigParameterName.xmppDomain" ,
      };
      public static AlgebraicSum xmppKeystorePassword = new AlgebraicSum {
         id = "coreConfigParameterName.xmppKeystorePassword" ,
      };
      public static AlgebraicSum xmppKeystorePath = new AlgebraicSum {
         id = "coreConfigParameterName.xmppKeystorePath" ,
      };
      /// <summary>
      /// A value declared above but left out of this initializer is also missing from map, because
      /// map is built from seq alone.
      /// </summary>
      public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum> {
         datomicDevMode ,
         datomicUrlPrefix ,
         dumpToCacheActorName ,
         lockEntitiesActorName ,
         logActorName ,
         modulesConsumers ,
         modulesToRun ,
         observableCompletionActorName ,
         systemClient ,
         webdavPassword ,
         webdavUrl ,
         webdavUser ,
         xmppDomain ,
         xmppKeystorePassword ,
         xmppKeystorePath ,
      };
      /// <summary>
      /// ToDictionary throws ArgumentException if two values share an id, for example a copied
      /// entry whose id string was not edited. The failure shows up as a
      /// TypeInitializationException on first use of the class.
      /// </summary>
      public static Dictionary<String , AlgebraicSum> map = seq.ToDictionary(asum => asum.id , asum => asum);
   }
}
