/*
 * Contract for price kinds, which are created and listed, and for prices, which are listed,
 * created, changed and removed by id.
 */
using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.ui.rest.warehouse
{
    public interface IPriceHelper
    {
        object AddBlWarehouseCreatePriceKind(corePriceKind.AlgebraicProduct priceKind);
        object GetBlWarehouseGiveMePriceKinds(corePriceKind.AlgebraicProduct priceKind);
        object GetBlWarehouseGiveMePrices(CorePrice price);
        object AddBlWarehouseCreatePrice(CorePrice price);
        object ChangeBlWarehouseChangePrice(CorePrice price);
        object DeleteBlWarehouseRemovePrice(long? id);
    }
}
