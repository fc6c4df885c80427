/*
 * Defines the two warehouse operations as shared AlgebraicSum instances, each id being the class
 * name and the member name joined by a dot. The instances are collected into a set and an id
 * lookup.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Serialization;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.domain.model.warehouse
{
    public class warehouseOperation
    {
        public class AlgebraicSum : coreEntityType.AlgebraicSum
        { }
        public static AlgebraicSum updatePriceVersionStockState = new AlgebraicSum { id = "warehouseOperation.updatePriceVersionStockState" };
        public static AlgebraicSum updateStockRevenuesAndExpenditures = new AlgebraicSum { id = "warehouseOperation.updateStockRevenuesAndExpenditures" };

        public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum> { updatePriceVersionStockState, updateStockRevenuesAndExpenditures };
        /// <summary>
        /// Built once from seq, so the keys of map are exactly those two id strings.
        /// </summary>
        public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary(asum => asum.id, asum => asum);
    }
}
