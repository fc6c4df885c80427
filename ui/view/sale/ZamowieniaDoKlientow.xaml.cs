/*
 * Lists customer orders in one grid and the selected order's lines in a second. The orders
 * controller's list is narrowed to kind zamO before binding. Each selection builds a separate
 * single-order controller on the same REST helper to fill the second grid.
 */
using pl.com.lanvilia.merp.domain.model.sale;
using pl.com.lanvilia.merp.ui.controller.sale;
using pl.com.lanvilia.merp.ui.rest;
using System.Windows.Controls;

namespace pl.com.lanvilia.merp.ui.view.sale
{
    /// <summary>
    /// Interaction logic for ZamowieniaDoKlientow.xaml
    /// </summary>
    public partial class ZamowieniaDoKlientow : UserControl
    {
        private IRestService restService;
        private IRestHelper restHelper;

        private OrdersFromCustomersController ordersFromCustomersController;
        private OrderFromCustomerController orderFromCustomerController;

        public ZamowieniaDoKlientow()
        {
            restService = new RestService();
            restHelper = new NewRestHelper(restService);

            ordersFromCustomersController = new OrdersFromCustomersController(restHelper);
            // serwer zwraca zamówienia obu rodzajów: tu tylko zamówienia od klientów
            if (ordersFromCustomersController.SaleOrders != null)
                ordersFromCustomersController.SaleOrders = ordersFromCustomersController.SaleOrders.FindAll(o => o.orderType != null && Equals(o.orderType.orderKind, saleOrderKind.zamO));

            this.DataContext = ordersFromCustomersController;
            InitializeComponent();
        }

        /// <summary>
        /// SelectedSaleOrder is read from the controller, which the grid selection is bound to.
        /// </summary>
        private void dataGrid1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // pozycje wybranego zamówienia z ilością towaru dostępną w magazynie
            if (ordersFromCustomersController.SelectedSaleOrder != null)
            {
                // A new controller is created for every selection, built from the selected order,
                // and replaces the previous one.
                orderFromCustomerController = new OrderFromCustomerController(ordersFromCustomersController.SelectedSaleOrder, restHelper);
                dataGrid2.ItemsSource = orderFromCustomerController.SaleOrder.orderSpecifications;
            }
        }
    }
}
