/*
 * Declares fifo and lifo as the two static stock algorithm values, collects them in seq and
 * indexes them by id in map.
 */
using pl.com.lanvilia.merp.ui.helper;
using System.Collections.Generic;
using System.Linq;

namespace pl.com.lanvilia.merp.domain.model.warehouse
{
    public class warehouseStockAlgorithm
    {
		public class AlgebraicSum : pl.com.lanvilia.merp.domain.model.core.coreEntityType.AlgebraicSum
		{
		}

		public static AlgebraicSum fifo = new AlgebraicSum
		{
			id = "warehouseStockAlgorithm.fifo"
		};
		public static AlgebraicSum lifo = new AlgebraicSum
		{
			id = "warehouseStockAlgorithm.lifo"
		};

		public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum>
		{
			fifo,
			lifo,
		};

		/// <summary>
		/// Keys are the id strings; ToDictionary throws if two entries share an id.
		/// </summary>
		public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary(asum => asum.id, asum => asum);

	}
}
