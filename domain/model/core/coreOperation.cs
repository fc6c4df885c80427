/*
 * Lists operation identifiers as shared instances in three groups. The transaction and database
 * operations sit directly under coreOperation, the entity operations under basic, and complex is a
 * group with no members. Each group has its instances, a seq set and a map keyed by id, so a
 * received id string resolves to the shared instance. Instances compare by id alone. Inside each
 * group, seq must come after the instances and map after seq, because static initializers run in
 * the order they are written.
 */
namespace pl.com.lanvilia.merp.domain.model.core
{
using System;
using System.Collections.Generic;
using System.Linq;
using pl.com.lanvilia.merp.ui.helper;

public class coreOperation {
	/// <summary>
	/// Any object that can be cast to coreOperation.AlgebraicSum, including the basic and complex
	/// subtypes, is equal when its id matches. The ids carry group prefixes such as
	/// "coreOperation.basic.", so members of different groups do not match each other.
	/// </summary>
	public class AlgebraicSum : Helper.AlgebraicSum {
      public override bool Equals(Object obj) {
         var p = obj as AlgebraicSum;

         return       p != null
                   && id == p.id
         ;
      }
	}
	
	/// <summary>
	/// basic derives from coreOperation.AlgebraicSum and also nests its own AlgebraicSum. Its
	/// Equals repeats the id-only comparison against any coreOperation.AlgebraicSum.
	/// </summary>
	public class basic : coreOperation.AlgebraicSum {
      /// <summary>
      /// Inside basic the name AlgebraicSum refers to this nested type, so every basic field below
      /// is typed as basic.AlgebraicSum.
      /// </summary>
      public new class AlgebraicSum : coreOperation.AlgebraicSum {}

      public override bool Equals(Object obj) {
         var p = obj as coreOperation.AlgebraicSum;

         return       p != null
                   && id == p.id
         ;
      }

		public static AlgebraicSum changeEntity = new AlgebraicSum {
			id = "coreOperation.basic.changeEntity"
		};
		public static AlgebraicSum createEntity = new AlgebraicSum {
			id = "coreOperation.basic.createEntity"
		};
		public static AlgebraicSum entityRemoved = new AlgebraicSum {
			id = "coreOperation.basic.entityRemoved"
		};
		public static AlgebraicSum giveMeEntities = new AlgebraicSum {
			id = "coreOperation.basic.giveMeEntities"
		};
		public static AlgebraicSum giveMeEntity = new AlgebraicSum {
			id = "coreOperation.basic.giveMeEntity"
		};
		public static AlgebraicSum handleEntities = new AlgebraicSum {
			id = "coreOperation.basic.handleEntities"
		};
		public static AlgebraicSum handleEntity = new AlgebraicSum {
			id = "coreOperation.basic.handleEntity"
		};
		public static AlgebraicSum removeEntity = new AlgebraicSum {
			id = "coreOperation.basic.removeEntity"
		};
		public static AlgebraicSum removeEntityValues = new AlgebraicSum {
			id = "coreOperation.basic.removeEntityValues"
		};

		/// <summary>
		/// Holds all nine basic instances; an entity operation added above must also be added here,
		/// or map cannot resolve it.
		/// </summary>
		public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum> {
			changeEntity,
			createEntity,
			entityRemoved,
			giveMeEntities,
			giveMeEntity,
			handleEntities,
			handleEntity,
			removeEntity,
			removeEntityValues
		};

		/// <summary>
		/// Keys are the full ids, so a lookup needs "coreOperation.basic.changeEntity", not
		/// "changeEntity".
		/// </summary>
		public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary(asum => asum.id, asum => asum);
	}

	/// <summary>
	/// complex defines a type but no instances, so seq and map are empty. Any indexer lookup in
	/// complex.map throws KeyNotFoundException, and TryGetValue returns false.
	/// </summary>
	public class complex {
		public class AlgebraicSum : coreOperation.AlgebraicSum {}

		public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum>{};
		public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary(asum => asum.id, asum => asum);
	}
	
   /// <summary>
   /// These top-level instances are plain coreOperation.AlgebraicSum values, not members of basic.
   /// </summary>
   public static AlgebraicSum ack = new AlgebraicSum {
      id = "coreOperation.ack"
   };
   public static AlgebraicSum beginTransactionGroup = new AlgebraicSum {
      id = "coreOperation.beginTransactionGroup"
   };
   public static AlgebraicSum commitTransactionGroup = new AlgebraicSum {
      id = "coreOperation.commitTransactionGroup"
   };
   public static AlgebraicSum createDatabase = new AlgebraicSum {
      id = "coreOperation.createDatabase"
   };
   public static AlgebraicSum createSampleData = new AlgebraicSum {
      id = "coreOperation.createSampleData"
   };
   public static AlgebraicSum createSchemaAndTransactionFunctions = new AlgebraicSum {
      id = "coreOperation.createSchemaAndTransactionFunctions"
   };
   public static AlgebraicSum deleteDatabase = new AlgebraicSum {
      id = "coreOperation.deleteDatabase"
   };
   public static AlgebraicSum handleCommitResult = new AlgebraicSum {
      id = "coreOperation.handleCommitResult"
   };
   public static AlgebraicSum handleFailure = new AlgebraicSum {
      id = "coreOperation.handleFailure"
   };
   public static AlgebraicSum handleTransactionGroup = new AlgebraicSum {
      id = "coreOperation.handleTransactionGroup"
   };
   public static AlgebraicSum loadAlgebraicProducts = new AlgebraicSum {
      id = "coreOperation.loadAlgebraicProducts"
   };
   public static AlgebraicSum lockEntities = new AlgebraicSum {
      id = "coreOperation.lockEntities"
   };
   public static AlgebraicSum rollbackTransactionGroup = new AlgebraicSum {
      id = "coreOperation.rollbackTransactionGroup"
   };
   public static AlgebraicSum unlockEntities = new AlgebraicSum {
      id = "coreOperation.unlockEntities"
   };

   /// <summary>
   /// Holds the fourteen top-level operations only. The basic ones are not in this set, so
   /// coreOperation.map does not resolve ids that start with "coreOperation.basic.".
   /// </summary>
   public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum>{
      ack,
      beginTransactionGroup,
      commitTransactionGroup,
      createDatabase,
      createSampleData,
      createSchemaAndTransactionFunctions,
      deleteDatabase,
      handleCommitResult,
      handleFailure,
      handleTransactionGroup,
      loadAlgebraicProducts,
      lockEntities,
      rollbackTransactionGroup,
      unlockEntities
   };

   public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary(asum => asum.id, asum => asum);
}

}
