/*
 * Contract for a single warehouse: read and remove by id, create and change from a warehouse
 * object.
 */
using pl.com.lanvilia.merp.domain.model.warehouse;

namespace pl.com.lanvilia.merp.ui.rest.warehouse
{
    public interface IWarehouseHelper
    {
        object GetBlWarehouseGiveMeWarehouse(long? id);
        object AddBlWarehouseCreateWarehouse(WarehouseWarehouse warehouse);
        object ChangeBlWarehouseChangeWarehouse(WarehouseWarehouse warehouse);
        object DeleteBlWarehouseRemoveWarehouse(long? id);
    }
}
