/*
 * WPF window for building an invoice, with an InvoiceController as its DataContext holding all
 * invoice state. The constructor wires REST helpers into the controllers. The caller's window mode
 * decides whether saving is offered and whether the total is computed at once. Buttons open
 * pickers for contractors, warehouses, goods and services inside a NoweOkno host, and each
 * picker's Closed handler passes the chosen row to the controller. Goods can be added only after a
 * warehouse and a contractor are set. Services need only a contractor.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace pl.com.lanvilia.merp.ui.view.payments
{
    using helper = pl.com.lanvilia.merp.ui.helper;

    /// <summary>
    /// Interaction logic for FakturaVat.xaml
    /// </summary>
    public partial class FakturaVat : Window
    {
        #region Private Fields
        private rest.IRestHelper restHelper;
        private rest.IRestService restService;
        private controller.payments.InvoiceController invoiceController;
        private rest.payments.IInvoiceHelper invoiceHelper;
        private rest.crm.IContractorHelper contractorHelper;
        private controller.warehouse.GoodsesController goodsesController;
        private controller.warehouse.GoodsController goodsController;
        private rest.warehouse.IGoodsesHelper goodsesHelper;
        private rest.warehouse.IGoodsHelper goodsHelper;
        /// <summary>
        /// Set to -1 in the full constructor and passed unchanged to the contractor and warehouse
        /// pickers; nothing here changes it afterwards.
        /// </summary>
        public long? contractorId;
        private domain.model.registry.registryTransactionKind.AlgebraicSum transactionKind;
        private Wydruk form1;
        private bool debugMode;
        private view.crm.Kontrahenci kontrahenciWindow;
        private view.crm.Kontrahent kontrahentWindow;
        /// <summary>
        /// Host window reused by every picker. Each Closed handler reads its result from the
        /// sender, so reassigning this field when another picker opens does not disturb an earlier
        /// one.
        /// </summary>
        private viwes.window.helper.NoweOkno newWindow;
        private view.wh.ListaTowarow towaryWindow;
        private view.wh.ListaTowarow serviceWindow;
        private view.wh.Magazyny magazynyWindow;
        private long? goodsId;
        private viwes.map.Map mapWindow;
        #endregion Private Fields
        
        #region Public Constructors
        public FakturaVat() 
        {          
        }
        
        /// <summary>
        /// debugMode is marked Optional, so callers may omit it and it then arrives as false.
        /// </summary>
        public FakturaVat(helper.Helper.Enum.WindowTypes rodzaj, long? id, domain.model.registry.registryInvoiceKind.AlgebraicSum invoiceKind, domain.model.registry.registryTransactionKind.AlgebraicSum transactionKind, [System.Runtime.InteropServices.Optional] bool debugMode)
            : this()
        {
            restService = new rest.RestService();
            restHelper = new rest.NewRestHelper(restService, debugMode);
            invoiceHelper = new rest.payments.InvoiceRestHelper(restHelper);
            contractorHelper = new rest.crm.ContractorRestHelper(restHelper);
            InitializeComponent();
            // Created after InitializeComponent because it receives dataGridKontrahenci, a named
            // XAML element assigned only while the markup loads.
            invoiceController = new controller.payments.InvoiceController(restHelper, invoiceHelper,contractorHelper, rodzaj, id, invoiceKind,transactionKind ,dataGridKontrahenci);
            goodsesHelper = new rest.warehouse.GoodsesRestHelper(restHelper);
            goodsHelper = new rest.warehouse.GoodsRestHelper(restHelper);
            goodsesController = new controller.warehouse.GoodsesController(restHelper,goodsesHelper);
            contractorId = -1;
            
            this.debugMode = debugMode;
            this.transactionKind = transactionKind;

            this.DataContext = invoiceController;

            // View-only windows hide the save button, so InvoiceDo cannot be reached from them.
            if (rodzaj == helper.Helper.Enum.WindowTypes.Show)
                buttonSave.Visibility = Visibility.Hidden;
            // Except in new and copy modes, the total is computed and shown at once; in those two
            // modes the label keeps its XAML content until the total is next recomputed.
            if (rodzaj != helper.Helper.Enum.WindowTypes.Nowy && rodzaj != helper.Helper.Enum.WindowTypes.Kopiuj)
            {
                invoiceController.ReturnCounter();
                labelSum.Content = invoiceController.Counter;
            }
        }
        #endregion Public Constructors

        #region Public Properties
        public controller.payments.InvoiceController InvoiceController
        {
            get { return invoiceController; }
            set { invoiceController = value; }
        }
        #endregion Public Properties

        #region Private Methods
        private void buttonZapisz_Click(object sender, RoutedEventArgs e)
        {
            // The window stays open unless saving returns true.
            if (invoiceController.InvoiceDo() == true)
            {
                this.Close();
            }
        }
        #endregion Private Methods

        private void button5_Click(object sender, RoutedEventArgs e)
        {
            kontrahenciWindow = new view.crm.Kontrahenci(contractorId, false);
            newWindow = new viwes.window.helper.NoweOkno(kontrahenciWindow, "Kontrahenci");
            newWindow.Closed += new EventHandler(newWindow_Closed);
            newWindow.Show();
        }

        void newWindow_Closed(object sender, EventArgs e)
        {
            // The explicit cast lets null through, meaning nothing was chosen, and that case
            // leaves the invoice unchanged.
            var contractor = (domain.model.crm.CrmContractor)((viwes.window.helper.NoweOkno)sender).ReturnSelectedRow<view.crm.Kontrahenci>();
            if (contractor != null)
            {                
                invoiceController.AddContractor(contractor);
                RefreshDataGrid();
            }           
        }

        private void RefreshDataGrid()
        {
        }

        //Nowy kontrahent
        private void button7_Click(object sender, RoutedEventArgs e)
        {
            // Opens the contractor form in add mode with id -1 directly, without a NoweOkno host,
            // so the result is read from the form itself.
            kontrahentWindow = new view.crm.Kontrahent(helper.Helper.Enum.WindowTypes.Dodaj, -1,debugMode);
            kontrahentWindow.Closed += new EventHandler(kontrahentWindow_Closed);
            kontrahentWindow.Show();

        }

        void kontrahentWindow_Closed(object sender, EventArgs e)
        {
            // Uses as, so a result that is not a CrmContractor becomes null and is ignored.
            var contractor = ((view.crm.Kontrahent)sender).ReturnSelectedRow<view.crm.Kontrahenci>() as domain.model.crm.CrmContractor;
            if (contractor != null)
                invoiceController.AddContractor(contractor);
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The warehouse, set through the warehouse picker, is checked before the contractor,
            // whose price kind prices the listed goods.
            if (invoiceController.warehouse != null)
            {                
                if (invoiceController.Invoice.contractor == null)
                    MessageBox.Show("Wybierz kontraheta.");
                else 
                {
                    // For purchase transactions no warehouse is passed to the list; otherwise the
                    // invoice's warehouse is. object.Equals still works when either side is null,
                    // and areGoods true requests goods.
                    towaryWindow = new view.wh.ListaTowarow(helper.Helper.Enum.WindowTypes.Dodaj, object.Equals(transactionKind,domain.model.registry.registryTransactionKind.buy) ? null : invoiceController.warehouse, invoiceController.Invoice.contractor.priceKind, new domain.model.warehouse.WarehouseGoods { areGoods = true }, debugMode);
                    newWindow = new viwes.window.helper.NoweOkno(towaryWindow, "Towary");
                    newWindow.Closed += new EventHandler(TowaryWindow_Closed);
                    newWindow.Show();
                }                    
            }
            else 
            {
                MessageBox.Show("Wybierz magazyn.");                           
            }            
        }
        
        private void ButtonService_Click(object sender, RoutedEventArgs e)
        {
            if (invoiceController.Invoice.contractor == null)
                MessageBox.Show("Wybierz kontraheta.");
            else
            {
                // Services get no warehouse, and areGoods false selects them; this picker shares
                // TowaryWindow_Closed with the goods picker.
                serviceWindow = new view.wh.ListaTowarow(helper.Helper.Enum.WindowTypes.Dodaj, null, invoiceController.Invoice.contractor.priceKind, new domain.model.warehouse.WarehouseGoods { areGoods = false }, debugMode);
                newWindow = new viwes.window.helper.NoweOkno(serviceWindow, "Towary");
                newWindow.Closed += new EventHandler(TowaryWindow_Closed);
                newWindow.Show();
            }
        }

        void TowaryWindow_Closed(object sender, EventArgs e)
        {
            var goods = (domain.model.warehouse.WarehouseGoods)((viwes.window.helper.NoweOkno)sender).ReturnSelectedRow<view.wh.ListaTowarow>();
            // Each pick adds quantity 1, priced by the contractor's price kind, and the label then
            // shows the new total.
            invoiceController.AddSpecification(goods, 1, invoiceController.Invoice.contractor.priceKind);
            labelSum.Content = invoiceController.Counter;
        }
        //Usun s.specyfikacjs
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
           invoiceController.RemoveSpecification(invoiceController.SelectedRegistryInvoiceSpecificationWrapper);
        }
                
        private void ButtonMap_Click(object sender, RoutedEventArgs e)
        {
            if (!invoiceController.ContractorModelList.Any())
            {
                MessageBox.Show("Proszę wbyrać kontrahenta.");
                return;
            }
            var actualContractor = invoiceController.ReturnLocation();

            // Without a stored location only the address is sent, with null coordinates; otherwise
            // latitude and longitude are passed as text.
            if (actualContractor == null)
                invoiceController.OpenWebbrowser("warszawa", invoiceController.ReturnAddress(false), null, null);
            else
            {
                invoiceController.OpenWebbrowser("warszawa", invoiceController.ReturnAddress(false), actualContractor.latitude.ToString(), actualContractor.longitude.ToString());
            }
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void button6_Click(object sender, RoutedEventArgs e)
        {

        }

        private void comboBox3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }

        private void buttonMagazyn_Click(object sender, RoutedEventArgs e)
        {
            magazynyWindow = new view.wh.Magazyny(contractorId, false);
            newWindow = new viwes.window.helper.NoweOkno(magazynyWindow, "Magazyny");
            newWindow.Closed += new EventHandler(magazynyWindow_Closed);
            newWindow.Show();
        }

        void magazynyWindow_Closed(object sender, EventArgs e)
        {
            // A null result leaves the controller's warehouse and the text box unchanged. Once a
            // warehouse is set, the goods button no longer asks for one.
            var warehouse = (domain.model.warehouse.WarehouseWarehouse)((viwes.window.helper.NoweOkno)sender).ReturnSelectedRow<view.wh.Magazyny>();
            if (warehouse != null)
            {
                invoiceController.SetWarehouse(warehouse);
                TextBoxWarehouse.Text = warehouse.name;
            }   
        }

        private void datePicker1_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            invoiceController.SetNumber(invoiceController.GenerateInvoiceNumber(invoiceController.Invoice.DateTimeOfInvoice, null));
            // The event can fire while the XAML is still loading, before textBoxNumber is
            // assigned, hence the null check.
            if (textBoxNumber != null)
                textBoxNumber.Text = invoiceController.Number;
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {         
            // Keeps at most one print window. An open one is reused and brought to the front. The
            // Closing handler clears the field, so the next click builds a new window from the
            // current invoice.
            if (form1 == null) { form1 = new Wydruk(invoiceController.Invoice);  form1.Closing += (s, ee) => { form1 = null; }; }
            form1.Show();form1.Activate();

        }

        private void dataGridTowary_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // Recomputes the total on each selection change in the goods grid.
            invoiceController.ReturnCounter();
            labelSum.Content = invoiceController.Counter;
        }

        private void dataGridTowary_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Input passes only when every character is numeric. char.IsNumber also accepts other
            // Unicode numerals, and empty text passes. Anything else is marked handled, so the
            // grid never receives it.
            if (e.Text.All(char.IsNumber))
                e.Handled = false;
            else
                e.Handled = true;

            base.OnPreviewTextInput(e);
        }

        private void ButtonOpakowania_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any exception from the package calculation is only written to the console, and
                // no dialog appears.
                MessageBox.Show("Ilość opakowań: "+invoiceController.SelectedRegistryInvoiceSpecificationWrapper.CalculatePackage(), "Ilość opakowań");
            }
            catch (Exception error) { Console.WriteLine(error); }
        }
    }
}
