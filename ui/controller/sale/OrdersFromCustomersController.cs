/*
 * Loads every customer sale order once, in the constructor, through an OrderFromCustomerHelper
 * built on the given IRestHelper. It exposes that list together with a selected order that the UI
 * sets. A response that fails CheckRequest or throws leaves SaleOrders null, because the list is
 * not initialised anywhere else.
 */
using pl.com.lanvilia.merp.domain.model.sale;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.sale;
using System;
using System.Collections.Generic;

namespace pl.com.lanvilia.merp.ui.controller.sale
{
    public class OrdersFromCustomersController
    {
        private IRestHelper restHelper;
        public IOrderFromCustomerHelper orderFromCustomerHelper;

        private List<SaleOrder> saleOrder;
        private SaleOrder selectedSaleOrder;

        public OrdersFromCustomersController(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
            orderFromCustomerHelper = new OrderFromCustomerHelper(restHelper);
            getSaleOrder();
        }

      

        public List<SaleOrder> SaleOrders
        {
            get { return saleOrder; }
            set { saleOrder = value; }
        }


        public SaleOrder SelectedSaleOrder
        {
            get { return selectedSaleOrder; }
            set { selectedSaleOrder = value; }
        }

        private void getSaleOrder()
        {
            try
            {
               
               // An empty SaleOrder is sent as the query. Exceptions, including a failed cast of
               // the response, are only written to the console.
               object data = orderFromCustomerHelper.GetOrdersFromCustomers(new SaleOrder());
                if (restHelper.CheckRequest<List<SaleOrder>>(data))
                {
                    this.saleOrder = (List<SaleOrder>)data;

                }
            }

            catch (Exception e)
            {
                Console.WriteLine(e);

            }

        }
    }
}
