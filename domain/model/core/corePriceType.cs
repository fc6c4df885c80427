/*
 * Provides four price type values as shared static instances of a nested AlgebraicSum, each tagged
 * with an id string. It adds a set of all of them and a dictionary from id back to instance.
 */
using pl.com.lanvilia.merp.ui.helper;
using System.Collections.Generic;
using System.Linq;

namespace pl.com.lanvilia.merp.domain.model.core {
    /* Enumeration typed */
    public class corePriceType {

        /* algebraic sum type admin start */
       
        #region types_sum_admin

        public class AlgebraicSum : Helper.AlgebraicSum
        {
                                                }
		#endregion types_sum_admin

public static AlgebraicSum buy=new AlgebraicSum(){ id=("corePriceType.buy")    }; public static AlgebraicSum other=new AlgebraicSum(){ id=("corePriceType.other")    }; public static AlgebraicSum registration=new AlgebraicSum(){ id=("corePriceType.registration")    }; public static AlgebraicSum sale=new AlgebraicSum(){ id=("corePriceType.sale")    };
public static HashSet<AlgebraicSum> seq = new HashSet<AlgebraicSum>(){ buy, other,registration,sale   };
/// <summary>
/// Static fields initialize in text order, so the values must precede seq and seq must precede map;
/// ToDictionary throws on a repeated id.
/// </summary>
public static Dictionary<string, AlgebraicSum> map = seq.ToDictionary(
													  asum => asum.id,
													  asum => asum);
                        }
}
