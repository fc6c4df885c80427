/*
 * Lists goods that match a sample goods object through the shared REST helper.
 */
using System.Collections.Generic;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.ui.rest.warehouse
{
    public class GoodsesRestHelper : IGoodsesHelper
    {
        public GoodsesRestHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }

        private IRestHelper restHelper { get; set; }

        public object GetBlWarehouseGiveMeGoodses(WarehouseGoods goods)
        {
            // Uses the same entity type as single goods; the list type argument and the list
            // operation set it apart.
            return restHelper.GetWithSession<List<WarehouseGoods>>(goods, warehouseEntityType.goods, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }
    }
}
