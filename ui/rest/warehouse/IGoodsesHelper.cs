/*
 * Contract for listing goods that match a sample.
 */
using pl.com.lanvilia.merp.domain.model.warehouse;

namespace pl.com.lanvilia.merp.ui.rest.warehouse
{
    public interface IGoodsesHelper
    {
        object GetBlWarehouseGiveMeGoodses(WarehouseGoods goods);
    }
}
