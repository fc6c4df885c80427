/*
 * Lists customer orders by passing the sample order to the shared REST helper with the basic list
 * operation.
 */
using System.Collections.Generic;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.sale;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.ui.rest.sale
{
    public class OrderFromCustomerHelper : IOrderFromCustomerHelper
    {
        public OrderFromCustomerHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }

        private IRestHelper restHelper { get; set; }

        public object GetOrdersFromCustomers(SaleOrder saleOrder)
        {
            // The type argument asks for a list of orders as the result shape.
            return restHelper.GetWithSession<List<SaleOrder>>(saleOrder, saleEntityType.order, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }
    }
}
