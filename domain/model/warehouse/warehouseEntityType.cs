/*
 * Defines the warehouse entity kinds as shared AlgebraicSum instances whose id is the class name
 * and the member name joined by a dot. A set and an id lookup are built from these instances when
 * the class is first used.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Serialization;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.domain.model.warehouse
{
    public class warehouseEntityType
    {
        public class AlgebraicSum : coreEntityType.AlgebraicSum
        { }
        public static AlgebraicSum assortmentGroup = new AlgebraicSum { id = "warehouseEntityType.assortmentGroup" };
        public static AlgebraicSum goods = new AlgebraicSum { id = "warehouseEntityType.goods" };
        public static AlgebraicSum priceVersionStock = new AlgebraicSum { id = "warehouseEntityType.priceVersionStock" };
        public static AlgebraicSum stock = new AlgebraicSum { id = "warehouseEntityType.stock" };
        public static AlgebraicSum transfers = new AlgebraicSum { id = "warehouseEntityType.transfers" };
        public static AlgebraicSum warehouse = new AlgebraicSum { id = "warehouseEntityType.warehouse" };
        public static AlgebraicSum warehouseDocument = new AlgebraicSum { id = "warehouseEntityType.warehouseDocument" };
        public static AlgebraicSum warehouseDocumentPosition = new AlgebraicSum { id = "warehouseEntityType.warehouseDocumentPosition" };
        public static AlgebraicSum warehouseDocumentSpecification = new AlgebraicSum { id = "warehouseEntityType.warehouseDocumentSpecification" };
        public static AlgebraicSum warehouseDocumentType = new AlgebraicSum { id = "warehouseEntityType.warehouseDocumentType" };
        public static AlgebraicSum warehouseType = new AlgebraicSum { id = "warehouseEntityType.warehouseType" };

        /// <summary>
        /// Only seven of the eleven kinds are listed: assortmentGroup, priceVersionStock, transfers
        /// and warehouseDocumentPosition are left out, so map has no entry for their ids.
        /// </summary>
        public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum> { goods, stock, warehouse, warehouseDocument, warehouseDocumentSpecification, warehouseDocumentType, warehouseType };
        /// <summary>
        /// Static initializers run in declaration order, so seq and map must stay below the
        /// instances. Map is built once, so a later reassignment of those public fields does not
        /// reach it.
        /// </summary>
        public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary(asum => asum.id, asum => asum);
    }
}
