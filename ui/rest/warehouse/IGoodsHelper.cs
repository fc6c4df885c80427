/*
 * Contract for single goods: read and remove by id, create and change from a goods object.
 */
using pl.com.lanvilia.merp.domain.model.warehouse;

namespace pl.com.lanvilia.merp.ui.rest.warehouse
{
    public interface IGoodsHelper
    {
        object GetBlWarehouseGiveMeGoods(long? id);
        object AddBlWarehouseCreateGoods(WarehouseGoods goods);
        object ChangeBlWarehouseChangeGoods(WarehouseGoods goods);
        object DeleteBlWarehouseRemoveGoods(long? id);
    }
}
