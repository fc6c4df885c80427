/*
 * Sets up a REST service, a helper chain and a goods controller in the constructor, and makes the
 * controller the DataContext so XAML bindings read and write the product through it. Price text
 * edits and VAT rate selections go to the controller for recalculation. Save runs the controller's
 * goods operation and closes the window, and cancel only closes it.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using pl.com.lanvilia.merp.ui.controller.warehouse;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.warehouse;
using pl.com.lanvilia.merp.ui.view.helper;

namespace pl.com.lanvilia.merp.ui.view.wh
{
    public partial class Towar
    {
        public Towar()
        {
        }
        private IRestHelper restHelper;
        private IRestService restService;
        private GoodsController goodsController;
        private IGoodsHelper goodsHelper;
        private WindowTypes WindowType;

        /// <summary>
        /// The controller is created and set as DataContext before InitializeComponent, so handlers
        /// and bindings find it once the controls exist.
        /// </summary>
        public Towar(WindowTypes rodzaj, long? id, bool debugMode = false)
            : this()
        {
            restService = new RestService();
            // Each helper wraps the one before it, and debugMode reaches only the REST helper.
            restHelper = new NewRestHelper(restService,debugMode);
            goodsHelper = new GoodsRestHelper(restHelper);
            goodsController = new GoodsController(restHelper, goodsHelper, rodzaj, id);
            WindowType = rodzaj;
            if (rodzaj == WindowTypes.Insert)
            {
                // Fresh nested objects are created before binding, so bindings on producer,
                // supplier and prices have a target.
                goodsController.WarehouseGoods.producer = new domain.model.crm.CrmContractor();
                goodsController.WarehouseGoods.supplier = new domain.model.crm.CrmContractor();
                goodsController.WarehouseGoods.prices = new System.Collections.Generic.List<domain.model.core.CorePrice>();
            }


            DataContext = goodsController;
            InitializeComponent();
            // Hidden, unlike Collapsed, keeps the button's layout space.
            if (rodzaj == WindowTypes.Show)
                buttonZapisz.Visibility = Visibility.Hidden;

        }
        private Ceny cenyOkno;


        private void buttonZapisz_Click(object sender, RoutedEventArgs e)
        {
            // Close runs after GoodsDo returns, so the window closes whatever the outcome unless
            // GoodsDo throws.
            goodsController.GoodsDo();
            Close();
        }



        private void TextBoxRegPrice_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The whole current text, which may be empty, is sent on every change.
            goodsController.RecalculatePrice(TextBoxRegPrice.Text);
        }

        private void button4_Click(object sender, RoutedEventArgs e)
        {
            Helper.NotImplemented();
        }

        private void button5_Click(object sender, RoutedEventArgs e)
        {
            Helper.NotImplemented();
        }

        private void button6_Click(object sender, RoutedEventArgs e)
        {
            Helper.NotImplemented();
        }

        private void comboBox4_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (goodsController.EnumSelectedVatRate != null)
            {
                // A null rate stays null, and a set rate such as 23 becomes 23.0 for the price
                // controller.
                goodsController.PriceController.ChageVatRate((double?)goodsController.EnumSelectedVatRate.value);
            }
        }

        private void buttonAnuluj_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        string tmpOldPriceString = string.Empty;

        private static bool IsTextAllowed(string text)
        {
            var regex = new Regex("[^0-9.-]+"); //regex that matches disallowed text
            return regex.IsMatch(text);
        }


        /// <summary>
        /// Setting Handled to true drops the character. char.IsNumber rejects '.', '-' and ',', so
        /// only digits get through typing.
        /// </summary>
        private void TextBoxRegPrice_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (e.Text.All(char.IsNumber))
                e.Handled = false;
            else
                e.Handled = true;


            base.OnPreviewTextInput(e);
        }
    }
}
