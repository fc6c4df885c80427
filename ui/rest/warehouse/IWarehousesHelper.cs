/*
 * Contract for listing warehouses by a sample and listing stock by a sample stock entry.
 */
using pl.com.lanvilia.merp.domain.model.warehouse;

namespace pl.com.lanvilia.merp.ui.rest.warehouse
{
    public interface IWarehousesHelper
    {
        object GetBlWarehouseGiveMeWarehouses(WarehouseWarehouse warehouse);
        object GetWarehousesStocks(WarehouseStock stock);
    }
}
