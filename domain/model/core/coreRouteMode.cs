/*
 * Offers five routing mode values as shared static AlgebraicSum instances, each with an id
 * prefixed by the class name. seq collects them and map indexes them by id, so a mode read as text
 * can be resolved back to its shared instance.
 */
using System.Collections.Generic;
using System.Linq;
using pl.com.lanvilia.merp.ui.helper;
using static pl.com.lanvilia.merp.ui.helper.Helper;

namespace pl.com.lanvilia.merp.domain.model.core {
    /* Enumeration typed */
    public class coreRouteMode
    {
        /* algebraic sum type admin start */

        #region types_sum_admin

        public class AlgebraicSum : Helper.AlgebraicSum
        {
        }
        #endregion types_sum_admin

        public static AlgebraicSum fireAndForget = new AlgebraicSum() { id = "coreRouteMode.fireAndForget" }; public static AlgebraicSum publish = new AlgebraicSum() { id = "coreRouteMode.publish" }; public static AlgebraicSum request = new AlgebraicSum() { id = "coreRouteMode.request" }; public static AlgebraicSum response = new AlgebraicSum() { id = "coreRouteMode.response" }; public static AlgebraicSum subscribe = new AlgebraicSum() { id = "coreRouteMode.subscribe" };
        public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum>() { fireAndForget, publish, request, response, subscribe };
        /// <summary>
        /// map is built from seq during static initialization, so a value declared above but not
        /// added to seq is absent from map.
        /// </summary>
        public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary(
                                                              asum => asum.id,
                                                              asum => asum);
    }

}
