/*
 * User control listing goods, bound to a GoodsesController whose Goodses and SelectedGoods feed
 * the grid. New, Edit and Show open a Towar window and refresh the grid when it closes. Hosted in
 * a NoweOkno, it also works as a pick list: a double-click records the row's id and closes the
 * host window, and ReturnSelectedRow then loads that goods item.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Forms;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.ui.controller.warehouse;
using pl.com.lanvilia.merp.ui.helper;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.warehouse;
using pl.com.lanvilia.merp.ui.view.window.@interface;

namespace pl.com.lanvilia.merp.ui.view.wh
{
    /// <summary>
    /// Interaction logic for TowaryIUslugi.xaml
    /// </summary>
    public partial class TowaryIUslugi : System.Windows.Controls.UserControl, DynamicWindowInterface
    {
        private bool debugMode;
        private long? SelectedGoodsId;
        private IRestService restService;
        private IRestHelper restHelper;
        private IGoodsesHelper goodsesHelper;
        private IGoodsHelper goodsHelper;
        private GoodsesController goodsesController;
        private GoodsController goodsController;
        private Wydruk form1;
        private Towar GoodsAdd;
        private Towar GoodsEdit;
        private Towar GoodsShow;


        /// <summary>
        /// A null id leaves SelectedGoodsId null, which disables double-click selection.
        /// </summary>
        public TowaryIUslugi(long? id = null, bool debugMode = false)
        {
            if (id != null) SelectedGoodsId = id;
            restService = new RestService();
            restHelper = new NewRestHelper(restService, false);
            goodsHelper = new GoodsRestHelper(restHelper);
            goodsesHelper = new GoodsesRestHelper(restHelper);
            goodsesController = new GoodsesController(restHelper, goodsesHelper);
            this.debugMode = debugMode;
            this.DataContext = goodsesController;
            InitializeComponent();
        }

        private void buttonNew_Click(object sender, RoutedEventArgs e)
        {
            OpenWindow(ref GoodsShow, WindowTypes.Add, -1);
        }

        /// <summary>
        /// Edit and Show read SelectedGoods.id, so with no row selected they do nothing. All three
        /// buttons store their window in GoodsShow.
        /// </summary>
        private void buttonEdit_Click(object sender, RoutedEventArgs e)
        {
            if (goodsesController.SelectedGoods == null) return;
            OpenWindow(ref GoodsShow, WindowTypes.Edit, goodsesController.SelectedGoods.id);
        }

        private void buttonShow_Click(object sender, RoutedEventArgs e)
        {
            if (goodsesController.SelectedGoods == null) return;
            OpenWindow(ref GoodsShow, WindowTypes.Show, goodsesController.SelectedGoods.id);
        }

        private void oknoKontrahent_Closed(object sender, EventArgs e)
        {
            RefreshDataGrid();
        }

        private void RefreshDataGrid()
        {
            goodsesController.RefreshDataGrid(dataGrid1);
        }
        /// <summary>
        /// The Closed handler redraws the grid so added or edited goods appear.
        /// </summary>
        private void OpenWindow(ref Towar window, WindowTypes action, long? id)
        {
            window = new Towar(action, id, debugMode);
            window.Show();
            window.Closed += new EventHandler(oknoKontrahent_Closed);
        }

        private void buttonDelete_Click(object sender, RoutedEventArgs e)
        {
            if (goodsesController.SelectedGoods == null) return;
            goodsController = new GoodsController(restHelper, goodsHelper, WindowTypes.Delete, goodsesController.SelectedGoods.id);
            goodsController.GoodsDo();
            RefreshDataGrid();
        }

        /// <summary>
        /// Function returns represents selected line by user in DataGrid
        /// </summary>
        /// <returns>
        /// Return and represents selected line by user in DataGrid
        /// </returns>
        public object ReturnSelectedRow<T>()
        {
            // The result depends only on SelectedGoodsId, not on the type argument; a negative
            // id (the list closed without a choice) gives null.
            if (SelectedGoodsId < 0) return null;
            return goodsHelper.GetBlWarehouseGiveMeGoods(SelectedGoodsId);
        }

        private void DataGridTowaryIUslugi_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Closing the host window raises its Closed event, where the opener calls
            // ReturnSelectedRow.
            if (SelectedGoodsId != null && goodsesController.SelectedGoods != null)
            {
                SelectedGoodsId = goodsesController.SelectedGoods.id;
                Window window = Window.GetWindow(this);
                window.Close();
            }
        }

        private void button4_Click(object sender, RoutedEventArgs e)
        {
            // The Closing handler clears form1, so after the print window closes the next click
            // builds a form from the current Goodses.
            if (form1 == null)
            {
                form1 = new Wydruk(goodsesController.Goodses);
                form1.Closing += (s, ee) => form1 = null;
            }
            form1.Show();
            form1.Activate();
        }

        private void TextBoxSearch_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // Fires on every caret or text change. Setting ItemsSource replaces the Goodses
            // binding with the search result.
            dataGrid1.ItemsSource = goodsesController.Search(TextBoxFilter.Text);
        }
    }
}
