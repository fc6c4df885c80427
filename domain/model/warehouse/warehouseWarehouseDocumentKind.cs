/*
 * Defines five fixed document-kind values, each with an id made of the class name and a suffix.
 * seq gathers them, and map indexes them by id.
 */
#pragma warning disable 1591

namespace pl.com.lanvilia.merp.domain.model.warehouse {
	using System.Linq;
	using pl.com.lanvilia.merp.ui.helper;
	using System.Collections.Generic;
	public class warehouseWarehouseDocumentKind {
		public class AlgebraicSum:pl.com.lanvilia.merp.domain.model.core.coreEntityType.AlgebraicSum {}

		public static AlgebraicSum mm = new AlgebraicSum { id = "warehouseWarehouseDocumentKind.mm" };
		public static AlgebraicSum pw = new AlgebraicSum { id = "warehouseWarehouseDocumentKind.pw" };
		public static AlgebraicSum pz = new AlgebraicSum { id = "warehouseWarehouseDocumentKind.pz" };
		public static AlgebraicSum rw = new AlgebraicSum { id = "warehouseWarehouseDocumentKind.rw" };
		public static AlgebraicSum wz = new AlgebraicSum { id = "warehouseWarehouseDocumentKind.wz" };

		/// <summary>
		/// Static initializers run in the order they are written, so the five values must be
		/// declared before seq, and seq before map.
		/// </summary>
		public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum> { mm, pw, pz, rw, wz };
		/// <summary>
		/// ToDictionary throws if two ids are the same. A lookup of
		/// "warehouseWarehouseDocumentKind.pz" returns pz.
		/// </summary>
		public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary (asum => asum.id, asum => asum);
	}
}

#pragma warning restore 1591
