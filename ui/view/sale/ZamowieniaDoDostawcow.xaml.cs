/*
 * Lists orders to suppliers. It builds a REST helper and an orders controller, replaces the
 * controller's SaleOrders with only the orders of kind zamD, then binds the controller. The
 * filtering runs before InitializeComponent so the bindings see the filtered list.
 */
using pl.com.lanvilia.merp.domain.model.sale;
using pl.com.lanvilia.merp.ui.controller.sale;
using pl.com.lanvilia.merp.ui.rest;
using System.Windows.Controls;

namespace pl.com.lanvilia.merp.ui.view.sale
{
    /// <summary>
    /// Interaction logic for ZamowieniaDoDostawcow.xaml
    /// </summary>
    public partial class ZamowieniaDoDostawcow : UserControl
    {
        private IRestService restService;
        private IRestHelper restHelper;

        private OrdersFromCustomersController ordersController;

        public ZamowieniaDoDostawcow()
        {
            restService = new RestService();
            restHelper = new NewRestHelper(restService);

            ordersController = new OrdersFromCustomersController(restHelper);
            // serwer zwraca zamówienia obu rodzajów: tu tylko zamówienia do dostawców
            if (ordersController.SaleOrders != null)
                ordersController.SaleOrders = ordersController.SaleOrders.FindAll(o => o.orderType != null && Equals(o.orderType.orderKind, saleOrderKind.zamD));

            this.DataContext = ordersController;
            InitializeComponent();
        }
    }
}
