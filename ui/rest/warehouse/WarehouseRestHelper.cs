/*
 * Reads, creates, changes and removes a single warehouse through the shared REST helper. The
 * methods differ only in message and basic operation.
 */
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.ui.rest.warehouse
{
    public class WarehouseRestHelper : IWarehouseHelper
    {
        public WarehouseRestHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }

        private IRestHelper restHelper { get; set; }

        public object GetBlWarehouseGiveMeWarehouse(long? id)
        {
            // Reads and removals send the bare id; creates and changes send the whole warehouse.
            return restHelper.GetWithSession<WarehouseWarehouse>(id, warehouseEntityType.warehouse, coreOperation.basic.giveMeEntity, Helper.Server.Url);
        }

        public object AddBlWarehouseCreateWarehouse(WarehouseWarehouse warehouse)
        {
            // No transaction arguments are passed, so these calls run with null transactions,
            // false for ssl and a null id.
            return restHelper.GetWithSession<WarehouseWarehouse>(warehouse, warehouseEntityType.warehouse, coreOperation.basic.createEntity, Helper.Server.Url);
        }

        public object ChangeBlWarehouseChangeWarehouse(WarehouseWarehouse warehouse)
        {
            return restHelper.GetWithSession<WarehouseWarehouse>(warehouse, warehouseEntityType.warehouse, coreOperation.basic.changeEntity, Helper.Server.Url);
        }

        public object DeleteBlWarehouseRemoveWarehouse(long? id)
        {
            return restHelper.GetWithSession<WarehouseWarehouse>(id, warehouseEntityType.warehouse, coreOperation.basic.removeEntity, Helper.Server.Url);
        }
    }
}
