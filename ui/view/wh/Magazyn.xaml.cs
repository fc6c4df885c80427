/*
 * Adds, edits, shows or deletes one warehouse in a window bound to a WarehouseController, which
 * receives the window type and id and performs that action when the save button is pressed.
 */
using pl.com.lanvilia.merp.ui.controller.warehouse;
using System.Windows;
using System.Windows.Controls;
using pl.com.lanvilia.merp.ui.rest.warehouse;
using pl.com.lanvilia.merp.ui.rest;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;
using pl.com.lanvilia.merp.domain.model.warehouse;

namespace pl.com.lanvilia.merp.ui.view.wh
{
    /// <summary>
    /// Interaction logic for Magazyn.xaml
    /// </summary>
    public partial class Magazyn : Window
    {
        private IRestHelper restHelper;
        private IRestService restService;
        private WarehouseController warehouseController;
        private IWarehouseHelper warehouseHelper;

        public Magazyn()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This rest helper receives the debugMode flag. In ADD mode the controller starts with a
        /// new warehouse marked as main, so the form opens with that value set.
        /// </summary>
        public Magazyn(WindowTypes windowType, long? id, [System.Runtime.InteropServices.Optional] bool debugMode) : this()
        {
            this.restService = new RestService();
            this.restHelper = new pl.com.lanvilia.merp.ui.rest.NewRestHelper(restService, debugMode);
            this.warehouseHelper = new WarehouseRestHelper(this.restHelper);
            this.warehouseController = new WarehouseController(restHelper, this.warehouseHelper, windowType, id);
            if (windowType == WindowTypes.ADD) this.warehouseController.Warehouse = new WarehouseWarehouse { isMain = true };
            DataContext = warehouseController;
            InitializeComponent();
        }

        private void buttonZapisz_Click(object sender, RoutedEventArgs e)
        {
            // The action runs before Close, so the list that opened this window refreshes from its
            // Closed handler after the change.
            this.warehouseController.WarehouseDo();
            Close();
        }
    }
}
