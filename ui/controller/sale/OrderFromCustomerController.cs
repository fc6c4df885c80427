/*
 * Prepares the data for viewing one customer sale order. The constructor builds REST-backed
 * helpers from the given IRestHelper, loads the warehouse list and keeps the first warehouse. It
 * then fetches that warehouse's stock and copies each matching stock amount onto the order's
 * specification lines. The two loading steps must run in this order because the stock query is
 * filtered by the warehouse chosen in the first step. An exception in either step is only written
 * to the console, and the warehouse or stock list keeps its previous value.
 */
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.domain.model.sale;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.crm;
using pl.com.lanvilia.merp.ui.rest.payments;
using pl.com.lanvilia.merp.ui.rest.warehouse;
using pl.com.lanvilia.merp.ui.controller.payments;
using pl.com.lanvilia.merp.ui.controller.warehouse;
using System;
using System.Collections.Generic;

namespace pl.com.lanvilia.merp.ui.controller.sale
{
    public class OrderFromCustomerController
    {
        private IRestHelper restHelper;
        private IWarehousesHelper warehousesHelper;
        private IInvoiceHelper invoiceHelper;
        private IContractorHelper contractorHelper;
        private WarehousesController warehousesController;

        private SaleOrder saleOrder;

        
        private InvoiceController invoiceController;

       


        public OrderFromCustomerController(SaleOrder saleOrder, IRestHelper restHelper)
        {
            this.restHelper = restHelper;
            invoiceHelper = new InvoiceRestHelper(restHelper);
            contractorHelper = new ContractorRestHelper(restHelper);
            this.saleOrder = saleOrder;
            warehousesHelper = new WarehousesRestHelper(restHelper);
            warehousesController = new WarehousesController(restHelper, warehousesHelper);
            // Must run before the stock check, which queries by this.warehouse; if no warehouse is
            // set here, the stock query is built with a null warehouse.
            getWarehouse();
            checkAmountAvailableGoods();

        }

        public SaleOrder SaleOrder
        {
            get { return saleOrder; }
            set { saleOrder = value; }
        }

        private WarehouseWarehouse warehouse;
        public WarehouseWarehouse Warehouse
        {
            get { return this.warehouse; }
            set { this.warehouse = value; }
        }
        /// <summary>
        /// Starts as an empty list, so Stocks is not null when the stock response fails
        /// CheckRequest or the request throws.
        /// </summary>
        private List<WarehouseStock> stocks = new List<WarehouseStock>();
        
        public List<WarehouseStock> Stocks
        {
            get { return stocks; }
            set { stocks = value; }
        }

        private void getWarehouse()
        {
            try
            {
                
                // An empty WarehouseWarehouse is sent as the query object, and the response is
                // cast straight to a list; a response of another type throws and is caught below.
                List<WarehouseWarehouse> warehouses = (List<WarehouseWarehouse>)warehousesHelper.GetBlWarehouseGiveMeWarehouses(new WarehouseWarehouse());
                if (restHelper.CheckRequest<List<WarehouseWarehouse>>(warehouses))
                {
                    // Only the first returned warehouse is used for the stock lookup.
                    this.warehouse = warehouses[0];
                }

            }

            catch (Exception e)
            {
                Console.WriteLine(e);

            }

        }

        private void checkAmountAvailableGoods()
        {
            try
            {
                
                object data = warehousesHelper.GetWarehousesStocks(new WarehouseStock() { warehouse = this.warehouse });
                if (restHelper.CheckRequest<List<WarehouseStock>>(data))
                {
                    stocks = (List<WarehouseStock>)data;

                    // Lines are matched to stock rows by goods id. When several rows share an id,
                    // the last one wins: rows for goods 5 with amounts 3 and then 7 leave
                    // AmountGoods at 7. Lines without goods, or with no matching row, keep their
                    // previous AmountGoods.
                    foreach (SaleOrderSpecification specification in this.saleOrder.orderSpecifications)
                    {
                        if (specification.goods != null)
                        {
                            foreach (WarehouseStock stock in stocks)
                            {
                                if (stock.goods != null && stock.goods.id == specification.goods.id)
                                {
                                    specification.AmountGoods = stock.Amount;
                                }
                            }

                        }
                    }
                }
            }

            catch (Exception e)
            {
                Console.WriteLine(e);

            }
        }
    }
}
