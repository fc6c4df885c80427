/*
 * Contract for listing customer orders that match a sample order.
 */
using pl.com.lanvilia.merp.domain.model.sale;

namespace pl.com.lanvilia.merp.ui.rest.sale
{
    public interface IOrderFromCustomerHelper
    {
        object GetOrdersFromCustomers(SaleOrder saleOrder);
    }
}
