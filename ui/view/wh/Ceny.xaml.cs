/*
 * Edits one goods record with its prices. The constructor builds a RestService, NewRestHelper,
 * GoodsRestHelper and GoodsController, passing the window mode and optional id to the controller,
 * and binds the controller as DataContext. The save button hands the work to the controller and
 * then closes the window.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.controller.warehouse;
using pl.com.lanvilia.merp.ui.rest.warehouse;
using pl.com.lanvilia.merp.domain.model.core;
using System.Numerics;

namespace pl.com.lanvilia.merp.ui.view.wh
{
    /// <summary>
    /// Logika interakcji dla klasy Ceny.xaml
    /// </summary>
    public partial class Ceny : Window
    {
        private IRestHelper restHelper;
        private IRestService restService;
        private GoodsController goodsController;
        private IGoodsHelper goodsHelper;
        private WindowTypes WindowType;

        public Ceny()
        {
            InitializeComponent();   
        }

        public Ceny(WindowTypes rodzaj, long? id)
            : this()
        {
            restService = new RestService();
            restHelper = new NewRestHelper(restService);
            goodsHelper = new GoodsRestHelper(restHelper);

            goodsController = new GoodsController(restHelper, goodsHelper, rodzaj, id);
            WindowType = rodzaj;
            
            // In Add mode the controller starts from a prefilled record. It has a fixed name,
            // symbol and description, empty producer and supplier contractors, and a price list
            // holding one registration price of 666.
            if (rodzaj == WindowTypes.Add)
            {
                goodsController.WarehouseGoods = new domain.model.warehouse.WarehouseGoods(){name="Magiczny Item",producer = new domain.model.crm.CrmContractor(),description = "Proszę używać tylko w ciemnych pomieszczeniach",symbol="Magic",supplier = new domain.model.crm.CrmContractor(),prices = new List<domain.model.core.CorePrice>()};
                goodsController.WarehouseGoods.prices.Add(new CorePrice() { price = new BigInteger(666), priceType = corePriceType.registration });
            }
            
            
            DataContext = goodsController;

            InitializeComponent();
        }

        private void buttonZapisz_Click(object sender, RoutedEventArgs e)
        {
            // The controller already holds the mode and id it was built with. Close runs only if
            // GoodsDo returns without throwing.
            goodsController.GoodsDo();
            Close();
                
        }
    }
}
