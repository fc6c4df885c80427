/*
 * Declares five fixed invoice kinds as static AlgebraicSum instances with ids prefixed by the
 * class name, and exposes them both as a set and as a lookup by id.
 */
using System.Collections.Generic;
using System.Linq;

using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.domain.model.registry
{
    public class registryInvoiceKind
    {
        public class AlgebraicSum : Helper.AlgebraicSum { }

        public static AlgebraicSum fk = new AlgebraicSum() { id = "registryInvoiceKind.fk" };
        public static AlgebraicSum fv = new AlgebraicSum() { id = "registryInvoiceKind.fv" };
        public static AlgebraicSum nk = new AlgebraicSum() { id = "registryInvoiceKind.nk" };
        public static AlgebraicSum pf = new AlgebraicSum() { id = "registryInvoiceKind.pf" };
        public static AlgebraicSum r = new AlgebraicSum() { id = "registryInvoiceKind.r" };

        /// <summary>
        /// Static fields initialise in textual order, so the instances must stay above seq, and seq
        /// above map, or nulls would be collected.
        /// </summary>
        public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum>()
        {
            fk, fv, nk, pf, r
        };

        /// <summary>
        /// ToDictionary throws if two instances share an id, so each new id must be unique.
        /// </summary>
        public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary(asum => asum.id, asum => asum);

    }
}
