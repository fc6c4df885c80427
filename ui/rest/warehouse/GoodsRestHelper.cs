/*
 * Reads, creates, changes and removes single goods through the shared REST helper. Each call names
 * the goods entity type and a basic operation against the configured server.
 */
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.ui.rest.warehouse
{
    public class GoodsRestHelper : IGoodsHelper
    {
        public GoodsRestHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }

        private IRestHelper restHelper { get; set; }

        public object GetBlWarehouseGiveMeGoods(long? id)
        {
            return restHelper.GetWithSession<WarehouseGoods>(id, warehouseEntityType.goods, coreOperation.basic.giveMeEntity, Helper.Server.Url);
        }

        // ceny towaru jadą razem z nim (pole prices)
        public object AddBlWarehouseCreateGoods(WarehouseGoods goods)
        {
            // The whole goods object is passed on as the message, so whatever is filled in on it
            // goes along.
            return restHelper.GetWithSession<WarehouseGoods>(goods, warehouseEntityType.goods, coreOperation.basic.createEntity, Helper.Server.Url);
        }

        public object ChangeBlWarehouseChangeGoods(WarehouseGoods goods)
        {
            return restHelper.GetWithSession<WarehouseGoods>(goods, warehouseEntityType.goods, coreOperation.basic.changeEntity, Helper.Server.Url);
        }

        public object DeleteBlWarehouseRemoveGoods(long? id)
        {
            // Only the id is passed for removal, not the goods object.
            return restHelper.GetWithSession<WarehouseGoods>(id, warehouseEntityType.goods, coreOperation.basic.removeEntity, Helper.Server.Url);
        }
    }
}
