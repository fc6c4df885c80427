/*
 * Code-behind for a WPF window that creates or edits a corrective VAT invoice. The constructor
 * builds one REST service and the helpers on top of it, then an InvoiceController that becomes the
 * DataContext, so XAML bindings and the handlers all go through that controller. The contractor,
 * goods and warehouse pickers are hosted in a NoweOkno window, and each Closed handler reads the
 * picked row and passes it to the controller. The goods picker opens only once the controller
 * holds a warehouse, and the sum label is refreshed from the controller's Counter after changes.
 */
namespace pl.com.lanvilia.merp.ui.view.payments
{
    using pl.com.lanvilia.merp.domain.model.core;
    using pl.com.lanvilia.merp.domain.model.crm;
    using pl.com.lanvilia.merp.domain.model.registry;
    using pl.com.lanvilia.merp.domain.model.warehouse;
    using pl.com.lanvilia.merp.ui.controller.payments;
    using pl.com.lanvilia.merp.ui.controller.warehouse;
    using pl.com.lanvilia.merp.ui.helper;
    using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;
    using pl.com.lanvilia.merp.ui.rest;
    using pl.com.lanvilia.merp.ui.rest.crm;
    using pl.com.lanvilia.merp.ui.rest.payments;
    using pl.com.lanvilia.merp.ui.rest.warehouse;
    using pl.com.lanvilia.merp.ui.view.crm;
    using pl.com.lanvilia.merp.ui.view.wh;
    using pl.com.lanvilia.merp.ui.viwes.map;
    using pl.com.lanvilia.merp.ui.viwes.window.helper;
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for FakturaVatKorygujaca.xaml
    /// </summary>
    public partial class FakturaVatKorygujaca : Window
    {
        private IRestHelper restHelper;
        private IRestService restService;
        private InvoiceController invoiceController;
        private IInvoiceHelper invoiceHelper;
        private IContractorHelper contractorHelper;
        private GoodsesController goodsesController;
        private GoodsController goodsController;
        private IGoodsesHelper goodsesHelper;
        private IGoodsHelper goodsHelper;

        public FakturaVatKorygujaca()
        {
        }

        /// <summary>
        /// InitializeComponent must run before the InvoiceController is built, because it creates
        /// dataGridKontrahenci, and the grid passed in would be null if the order were swapped. In
        /// view mode the save button is hidden. Every mode except new and copy loads an existing
        /// invoice, so its total is computed and shown at once.
        /// </summary>
        public FakturaVatKorygujaca(pl.com.lanvilia.merp.ui.helper.Helper.Enum.WindowTypes rodzaj, long? id, registryInvoiceKind.AlgebraicSum invoiceKind, registryTransactionKind.AlgebraicSum transactionKind, bool debugMode = false)
            : this()
        {
            this.debugMode = debugMode;

            restService = new RestService();
            restHelper = new NewRestHelper(restService, false);
            invoiceHelper = new InvoiceRestHelper(restHelper);
            contractorHelper = new ContractorRestHelper(restHelper);
            InitializeComponent();

            invoiceController = new InvoiceController(restHelper, invoiceHelper, contractorHelper, rodzaj, id, invoiceKind, transactionKind, dataGridKontrahenci);

            goodsesHelper = new GoodsesRestHelper(restHelper);
            goodsHelper = new GoodsRestHelper(restHelper);

            goodsesController = new GoodsesController(restHelper, goodsesHelper);

            // Passed as-is to the Kontrahenci and Magazyny pickers.
            contractorId = -1;

            DataContext = invoiceController;

            if (rodzaj == WindowTypes.wyswietl) { buttonSave.Visibility = System.Windows.Visibility.Hidden; }
            if (rodzaj != WindowTypes.nowy && rodzaj != WindowTypes.kopiuj) { invoiceController.ReturnCounter(); labelSum.Content = invoiceController.Counter; }
        }
        #region Metody
        #endregion
        #region Akcje

        public long? contractorId;
        private bool debugMode;

        private Kontrahenci kontrahenciWindow;
        private Kontrahent kontrahentWindow;
        private NoweOkno newWindow;
        private ListaTowarow towaryWindow;
        private Magazyny magazynyWindow;
        private long? goodsId;
        private Map mapWindow;


        private void buttonZapisz_Click(object sender, RoutedEventArgs e)
        {
            // The window stays open when InvoiceDo returns false, so the user can correct the data
            // and save again.
            if (invoiceController.InvoiceDo()) Close();
        }

        /// <summary>
        /// The picker is shown non-modally, so the selection is read only in newWindow_Closed.
        /// </summary>
        private void button5_Click(object sender, RoutedEventArgs e)
        {
            kontrahenciWindow = new Kontrahenci(contractorId, false);
            newWindow = new NoweOkno(kontrahenciWindow, "Kontrahenci");
            newWindow.Closed += newWindow_Closed;
            newWindow.Show();
        }

