/*
 * Lists warehouse stock in a grid, either for one warehouse or for one goods item, and lets the
 * user add, edit, view or delete goods or pick a row. The constructor builds a REST service,
 * helpers and controllers. It hands the warehouses and goods controllers, with the warehouse and
 * price kind, to a Connector that becomes the DataContext, then loads stocks through it. Towar
 * windows handle add, edit and show, and their closing refreshes the grid; delete refreshes at
 * once.
 */
using pl.com.lanvilia.merp.ui.controller.warehouse;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using pl.com.lanvilia.merp.ui.view.window.@interface;
using pl.com.lanvilia.merp.ui.rest.warehouse;
using pl.com.lanvilia.merp.ui.rest;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.viwes.window.helper;
using static pl.com.lanvilia.merp.domain.model.core.corePriceKind;
using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.ui.view.wh
{
    /// <summary>
    /// Interaction logic for ListaTowarow.xaml
    /// </summary>
    public partial class ListaTowarow : UserControl, DynamicWindowInterface
    {
        private IRestService restService;
        private IRestHelper restHelper;
        private IGoodsesHelper goodsesHelper;
        private IGoodsHelper goodsHelper;
        private GoodsesController goodsesController;
        private GoodsController goodsController;
        private WindowTypes windowType;
        private WarehousesController warehousesController;
        private IWarehousesHelper warehousesHelper;
        private Connector connector;

        private bool debugMode;
        private WarehouseWarehouse warehouse;
        Towar GoodsAdd, GoodsEdit, GoodsShow;
        private long? SelectedContractorId;
        private Towar oknoTowarShow;

        /// <summary>
        /// Builds one RestService and one rest helper that every helper and controller here shares;
        /// it creates no controls and sets no DataContext, which the second constructor does after
        /// chaining here.
        /// </summary>
        public ListaTowarow()
        {
            this.restService = new RestService();
            this.restHelper = new pl.com.lanvilia.merp.ui.rest.NewRestHelper(restService);
            this.goodsHelper = new GoodsRestHelper(restHelper);
            this.goodsesHelper = new GoodsesRestHelper(restHelper);
            this.goodsesController = new GoodsesController(restHelper, goodsesHelper);
            this.warehousesHelper = new WarehousesRestHelper(restHelper);
            this.warehousesController = new WarehousesController(restHelper, warehousesHelper);
        }

        public ListaTowarow(WindowTypes windowType, WarehouseWarehouse warehouse, AlgebraicProduct priceKind, [System.Runtime.InteropServices.Optional] WarehouseGoods goods, [System.Runtime.InteropServices.Optional] bool debugMode) : this()
        {
            this.debugMode = debugMode;
            connector = new Connector(ref warehousesController, ref goodsesController, warehouse, priceKind);
            this.windowType = windowType;
            this.warehouse = warehouse;
            this.debugMode = debugMode;

            // DataContext is set before InitializeComponent, so the XAML bindings resolve against
            // the connector as soon as they are created.
            DataContext = connector;
            InitializeComponent();
            // A given warehouse loads that warehouse's stocks with the flag true; otherwise the
            // given goods' stocks are loaded with the flag false, and the fifth column (index 4 of
            // the five in the markup) is hidden.
            if (warehouse != null)
            {
                connector.GetStocks(new WarehouseStock{ warehouse = warehouse }, true);
            }
            else
            {
                connector.GetStocks(new WarehouseStock { goods = goods }, false);
                if (dataGrid1 != null)
                    dataGrid1.Columns[4].Visibility = Visibility.Hidden;
            }
        }

        private void buttonNew_Click(object sender, RoutedEventArgs e)
        {
            OpenWindow(ref this.GoodsShow, WindowTypes.ADD, -1);
        }

        private void buttonEdit_Click(object sender, RoutedEventArgs e)
        {
            OpenWindow(ref this.GoodsShow, WindowTypes.MODIFY, goodsesController.SelectedGoods.id);
        }

        private void buttonShow_Click(object sender, RoutedEventArgs e)
        {
            OpenWindow(ref this.GoodsShow, WindowTypes.SHOW, goodsesController.SelectedGoods.id);
        }

        private void oknoKontrahent_Closed(object sender, EventArgs e)
        {
            RefreshDataGrid();
        }

        private void RefreshDataGrid()
        {
            connector.RefreshDataGrid(dataGrid1);
        }

        private void OpenWindow(ref Towar window, WindowTypes action, long? id)
        {
            window = new Towar(action, id, debugMode);
            window.Show();
            // Show returns at once for a modeless window, and the handler attached here still
            // catches the later close, so closing any child form reloads the grid.
            window.Closed += oknoKontrahent_Closed;
        }

        private void buttonDelete_Click(object sender, RoutedEventArgs e)
        {
            // A fresh controller is built for each delete with the DELETE type and the selected
            // goods id; GoodsDo performs the action and the grid reloads right after.
            this.goodsController = new GoodsController(restHelper, this.goodsHelper, WindowTypes.DELETE, this.goodsesController.SelectedGoods.id);
            this.goodsController.GoodsDo();
            RefreshDataGrid();
        }

        private void DataGridKontrahenci_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // In SELECT mode, and in Dodaj mode in which the invoices open this list to add a
            // line, a double-click stores the selected goods id and closes the hosting window so
            // the caller can read the choice; otherwise it opens a Towar view of the goods in the
            // selected stock row.
            if (windowType == WindowTypes.SELECT || windowType == WindowTypes.Dodaj)
            {
                SelectedContractorId = goodsesController.SelectedGoods.id;
                Window window = Window.GetWindow(this);
                window.Close();
            }
            else
            {
                OpenWindow(ref this.oknoTowarShow, WindowTypes.SHOW, warehousesController.SelectedStock.goods.id);
            }
        }

        /// <summary>
        /// Returns the goods of the connector's selected stock row; the type parameter T is not
        /// used.
        /// </summary>
        public dynamic ReturnSelectedRow<T>()
        {
            return connector.SelectedStock.goods;
        }
    }
}
