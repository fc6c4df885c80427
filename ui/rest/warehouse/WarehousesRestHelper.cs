/*
 * Lists warehouses and stock through the shared REST helper using the basic list operation.
 */
using System.Collections.Generic;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.ui.rest.warehouse
{
    public class WarehousesRestHelper : IWarehousesHelper
    {
        public WarehousesRestHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }

        private IRestHelper restHelper { get; set; }

        public object GetBlWarehouseGiveMeWarehouses(WarehouseWarehouse warehouse)
        {
            return restHelper.GetWithSession<List<WarehouseWarehouse>>(warehouse, warehouseEntityType.warehouse, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }

        public object GetWarehousesStocks(WarehouseStock stock)
        {
            // Stock has its own entity type, so this list call stays separate from the warehouse
            // list even though both sit in one class.
            return restHelper.GetWithSession<List<WarehouseStock>>(stock, warehouseEntityType.stock, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }
    }
}
