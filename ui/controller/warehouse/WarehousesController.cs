/*
 * Holds the list of warehouses and the stock rows for a chosen warehouse or goods. The constructor
 * loads warehouses once. Each successful load numbers them and builds a one-line address text
 * through the CRM helper, and RefreshDataGrid reloads before binding. Stocks can also be set from
 * outside, as Connector does when it shows goods without stock.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.controller.crm;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.warehouse;

namespace pl.com.lanvilia.merp.ui.controller.warehouse
{
    /// <summary>
    ///     Lista magazynów i stanów magazynowych
    /// </summary>
    public class WarehousesController
    {
        private readonly ICrmHelper crmHelper = new CrmHelper();
        private IRestHelper restHelper;
        private IWarehousesHelper warehousesHelper;
        private List<WarehouseWarehouse> warehouses = new List<WarehouseWarehouse>();
        private List<WarehouseStock> stocks = new List<WarehouseStock>();
        private WarehouseWarehouse selectedWarehouse;
        private WarehouseStock selectedStock;

        public WarehousesController(IRestHelper restHelper, IWarehousesHelper warehousesHelper)
        {
            this.restHelper = restHelper;
            this.warehousesHelper = warehousesHelper;
            GetWarehouses();
        }

        #region Properties

        public List<WarehouseWarehouse> Warehouses
        {
            get { return this.warehouses; }
        }

        public WarehouseWarehouse SelectedWarehouse
        {
            get { return this.selectedWarehouse; }
            set { this.selectedWarehouse = value; }
        }

        public List<WarehouseStock> Stocks
        {
            get { return this.stocks; }
            set { this.stocks = value; }
        }

        public WarehouseStock SelectedStock
        {
            get { return this.selectedStock; }
            set { this.selectedStock = value; }
        }

        #endregion

        #region Functions

        public bool GetWarehouses(WarehouseWarehouse warehouse = null)
        {
            try
            {
                // A null filter becomes an empty example, which asks for all warehouses.
                var response = warehousesHelper.GetBlWarehouseGiveMeWarehouses(warehouse ?? new WarehouseWarehouse());
                if (restHelper.CheckRequest<List<WarehouseWarehouse>>(response))
                {
                    warehouses = (List<WarehouseWarehouse>)response;
                    // This runs after the list is replaced. If address conversion throws, the
                    // catch returns false even though the new list is already stored.
                    ConvertAddresses();
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }
        }

        //Stany magazynowe wg przykładu (magazyn lub towar), tylko z id powiązanych obiektów
        public bool GetStocks(WarehouseStock stock)
        {
            try
            {
                // This changes the caller's object, so a filter reused later goes out already
                // reduced.
                stock.SetOnlyId();
                var response = warehousesHelper.GetWarehousesStocks(stock);
                if (restHelper.CheckRequest<List<WarehouseStock>>(response))
                {
                    // On a rejected response, the previous stock rows stay.
                    stocks = (List<WarehouseStock>)response;
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }
        }

        //Numer porządkowy i adres jako tekst do siatki
        private void ConvertAddresses()
        {
            // Numbering starts at 1 on every load and counts warehouses without an address too, so
            // the third warehouse gets Lp 3 whatever its address.
            long lp = 0;
            foreach (WarehouseWarehouse w in warehouses)
            {
                w.Lp = ++lp;
                if (w.address == null) continue;
                // Each address is converted alone as a residence address, and the first result's
                // extension content is taken as the administration address.
                CoreAdministrationAddress administrationAddress = (CoreAdministrationAddress)crmHelper.GetAdministrationAddresses(new List<CoreAddress> { w.address }, coreAdministrationAddressType.residence)[0].extensionContent;
                // The parts are joined with single spaces, and a null part leaves its place empty.
                w.Address = administrationAddress.city + " " + administrationAddress.street + " " + administrationAddress.houseNo;
            }
        }

        public void RefreshDataGrid(DataGrid dataGrid)
        {
            GetWarehouses();
            // The grid is bound even when the reload fails, and it then shows the earlier list.
            dataGrid.ItemsSource = warehouses;
        }

        #endregion
    }
}