        void newWindow_Closed(object sender, EventArgs e)
        {
            // A null result means nothing was picked, and the invoice is then left unchanged.
            var wynik = (CrmContractor)((NoweOkno)sender).ReturnSelectedRow<Kontrahenci>();

            if (wynik != null)
            {
                invoiceController.AddContractor(wynik);
                RefreshDataGrid();
            }
        }

        private void RefreshDataGrid()
        {
        }

        private void button7_Click(object sender, RoutedEventArgs e)
        {
            kontrahentWindow = new Kontrahent(WindowTypes.dodaj, -1, debugMode);
            kontrahentWindow.Closed += kontrahentWindow_Closed;
            kontrahentWindow.Show();
        }

        void kontrahentWindow_Closed(object sender, EventArgs e)
        {
            // The as-cast gives null for anything that is not a CrmContractor, so no contractor is
            // added in that case.
            var wynik = ((Kontrahent)sender).ReturnSelectedRow<Kontrahenci>() as CrmContractor;

            if (wynik != null) invoiceController.AddContractor(wynik);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (invoiceController.warehouse != null)
            {
                // The list is limited to the chosen warehouse and priced with the price kind of
                // the invoice's contractor.
                towaryWindow = new ListaTowarow(WindowTypes.dodaj, invoiceController.warehouse, invoiceController.Invoice.contractor.priceKind, null, debugMode);
                newWindow = new NoweOkno(towaryWindow, "Towary");
                newWindow.Closed += TowaryWindow_Closed;
                newWindow.Show();
            }
            else
            {
                System.Windows.MessageBox.Show("Wybierz magazyn.");
            }
        }

        void TowaryWindow_Closed(object sender, EventArgs e)
        {
            // The picked goods are added as one line with quantity 1 at the contractor's price
            // kind, then the sum label is refreshed.
            var wynik = (WarehouseGoods)((NoweOkno)sender).ReturnSelectedRow<ListaTowarow>();
            invoiceController.AddSpecification(wynik, 1, invoiceController.Invoice.contractor.priceKind);
            labelSum.Content = invoiceController.Counter;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Removes whichever specification line the controller holds as selected.
            invoiceController.RemoveSpecification(invoiceController.SelectedRegistryInvoiceSpecificationWrapper);
        }

        private void ButtonMap_Click(object sender, RoutedEventArgs e)
        {
            // Only one map window is kept. Clearing the field on Closing makes the next click
            // build a new one, and Activate brings an already open window to the front.
            if (mapWindow == null)
            {
                mapWindow = new Map("warszawa", invoiceController.ReturnAddress(false));
                mapWindow.Closing += (s, ee) => { mapWindow = null; };
            }
            mapWindow.Show();
            mapWindow.Activate();
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void button6_Click(object sender, RoutedEventArgs e)
        {

        }




        #endregion

        private void comboBox3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void buttonMagazyn_Click(object sender, RoutedEventArgs e)
        {
            magazynyWindow = new Magazyny(contractorId, false);
            newWindow = new NoweOkno(magazynyWindow, "Magazyny");
            newWindow.Closed += magazynyWindow_Closed;
            newWindow.Show();
        }

        void magazynyWindow_Closed(object sender, EventArgs e)
        {
            WarehouseWarehouse wynik = (WarehouseWarehouse)((NoweOkno)sender).ReturnSelectedRow<Magazyny>();

            if (wynik != null)
            {
                // Setting the warehouse is what lets Button_Click open the goods picker.
                invoiceController.SetWarehouse(wynik);
                
                TextBoxWarehouse.Text = wynik.name;
            }
        }

        #region Numer

        private void datePicker1_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // The invoice number is regenerated from the invoice date on every date change. The
            // null check covers the event firing while the XAML is still loading, before
            // textBoxNumber is assigned.
            invoiceController.SetNumber(invoiceController.GenerateInvoiceNumber(invoiceController.Invoice.DateTimeOfInvoice, null));
            if (textBoxNumber != null) textBoxNumber.Text = invoiceController.Number;
        }
        #endregion

        private void dataGridTowary_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // The total is recomputed whenever the selected cells change, so edits in the goods
            // grid show up in labelSum.
            invoiceController.ReturnCounter();
            labelSum.Content = invoiceController.Counter;
        }


        private void dataGridTowary_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Input is blocked unless every character passes Char.IsNumber. For example "7" goes
            // through, while "7," or "-" is rejected. Empty text passes, because All is true for
            // an empty sequence.
            e.Handled = !e.Text.All(Char.IsNumber);
            base.OnPreviewTextInput(e);
        }
    }
}
