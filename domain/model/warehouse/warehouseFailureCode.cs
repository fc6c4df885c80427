/*
 * Defines the two warehouse failure codes as shared AlgebraicSum instances and gathers them into a
 * set and a lookup by id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Serialization;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.domain.model.warehouse
{
    public class warehouseFailureCode
    {
        public class AlgebraicSum : coreEntityType.AlgebraicSum
        { }
        public static AlgebraicSum stockTransformation = new AlgebraicSum { id = "warehouseFailureCode.stockTransformation" };
        public static AlgebraicSum validation = new AlgebraicSum { id = "warehouseFailureCode.validation" };

        public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum> { stockTransformation, validation };
        /// <summary>
        /// Must stay below the instances because static initializers run in order; placed earlier,
        /// it would collect nulls and fail.
        /// </summary>
        public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary(asum => asum.id, asum => asum);
    }
}
