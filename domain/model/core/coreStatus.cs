/*
 * Gives a two-valued status, failure or success, as static AlgebraicSum instances in a static
 * class; seq holds both and map resolves an id such as "coreStatus.success" to its instance.
 */
using System.Collections.Generic;
using System.Linq;
using pl.com.lanvilia.merp.ui.helper;
using static pl.com.lanvilia.merp.ui.helper.Helper;

namespace pl.com.lanvilia.merp.domain.model.core {
    /* Enumeration typed */
    public static class coreStatus
    {
        /* algebraic sum type admin start */

        #region types_sum_admin

        public class AlgebraicSum : Helper.AlgebraicSum
        {
        }
        #endregion types_sum_admin

        
        public static AlgebraicSum failure = new AlgebraicSum() { id = "coreStatus.failure" }; public static AlgebraicSum success = new AlgebraicSum() { id = "coreStatus.success" };
        public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum>() { failure, success };
        /// <summary>
        /// Indexing map with an unknown id throws KeyNotFoundException, while TryGetValue returns
        /// false instead.
        /// </summary>
        public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary(
                                                              asum => asum.id,
                                                              asum => asum);
    }
}
