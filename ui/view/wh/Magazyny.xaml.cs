/*
 * Lists warehouses in a grid bound to a WarehousesController and lets the user add, edit, view or
 * delete them through Magazyn windows, or choose one warehouse. When the constructor receives a
 * warehouse id, a double-click stores the selected warehouse's id and closes the host window.
 * ReturnSelectedRow then loads that warehouse through the warehouse helper. Closing any Magazyn
 * window, and every delete, reloads the grid through the list controller.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using pl.com.lanvilia.merp.ui.view.window.@interface;
using pl.com.lanvilia.merp.ui.controller.warehouse;
using pl.com.lanvilia.merp.ui.rest.warehouse;
using pl.com.lanvilia.merp.ui.rest;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;

namespace pl.com.lanvilia.merp.ui.view.wh
{
    /// <summary>
    /// Interaction logic for Magazyny.xaml
    /// </summary>
    public partial class Magazyny : UserControl, DynamicWindowInterface
    {
        private bool debugMode;
        private long? SelectedWarehouseId;
        private IRestService restService;
        private IRestHelper restHelper;
        private IWarehousesHelper warehousesHelper;
        private IWarehouseHelper warehouseHelper;
        private WarehousesController warehousesController;
        private WarehouseController warehouseController;
        private Magazyn WarehouseAdd, WarehouseEdit, WarehouseShow;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public Magazyny([System.Runtime.InteropServices.Optional] long? warehouseId, [System.Runtime.InteropServices.Optional] bool debugMode)
        {
            // A non-null id, including -1, turns on choosing mode for double-clicks; with null the
            // field stays null and double-clicks open a view window.
            if(warehouseId != null) SelectedWarehouseId = warehouseId;
            this.restService = new RestService();
            this.restHelper = new pl.com.lanvilia.merp.ui.rest.NewRestHelper(restService);
            this.warehouseHelper = new WarehouseRestHelper(restHelper);
            this.warehousesHelper = new WarehousesRestHelper(restHelper);
            this.warehousesController = new WarehousesController(restHelper, warehousesHelper);
            this.debugMode = debugMode;
            DataContext = this.warehousesController;

            InitializeComponent();
        }

        /// <summary>
        /// A negative id such as -1 gives null; null or a real id goes to the helper, so after
        /// choosing the warehouse with id 7 this returns warehouse 7.
        /// </summary>
        public dynamic ReturnSelectedRow<T>()
        {
            if (SelectedWarehouseId < 0 && SelectedWarehouseId != null) return null;
            else return warehouseHelper.GetBlWarehouseGiveMeWarehouse(SelectedWarehouseId);
        }

        private void DataGridWarehouse_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (SelectedWarehouseId != null)
            {
                this.SelectedWarehouseId = this.warehousesController.SelectedWarehouse.Id;
                Window window = Window.GetWindow(this);
                window.Close();
            }
            else
                OpenWindow(ref this.WarehouseShow, WindowTypes.SHOW, this.warehousesController.SelectedWarehouse.Id);
        }

        private void buttonNew_Click(object sender, RoutedEventArgs e)
        {
            // ADD sends -1 as the id; all three buttons reuse the WarehouseShow field, which keeps
            // only the latest window.
            OpenWindow(ref this.WarehouseShow, WindowTypes.ADD, -1);
        }

        private void buttonEdit_Click(object sender, RoutedEventArgs e)
        {
            OpenWindow(ref this.WarehouseShow, WindowTypes.MODIFY, warehousesController.SelectedWarehouse.Id);
        }

        private void buttonShow_Click(object sender, RoutedEventArgs e)
        {
            OpenWindow(ref this.WarehouseShow, WindowTypes.SHOW, warehousesController.SelectedWarehouse.Id);
        }

        private void oknoKontrahent_Closed(object sender, EventArgs e)
        {
            RefreshDataGrid();
        }

        private void RefreshDataGrid()
        {
            warehousesController.RefreshDataGrid(dataGrid1);
        }

        private void OpenWindow(ref Magazyn window, WindowTypes action, long? id)
        {
            window = new Magazyn(action, id, debugMode);
            window.Show();
            // Attaching after the modeless Show still catches the later close, which is what
            // refreshes the grid after any add, edit or view.
            window.Closed += oknoKontrahent_Closed;
        }

        private void buttonDelete_Click(object sender, RoutedEventArgs e)
        {
            // Builds a new controller with DELETE and the selected warehouse id; its WarehouseDo
            // performs the delete, then the grid reloads.
            this.warehouseController = new WarehouseController(restHelper, this.warehouseHelper, WindowTypes.DELETE, this.warehousesController.SelectedWarehouse.Id);
            this.warehouseController.WarehouseDo();
            RefreshDataGrid();
        }
    }
}
