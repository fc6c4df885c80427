/*
 * Forwards price-kind and price actions to the shared REST helper, pairing each with a core entity
 * type and a basic operation. The type argument names the result shape, one item or a list.
 */
using System.Collections.Generic;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.ui.rest.warehouse
{
    public class PriceRestHelper : IPriceHelper
    {
        public PriceRestHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }

        private IRestHelper restHelper { get; set; }

        public object AddBlWarehouseCreatePriceKind(corePriceKind.AlgebraicProduct priceKind)
        {
            // Price kinds use their own entity type, separate from prices, though both are core
            // types.
            return restHelper.GetWithSession<corePriceKind.AlgebraicProduct>(priceKind, coreEntityType.priceKind, coreOperation.basic.createEntity, Helper.Server.Url);
        }

        public object GetBlWarehouseGiveMePriceKinds(corePriceKind.AlgebraicProduct priceKind)
        {
            return restHelper.GetWithSession<List<corePriceKind.AlgebraicProduct>>(priceKind, coreEntityType.priceKind, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }

        public object GetBlWarehouseGiveMePrices(CorePrice price)
        {
            // The sample price is the message for the list call.
            return restHelper.GetWithSession<List<CorePrice>>(price, coreEntityType.price, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }

        public object AddBlWarehouseCreatePrice(CorePrice price)
        {
            return restHelper.GetWithSession<CorePrice>(price, coreEntityType.price, coreOperation.basic.createEntity, Helper.Server.Url);
        }

        public object ChangeBlWarehouseChangePrice(CorePrice price)
        {
            return restHelper.GetWithSession<CorePrice>(price, coreEntityType.price, coreOperation.basic.changeEntity, Helper.Server.Url);
        }

        public object DeleteBlWarehouseRemovePrice(long? id)
        {
            // Removal passes only the id, so the caller does not need the full price.
            return restHelper.GetWithSession<CorePrice>(id, coreEntityType.price, coreOperation.basic.removeEntity, Helper.Server.Url);
        }
    }
}
