/*
 * Lists stock for the warehouse picked in a combo box and lets the user open goods windows, delete
 * goods, print the stock list and pick a goods row. The constructor builds one RestService and
 * NewRestHelper, which the goods, goods-list and warehouse helpers and controllers all share. A
 * Connector over the warehouse and goods-list controllers becomes the DataContext. Edit and show
 * read the goods id from the warehouse controller's selected stock, while delete reads it from the
 * goods-list controller's selected goods.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using pl.com.lanvilia.merp.ui.view.window.@interface;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.warehouse;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;
using pl.com.lanvilia.merp.ui.controller.warehouse;
using static pl.com.lanvilia.merp.ui.helper.Helper;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.view.window;


namespace pl.com.lanvilia.merp.ui.view.wh
{
    /// <summary>
    /// Interaction logic for TowaryWMagazynie.xaml
    /// </summary>
     public partial class TowaryWMagazynie : UserControl, DynamicWindowInterface
    {
        bool debugMode;
        /// <summary>
        /// Holds the id passed in at construction and, after a double-click, the id of the picked
        /// goods. ReturnSelectedRow passes this id to the goods helper's GetBlWarehouseGiveMeGoods.
        /// </summary>
        long? SelectedGoodsId = null;
        private IRestService restService;
        private IRestHelper restHelper;
        private IGoodsesHelper goodsesHelper;
        private IGoodsHelper goodsHelper;
        private GoodsesController goodsesController;
        private GoodsController goodsController;
        private WarehousesController warehousesController;
        private IWarehousesHelper warehousesHelper;
        private Connector connector;
        Towar GoodsAdd;
        Towar GoodsEdit;
        Towar GoodsShow;
        WydrukStock form1;
       
        public TowaryWMagazynie([Optional]long? id,[Optional] bool debugMode)
        {
            if(id != null)SelectedGoodsId = id;
            restService = new RestService();
            restHelper = new NewRestHelper(restService);
            goodsHelper = new GoodsRestHelper(restHelper);
            goodsesHelper = new GoodsesRestHelper(restHelper);
            goodsesController = new GoodsesController(restHelper,goodsesHelper);
            warehousesHelper = new WarehousesRestHelper(restHelper);
            warehousesController = new WarehousesController(restHelper, warehousesHelper);
            connector = new Connector(ref warehousesController,ref goodsesController);
            this.debugMode = debugMode;
            DataContext = connector;
             InitializeComponent();
        }

        
        private void buttonNew_Click(object sender, RoutedEventArgs e)
        {
            OpenWindow(ref GoodsShow, WindowTypes.Add, -1);
        }

        private void buttonEdit_Click(object sender, RoutedEventArgs e)
        {
            OpenWindow(ref GoodsShow, WindowTypes.Edit, warehousesController.SelectedStock.goods.id);
        }

        private void buttonShow_Click(object sender, RoutedEventArgs e)
        {
            if (warehousesController.SelectedStock == null) return;
            OpenWindow(ref GoodsShow, WindowTypes.Show, warehousesController.SelectedStock.goods.id);
        }

        void oknoKontrahent_Closed(object sender, EventArgs e)
        {
        }

        private void RefreshDataGrid()
        {
            goodsesController.RefreshDataGrid(dataGrid1);
        }

        /// <summary>
        /// Every call replaces the referenced field with a new Towar window built from the action,
        /// the id and debugMode. For a new item, -1 is passed as the id.
        /// </summary>
        private void OpenWindow(ref merp.ui.view.wh.Towar window, WindowTypes action, long? id)
        {
                window = new merp.ui.view.wh.Towar(action, id,debugMode);
                window.Show();
                window.Closed += oknoKontrahent_Closed;
        }

        private void buttonDelete_Click(object sender, RoutedEventArgs e)
        {
            // A fresh GoodsController is built with WindowTypes.Delete for the goods selected in
            // the goods-list controller. GoodsDo is called on it, and then the grid reloads.
            goodsController = new GoodsController(restHelper, goodsHelper, WindowTypes.Delete, goodsesController.SelectedGoods.id);
            goodsController.GoodsDo();
            RefreshDataGrid(); 
        }

        
        
        public object ReturnSelectedRow<T>()
        {
            if (SelectedGoodsId < 0) return null;
            return goodsHelper.GetBlWarehouseGiveMeGoods(SelectedGoodsId);
        }

        private void DataGridTowaryIUslugi_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {

            // Picking by double-click only happens when an id was passed in. The selected goods id
            // then replaces it and the hosting window closes, leaving the id for
            // ReturnSelectedRow.
            if (SelectedGoodsId != null) 
            {
                SelectedGoodsId = goodsesController.SelectedGoods.id;
               
                Window oknoTablicaTowarIuslugi = Window.GetWindow(this);
                oknoTablicaTowarIuslugi.Close();
            }
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Loads stocks through the Connector with a stock filter holding only the selected
            // warehouse.
            if (comboBox1.SelectedItem != null) connector.GetStocks(new WarehouseStock() { warehouse = warehousesController.SelectedWarehouse }, true);
        }

        private void buttonPrint_Click(object sender, RoutedEventArgs e)
        {
            // Only one print form exists at a time. Its Closing handler clears form1, so after it
            // closes the next click builds a new form from the current Stocks.
            if (form1 == null)
            {
                form1 = new WydrukStock(warehousesController.Stocks);
                form1.Closing += delegate
                {
                    form1 = null;

                };
            }
            form1.Show();
            form1.Activate();
        }
    }
}
